/*
 * Fills the first sheet of a loaded Excel template with the report header, two summary rows and a
 * two-level diagnosis table from row 11, then borders the table and moves the sheet's chart below
 * it. Each total item gets a bold row followed by one row per detail, numbered from the parent and
 * detail numbers. The field i carries the last written row from SetData into FormatBody and into
 * chart placement, so FormatBody only makes sense after the table loop. Excel is released in the
 * finally block on success and failure.
 */
using Microsoft.Office.Interop.Excel;
using Report.Entities;

namespace Report.Print
{
    /// <summary>
    /// Класс для печати заболеваемости 15
    /// </summary>
    public class PrintReport15 : LoadReport
    {
        private Report15 _report15 = null;
        /// <summary>
        /// Row cursor shared with FormatBody; after the loop and the decrement in SetData it holds
        /// the last table row.
        /// </summary>
        private int i;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="path">путь к шаблону</param>
        /// <param name="report15">сведения о диагнозах, установленных впервые в жизни, развившихся на фоне уже имевшегося у данного ребенка заболевания</param>
        public PrintReport15(string path, Report15 report15) : base(path)
        {
            _report15 = report15;
        }

        /// <summary>
        /// Вставка данных в шаблон
        /// </summary>
        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1];

                worksheet.Cells[3, 3] = _report15.DateK;

                worksheet.Cells[4, 2] = _report15.Sex != "" ? "Пол" : "";
                (worksheet.Cells[4, 2] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                worksheet.Cells[4, 3] = _report15.Sex != "" ? _report15.Sex : "Все дети";
                // Region cell holds OblUvz alone, or OblUvz followed by RnUvz in parentheses when
                // RnUvz is not empty, e.g. "A ( B ) ".
                worksheet.Cells[5, 3] = _report15.OblUvz + (_report15.RnUvz != "" ? " ( " + _report15.RnUvz + " ) " : "");

                // Row 8 holds the overall totals and row 9 the Inv totals, in columns 3 to 12 in
                // the same order as the table rows below.
                worksheet.Cells[8, 3] = _report15.ItogoChildAll;
                worksheet.Cells[8, 4] = _report15.ItogoChildMen;
                worksheet.Cells[8, 5] = _report15.ItogoChildFem;
                worksheet.Cells[8, 6] = _report15.ItogoYear02;
                worksheet.Cells[8, 7] = _report15.ItogoYear3;
                worksheet.Cells[8, 8] = _report15.ItogoYear45;
                worksheet.Cells[8, 9] = _report15.ItogoYear6;
                worksheet.Cells[8, 10] = _report15.ItogoYear78;
                worksheet.Cells[8, 11] = _report15.ItogoYear917;
                worksheet.Cells[8, 12] = _report15.ItogoYear18;

                worksheet.Cells[9, 3] = _report15.InvChildAll;
                worksheet.Cells[9, 4] = _report15.InvChildMen;
                worksheet.Cells[9, 5] = _report15.InvChildFem;
                worksheet.Cells[9, 6] = _report15.InvYear02;
                worksheet.Cells[9, 7] = _report15.InvYear3;
                worksheet.Cells[9, 8] = _report15.InvYear45;
                worksheet.Cells[9, 9] = _report15.InvYear6;
                worksheet.Cells[9, 10] = _report15.InvYear78;
                worksheet.Cells[9, 11] = _report15.InvYear917;
                worksheet.Cells[9, 12] = _report15.InvYear18;

                // The table starts at row 11; each total item takes one row and each of its
                // details one more, so the cursor advances by 1 plus the detail count per item.
                i = 11;
                foreach (Report15DiagnozTotal item in _report15.listReport15DiagnozTotal)
                {
                    worksheet.Cells[i, 1] = item.Num;
                    worksheet.Cells[i, 2] = item.Diagnoz;
                    worksheet.Cells[i, 3] = item.ChildAll;
                    worksheet.Cells[i, 4] = item.ChildMen;
                    worksheet.Cells[i, 5] = item.ChildFem;
                    worksheet.Cells[i, 6] = item.Year02;
                    worksheet.Cells[i, 7] = item.Year3;
                    worksheet.Cells[i, 8] = item.Year45;
                    worksheet.Cells[i, 9] = item.Year6;
                    worksheet.Cells[i, 10] = item.Year78;
                    worksheet.Cells[i, 11] = item.Year917;
                    worksheet.Cells[i, 12] = item.Year18;

                    // Only the parent row is bold. AutoFit runs per row so that long text in
                    // column 2 sets the height before RowHeight later measures it for chart
                    // placement.
                    worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 12]).Font.Bold = true;
                    (worksheet.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).EntireRow.AutoFit();
                    i++;

                    foreach (Report15DiagnozDetail det in item.listReport15DiagnozDetail)
                    {
                        // The leading apostrophe makes Excel store the value as text, so item 1
                        // detail 2 shows as "1.2" and is not converted to a number.
                        worksheet.Cells[i, 1] = "'" + item.Num + "." + det.Num;
                        worksheet.Cells[i, 2] = det.SubDiagnoz;
                        worksheet.Cells[i, 3] = det.ChildAll;
                        worksheet.Cells[i, 4] = det.ChildMen;
                        worksheet.Cells[i, 5] = det.ChildFem;
                        worksheet.Cells[i, 6] = det.Year02;
                        worksheet.Cells[i, 7] = det.Year3;
                        worksheet.Cells[i, 8] = det.Year45;
                        worksheet.Cells[i, 9] = det.Year6;
                        worksheet.Cells[i, 10] = det.Year78;
                        worksheet.Cells[i, 11] = det.Year917;
                        worksheet.Cells[i, 12] = det.Year18;

                        (worksheet.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).EntireRow.AutoFit();
                        i++;
                    }
                }
                // Steps back to the last written row for FormatBody; with two items of one detail
                // each, rows 11 to 14 are written and i becomes 14, while an empty list leaves i
                // at 10.
                i--;
                FormatBody();

                // Two null entries keep the template's ranges; each list holds one entry, so the
                // sheet can hold at most one chart.
                DiagramReport diag = new DiagramReport();
                diag.GetXValues();
                diag.GetValues();

                // i - 1 makes SetDiagram place the chart's top at the bottom of row i, directly
                // under the table.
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
            // Thin borders on every cell of columns 1 to 12 from row 11 to row i, then a medium
            // right edge on column 12 and a medium bottom edge on row i to frame the table.
            brd = worksheet.get_Range(worksheet.Cells[11, 1], worksheet.Cells[i, 12]).Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;

            worksheet.get_Range(worksheet.Cells[11, 12], worksheet.Cells[i, 12]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.get_Range(worksheet.Cells[11, 12], worksheet.Cells[i, 12]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;

            worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 12]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 12]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
        }
    }
}
