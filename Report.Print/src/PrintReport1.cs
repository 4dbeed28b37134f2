/*
 * Fills the first sheet of a loaded Excel template with the report date, the sex filter and one
 * row of age-group counts per data item from row 15, then points the sheet's charts at that data
 * and stacks them under the table. SetData writes the cells and queues one range pair per chart
 * into a DiagramReport. SetDiagram then walks the sheet's charts in order and applies the pair
 * with the same index. Excel is released in the finally block whether or not writing succeeds.
 */
using Microsoft.Office.Interop.Excel;
using Report.Entities;
using System;
using System.Collections.Generic;

namespace Report.Print
{
    /// <summary>
    /// Класс для печати заболеваемости 1
    /// </summary>
    public class PrintReport1 : LoadReport
    {
        private Report1 _report1 = null;
        /// <summary>
        /// Next free row; after the loop it is one past the last data row and serves as the bound
        /// for the chart ranges.
        /// </summary>
        private int i;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="path">путь к шаблону</param>
        /// <param name="report1">Сведения о диагнозах, установленных впервые в жизни</param>
        public PrintReport1(string path, Report1 report1) : base(path)
        {
            _report1 = report1;
        }


        /// <summary>
        /// Вставка данных в шаблон
        /// </summary>
        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1];

                worksheet.Cells[7, 5] = _report1.DateK;

