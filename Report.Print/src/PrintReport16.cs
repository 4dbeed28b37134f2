/*
 * Fills the first sheet of a loaded Excel template with the report header, one totals row and a
 * two-level table from row 9, then borders the table and moves the sheet's chart just below it.
 * Each Report16Tip gets a bold row followed by one row per Report16Vid, numbered from the parent
 * and child numbers. The row cursor i links SetData to FormatBody and to the chart position, and
 * Excel is released in the finally block either way.
 */
using Microsoft.Office.Interop.Excel;
using Report.Entities;

namespace Report.Print
{
    /// <summary>
    /// Класс для печати заболеваемости 16
    /// </summary>
    public class PrintReport16 : LoadReport
    {
        private Report16 _report16 = null;
        /// <summary>
        /// Row cursor; after the loop and the decrement it holds the last table row, which
        /// FormatBody reads.
        /// </summary>
        private int i;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="path">путь к шаблону</param>
        /// <param name="report16">Сведения о диагнозах, установленных впервые в жизни</param>
        public PrintReport16(string path, Report16 report16) : base(path)
        {
            _report16 = report16;
        }

        /// <summary>
        /// Вставка данных в шаблон
        /// </summary>
        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1];

                worksheet.Cells[3, 3] = _report16.DateK;

                worksheet.Cells[4, 2] = _report16.Sex != "" ? "Пол" : "";
                (worksheet.Cells[4, 2] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                worksheet.Cells[4, 3] = _report16.Sex != "" ? _report16.Sex : "Все дети";
                worksheet.Cells[5, 3] = _report16.OblUvz + (_report16.RnUvz != "" ? " ( " + _report16.RnUvz + " ) " : "");

                // Row 8 holds the totals; unlike PrintReport15 there is no second summary row, so
                // the table starts right after it at row 9.
                worksheet.Cells[8, 3] = _report16.ItogoChildAll;
                worksheet.Cells[8, 4] = _report16.ItogoChildMen;
                worksheet.Cells[8, 5] = _report16.ItogoChildFem;
                worksheet.Cells[8, 6] = _report16.ItogoYear02;
                worksheet.Cells[8, 7] = _report16.ItogoYear3;
                worksheet.Cells[8, 8] = _report16.ItogoYear45;
                worksheet.Cells[8, 9] = _report16.ItogoYear6;
                worksheet.Cells[8, 10] = _report16.ItogoYear78;
                worksheet.Cells[8, 11] = _report16.ItogoYear917;
                worksheet.Cells[8, 12] = _report16.ItogoYear18;

                i = 9;
                foreach (Report16Tip tip in _report16.listReport16Tip)
                {
                    worksheet.Cells[i, 1] = tip.Num;
                    worksheet.Cells[i, 2] = tip.Tip;
                    worksheet.Cells[i, 3] = tip.ChildAll;
                    worksheet.Cells[i, 4] = tip.ChildMen;
                    worksheet.Cells[i, 5] = tip.ChildFem;
                    worksheet.Cells[i, 6] = tip.Year02;
                    worksheet.Cells[i, 7] = tip.Year3;
                    worksheet.Cells[i, 8] = tip.Year45;
                    worksheet.Cells[i, 9] = tip.Year6;
                    worksheet.Cells[i, 10] = tip.Year78;
                    worksheet.Cells[i, 11] = tip.Year917;
                    worksheet.Cells[i, 12] = tip.Year18;

                    // Parent rows are bold; AutoFit fixes each row's height before chart placement
                    // sums the row heights.
                    worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 12]).Font.Bold = true;
                    (worksheet.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).EntireRow.AutoFit();
                    i++;

                    foreach (Report16Vid vid in tip.listReport16Vid)
                    {
                        // Stored as text through the apostrophe, e.g. "2.3" for vid 3 under tip 2.
                        worksheet.Cells[i, 1] = "'" + tip.Num + "." + vid.Num;
                        worksheet.Cells[i, 2] = vid.Vid;
                        worksheet.Cells[i, 3] = vid.ChildAll;
                        worksheet.Cells[i, 4] = vid.ChildMen;
                        worksheet.Cells[i, 5] = vid.ChildFem;
                        worksheet.Cells[i, 6] = vid.Year02;
                        worksheet.Cells[i, 7] = vid.Year3;
                        worksheet.Cells[i, 8] = vid.Year45;
                        worksheet.Cells[i, 9] = vid.Year6;
                        worksheet.Cells[i, 10] = vid.Year78;
                        worksheet.Cells[i, 11] = vid.Year917;
                        worksheet.Cells[i, 12] = vid.Year18;

                        (worksheet.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).EntireRow.AutoFit();
                        i++;
                    }
                }
                // Back to the last written row; with one tip and two vids, rows 9 to 11 are
                // written and i ends at 11.
                i--;
                FormatBody();

                // Null entries keep the chart's template ranges, and SetDiagram(worksheet, i - 1)
                // puts the chart's top at the bottom of row i.
                DiagramReport diag = new DiagramReport();
                diag.GetXValues();
                diag.GetValues();

                diag.SetDiagram(worksheet, i-1);
            }
            catch
            {
                throw;
            }
            finally
            {
                ReleaseExcel(Excel);
            }
        }

        /// <summary>
        /// Форматирование ячеек
        /// </summary>
        public virtual void FormatBody()
        {
            // Thin grid from row 9 to row i across columns 1 to 12, then a medium right edge on
            // column 12 and a medium bottom edge on row i.
            brd = worksheet.get_Range(worksheet.Cells[9, 1], worksheet.Cells[i, 12]).Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;

            worksheet.get_Range(worksheet.Cells[9, 12], worksheet.Cells[i, 12]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.get_Range(worksheet.Cells[9, 12], worksheet.Cells[i, 12]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;

            worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 12]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 12]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
        }
    }
}
