/*
 * Writes report 8 into the first worksheet: header, item rows from row 13 across columns 1 to 15,
 * and a bold, bordered totals row. Below the totals it adds a row of percentages computed from the
 * totals as read back from the sheet. It colours that row's font and builds a chart from it. The
 * shared counter i marks the totals row for FormatBody, then moves down one row for the
 * percentages and chart.
 */
using Microsoft.Office.Interop.Excel;
using Report.Entities;

namespace Report.Print
{
    /// <summary>
    /// Печать отчета вида 8
    /// </summary>
    public class PrintReport8: LoadReport
    {
        /// <summary>
        /// Report supplying header fields, items and totals; only the constructor sets it.
        /// </summary>
        private Report8 _report8;

        /// <summary>
        /// Номер строки в файле excel
        /// </summary>
        private int i;

        public PrintReport8(string path, Report8 report8) : base(path)
        {
            _report8 = report8;
        }

        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                worksheet.Cells[4, 7] = _report8.DateK;
                worksheet.Cells[5, 5] = _report8.Sex != "" ? "Пол" : "";
                (worksheet.Cells[5, 5] as Range).HorizontalAlignment = XlHAlign.xlHAlignRight;
                worksheet.Cells[5, 6] = _report8.Sex != "" ? _report8.Sex : "Все дети";
                // Region line is OblUvz plus " ( RnUvz ) " only when RnUvz is not empty.
                worksheet.Cells[6, 3] = _report8.OblUvz + (_report8.RnUvz != "" ? " ( " + _report8.RnUvz + " ) " : "");
                // Items start at row 13, so with n items the loop leaves i at 13 + n, the totals
                // row.
                i = 13;
                foreach (Report8Data item in _report8.listReport8Data)
                {
                    worksheet.Cells[i, 1] = item.RegionUvz;
                    worksheet.Cells[i, 2] = item.ChildAll;
                    worksheet.Cells[i, 3] = item.ChildYear6All;
                    worksheet.Cells[i, 4] = item.Year6Inv;
                    worksheet.Cells[i, 5] = item.Year6UsualClass;
                    worksheet.Cells[i, 6] = item.Year6SpecClass;
                    worksheet.Cells[i, 7] = item.Year6IntClass;
                    worksheet.Cells[i, 8] = item.Year6SpecSchool;
                    worksheet.Cells[i, 9] = item.Year6PtuzSsuzVuz;
                    worksheet.Cells[i, 10] = item.Year6Dom;
                    worksheet.Cells[i, 11] = item.Year6DetDom;
                    worksheet.Cells[i, 12] = item.Year6Kpp;
                    worksheet.Cells[i, 13] = item.Year6CKRO;
                    worksheet.Cells[i, 14] = item.Year6NoLearn;
                    worksheet.Cells[i, 15] = item.Year6Ddu;
                    i++;
                }

                worksheet.Cells[i, 1] = "Итого:";
                worksheet.Cells[i, 2] = _report8.ItogoChildAll;
                worksheet.Cells[i, 3] = _report8.ItogoChildYear6All;
                worksheet.Cells[i, 4] = _report8.ItogoYear6Inv;
                worksheet.Cells[i, 5] = _report8.ItogoYear6UsualClass;
                worksheet.Cells[i, 6] = _report8.ItogoYear6SpecClass;
                worksheet.Cells[i, 7] = _report8.ItogoYear6IntClass;
                worksheet.Cells[i, 8] = _report8.ItogoYear6SpecSchool;
                worksheet.Cells[i, 9] = _report8.ItogoYear6PtuzSsuzVuz;
                worksheet.Cells[i, 10] = _report8.ItogoYear6Dom;
                worksheet.Cells[i, 11] = _report8.ItogoYear6DetDom;
                worksheet.Cells[i, 12] = _report8.ItogoYear6Kpp;
                worksheet.Cells[i, 13] = _report8.ItogoYear6CKRO;
                worksheet.Cells[i, 14] = _report8.ItogoYear6NoLearn;
                worksheet.Cells[i, 15] = _report8.ItogoYear6Ddu;

                worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 15]).Font.Bold = true;
                // Called before i is advanced, so the borders end on the totals row, not the
                // percentage row.
                FormatBody();
                // Moves below the totals. The loop then fills columns 4 to 15 with each total as a
                // percentage of the column 3 total, read back through GetCellValue and
                // double.Parse; e.g. 50 of 200 gives 25. A zero column 3 total gives 0 in every
                // cell, and text double.Parse cannot read throws into the catch block.
                i++;

                // Расчет процентов
                for(int j = 4; j <= 15; j++)
                    worksheet.Cells[i, j] = (double.Parse(GetCellValue(i-1, 3)) != 0 ? ((double.Parse(GetCellValue(i-1, j)) / double.Parse(GetCellValue(i-1, 3))) * 100) : 0);
                // Colour index 2 is white in Excel's default palette, so on a white background the
                // percentage row is not visible, while its values still feed the chart.
                worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 15]).Font.ColorIndex=2;
                DiagramReport diagram = new DiagramReport();
                diagram.GetXValues();
                // The chart gets the percentage row, columns 4 to 15, and the totals row i - 1 for
                // SetDiagram.
                diagram.GetValues(i, 4, i, 15);
                diagram.SetDiagram(worksheet, i-1);
            }
            catch
            {
                // Excel is released once and the error goes on to the caller.
                ReleaseExcel(Excel);
                throw;
            }
            ReleaseExcel(Excel);
        }

        public virtual void FormatBody()
        {
            // Thin grid from row 13 to the totals row across 15 columns goes first, then the
            // medium right edge and the medium totals-row edges are drawn over it.
            brd = worksheet.get_Range(worksheet.Cells[13, 1], worksheet.Cells[i, 15]).Borders;
            brd.LineStyle = XlLineStyle.xlContinuous;
            brd.Weight = XlBorderWeight.xlThin;

            worksheet.get_Range(worksheet.Cells[13, 15], worksheet.Cells[i, 15]).Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
            worksheet.get_Range(worksheet.Cells[13, 15], worksheet.Cells[i, 15]).Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;

            brd = worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 15]).Borders;
            brd.LineStyle = XlLineStyle.xlContinuous;
            brd.Weight = XlBorderWeight.xlMedium;
        }
    }
}
