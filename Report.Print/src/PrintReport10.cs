/*
 * Fills the first worksheet of a workbook opened by the base class with report 10: header cells,
 * one row per region item from row 11, and a bold totals row straight after the last item. SetData
 * writes the cells and leaves the shared counter i on the totals row. It then calls FormatBody,
 * which draws borders from row 11 down to that row. Excel is released through the inherited
 * ReleaseExcel whether writing succeeds or fails.
 */
using Microsoft.Office.Interop.Excel;
using Report.Entities;

namespace Report.Print
{
    /// <summary>
    /// Печать отчета вида 10
    /// </summary>
    public class PrintReport10 : LoadReport
    {
        /// <summary>
        /// Report whose header fields, item list and totals are copied into the sheet; only the
        /// constructor sets it.
        /// </summary>
        private Report10 _report10;

        /// <summary>
        /// Номер строки в файле excel
        /// </summary>
        private int i;

        public PrintReport10(string path, Report10 report10) : base(path)
        {
            _report10 = report10;
        }

        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                worksheet.Cells[4, 5] = _report10.DateK;
                // Region line is OblUvz alone when RnUvz is empty, otherwise OblUvz followed by
                // RnUvz in spaced parentheses, e.g. "A" and "B" give "A ( B ) ".
                worksheet.Cells[5, 3] = _report10.OblUvz + (_report10.RnUvz != "" ? " ( " + _report10.RnUvz + " ) " : "");
                // Item rows start at row 11, so three items fill rows 11 to 13 and the loop leaves
                // i at 14, the totals row; an empty list puts the totals on row 11.
                i = 11;
                foreach (Report10Data item in _report10.listReport10Data)
                {
                    worksheet.Cells[i, 1] = item.RegionUvz;
                    worksheet.Cells[i, 2] = item.ChildAll;
                    worksheet.Cells[i, 3] = item.ChildFamily;
                    worksheet.Cells[i, 4] = item.ChildFamilyFull;
                    worksheet.Cells[i, 5] = item.ChildFamilyFullLarge;
                    worksheet.Cells[i, 6] = item.ChildFamilyFullNeed;
                    worksheet.Cells[i, 7] = item.ChildFamilyNotFull;
                    worksheet.Cells[i, 8] = item.ChildFamilyNotFullLarge;
                    worksheet.Cells[i, 9] = item.ChildFamilyNotFullNeed;
                    worksheet.Cells[i, 10] = item.ChildPrivatOpeka;
                    worksheet.Cells[i, 11] = item.ChildStateOpeka;
                    i++;
                }

                worksheet.Cells[i, 1] = "Итого:";
                worksheet.Cells[i, 2] = _report10.ItogoChildAll;
                worksheet.Cells[i, 3] = _report10.ItogoChildFamily;
                worksheet.Cells[i, 4] = _report10.ItogoChildFamilyFull;
                worksheet.Cells[i, 5] = _report10.ItogoChildFamilyFullLarge;
                worksheet.Cells[i, 6] = _report10.ItogoChildFamilyFullNeed;
                worksheet.Cells[i, 7] = _report10.ItogoChildFamilyNotFull;
                worksheet.Cells[i, 8] = _report10.ItogoChildFamilyNotFullLarge;
                worksheet.Cells[i, 9] = _report10.ItogoChildFamilyNotFullNeed;
                worksheet.Cells[i, 10] = _report10.ItogoChildPrivatOpeka;
                worksheet.Cells[i, 11] = _report10.ItogoChildStateOpeka;
                                
                worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 11]).Font.Bold = true;
                // Must run after the loop and the totals, because FormatBody takes its last row
                // from i.
                FormatBody();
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
            // Thin borders go on every cell first, then the next steps thicken the right edge of
            // column 11 and all edges of the totals row; this order decides which weight wins.
            brd = worksheet.get_Range(worksheet.Cells[11, 1], worksheet.Cells[i, 11]).Borders;
            brd.LineStyle = XlLineStyle.xlContinuous;
            brd.Weight = XlBorderWeight.xlThin;

            worksheet.get_Range(worksheet.Cells[11, 11], worksheet.Cells[i, 11]).Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
            worksheet.get_Range(worksheet.Cells[11, 11], worksheet.Cells[i, 11]).Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;

            brd = worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 11]).Borders;
            brd.LineStyle = XlLineStyle.xlContinuous;
            brd.Weight = XlBorderWeight.xlMedium;
        }
    }
}