                // An empty Sex means no filter: the label cell is blanked and the value cell reads
                // "Все дети"; otherwise the right-aligned label sits next to the value.
                worksheet.Cells[9, 3] = _report1.Sex != "" ? "Пол" : ""; 
                (worksheet.Cells[9, 3] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                worksheet.Cells[9, 4] = _report1.Sex != "" ? _report1.Sex : "Все дети";
                

                // Data rows start at row 15; each item fills columns 2 to 9 and leaves column 1 to
                // the template, which the second chart reads as its category labels.
                i = 15;
                foreach(Report1Data data in _report1.ListReport1Data)
                {
                    worksheet.Cells[i, 2] = data.ChildAll;
                    worksheet.Cells[i, 3] = data.Year02;
                    worksheet.Cells[i, 4] = data.Year3;
                    worksheet.Cells[i, 5] = data.Year45;
                    worksheet.Cells[i, 6] = data.Year6;
                    worksheet.Cells[i, 7] = data.Year78;
                    worksheet.Cells[i, 8] = data.Year917;
                    worksheet.Cells[i, 9] = data.Year18;
                    i++;
                }

                // Entries are queued in chart order, so the first GetXValues/GetValues pair goes
                // to chart 1. Chart 1 keeps its template categories (null) and takes values from
                // row i, columns 3 to 9, the row right after the data that the loop did not write.
                DiagramReport diag = new DiagramReport();
                diag.GetXValues();

                diag.GetValues(i, 3, i, 9);

                // Chart 2 plots column 2 against the column 1 labels over the data rows; with 3
                // items i is 18, so both ranges cover rows 15 to 17, and with no items i stays 15
                // and the ranges run from row 15 to row 14.
                diag.GetXValues(15, 1, i - 1, 1);
                diag.GetValues(15, 2, i - 1, 2);

                // Passing i puts the first chart's top at the bottom of row i + 1; with i = 18 the
                // chart starts at the top of row 20.
                diag.SetDiagram(worksheet, i);
            }
            catch
            {
                // The finally block releases Excel; the error goes on to the caller.
                throw;
            }
            finally
            {
                ReleaseExcel(Excel);
            }
        }

    }

    /// <summary>
    /// Класс рисует диаграмму
    /// </summary>
    public class DiagramReport
    {
        private Microsoft.Office.Interop.Excel.ChartObjects xlCharts = null;
        private Microsoft.Office.Interop.Excel.ChartObject myChart = null;
        /// <summary>
        /// Staging for the last rectangle passed to GetXValues or GetValues; DiagramItem copies
        /// these into a new entry, so each entry keeps its own bounds.
        /// </summary>
        private int _i1, _j1, _i2, _j2;

        /// <summary>
        /// Indexed by chart position minus one, and a null entry leaves that chart's series range
        /// as the template set it. Both lists need at least as many entries as the sheet has
        /// charts, or SetDiagram's indexing throws.
        /// </summary>
        private List<DiagramItems> xValuesItems = null;
        private List<DiagramItems> valuesItems = null;

        private Worksheet _worksheet = null;

        public DiagramReport()
        {
            xValuesItems = new List<DiagramItems>();
            valuesItems = new List<DiagramItems>();
        }

        private DiagramItems DiagramItem()
        {
            return new DiagramItems()
            {
                I1 = _i1,
                J1 = _j1,
                I2 = _i2,
                J2 = _j2
            };
        }

        /// <summary>
        /// Adds a null placeholder so the next call's entry lines up with the next chart.
        /// </summary>
        public void GetXValues()
        {
            xValuesItems.Add(null);
        }

        /// <summary>
        /// Stores the rectangle from (i1, j1) to (i2, j2), given as row then column, as the
        /// category range of the next chart.
        /// </summary>
        public void GetXValues(int i1, int j1, int i2, int j2)
        {
            _i1 = i1;
            _j1 = j1;
            _i2 = i2;
            _j2 = j2;
            xValuesItems.Add(DiagramItem());
        }

        public void GetValues()
        {
            valuesItems.Add(null);
        }

        /// <summary>
        /// Stores the rectangle from (i1, j1) to (i2, j2) as the value range of the next chart.
        /// </summary>
        public void GetValues(int i1, int j1, int i2, int j2)
        {
            _i1 = i1;
            _j1 = j1;
            _i2 = i2;
            _j2 = j2;
            valuesItems.Add(DiagramItem());
        }

        /// <summary>
        /// Рисует диаграмму
        /// </summary>
        /// <param name="worksheet">лист</param>
        /// <param name="i">таблица заканчивается на строку</param>
        public void SetDiagram(Worksheet worksheet, int i)
        {
            _worksheet = worksheet;

            int posRowTable = 0;  //position after row

            // Returns all embedded charts on the sheet; they are visited in 1-based collection
            // order, and only the first series of each is rewired.
            xlCharts = (Microsoft.Office.Interop.Excel.ChartObjects)worksheet.ChartObjects(Type.Missing);

            //Добавление диаграммы
            for (int d = 1; d <= xlCharts.Count; d++)
            {
                myChart = (Microsoft.Office.Interop.Excel.ChartObject)xlCharts.Item(d);
                Microsoft.Office.Interop.Excel.Chart chartPage = myChart.Chart;
                Microsoft.Office.Interop.Excel.SeriesCollection seriesCollection = (Microsoft.Office.Interop.Excel.SeriesCollection)chartPage.SeriesCollection(Type.Missing);
                Microsoft.Office.Interop.Excel.Series series = seriesCollection.Item(1);


                // Chart 1 is placed below row i + 1. Each later chart is placed below the row
                // holding the bottom-right corner of the previous one, so the charts stack down
                // the sheet without overlapping. Apart from that, both branches assign ranges the
                // same way.
                if (d == 1)
                {
                    posRowTable = i + 1;
                    if (xValuesItems[d - 1] != null)
                        series.XValues = _worksheet.Range[_worksheet.Cells[xValuesItems[d - 1].I1, xValuesItems[d - 1].J1], _worksheet.Cells[xValuesItems[d - 1].I2, xValuesItems[d - 1].J2]];
                    if (valuesItems[d - 1] != null)
                        series.Values = _worksheet.Range[_worksheet.Cells[valuesItems[d - 1].I1, valuesItems[d - 1].J1], _worksheet.Cells[valuesItems[d - 1].I2, valuesItems[d - 1].J2]];

                    //Место диаграммы
                    myChart.Top = RowHeight(posRowTable);                  //2nd after table(bottom)
                    // Read only after Top is set, because the bottom-right cell depends on the new
                    // position.
                    posRowTable = myChart.BottomRightCell.Row;
                }

                if (d > 1)
                {
                    if (xValuesItems[d - 1] != null)
                        series.XValues = _worksheet.Range[_worksheet.Cells[xValuesItems[d - 1].I1, xValuesItems[d - 1].J1], _worksheet.Cells[xValuesItems[d - 1].I2, xValuesItems[d - 1].J2]];
                    if (valuesItems[d - 1] != null)
                        series.Values = _worksheet.Range[_worksheet.Cells[valuesItems[d - 1].I1, valuesItems[d - 1].J1], _worksheet.Cells[valuesItems[d - 1].I2, valuesItems[d - 1].J2]];

                    //Место диаграммы
                    myChart.Top = RowHeight(posRowTable);                  //2nd after table(bottom)
                    posRowTable = myChart.BottomRightCell.Row;
                }
            }
        }

        /// <summary>
        /// Вычисляет высоту
        /// </summary>
        /// <param name="_row">строка номер</param>
        /// <returns></returns>
        private double RowHeight(int _row)
        {
            //Вычисление высоты таблицы
            double height = 0;
            // Sums the heights of rows 1 to _row, which gives the distance in points from the
            // sheet top to the bottom of that row, the same unit ChartObject.Top uses. Heights are
            // read at call time, so any row resizing must happen before SetDiagram.
            for (int r = 1; r <= _row; r++)
            {
                height += double.Parse(((_worksheet.Cells[r, 1]) as Microsoft.Office.Interop.Excel.Range).RowHeight.ToString());
            }
            return height;
        }
    }
}
