/*
 * Fills the first worksheet of the workbook held in the inherited wb field with a Report11 object:
 * header cells at the top, one row per Report11Data item from row 11 down, then a bold totals row
 * directly below the last item. The row counter i is shared state. SetData advances it, and
 * FormatBody reads it afterwards to find where the table ends, so FormatBody must run after the
 * loop.
 */
using Report.Entities;
using System;

namespace Report.Print
{
    public class PrintReport11:LoadReport
    {
        private Report11 _report11;
        public PrintReport11(string path, Report11 report11):base(path)
        {
            _report11 = report11;
        }
        /// <summary>
        /// Row cursor that ends on the totals row, one past the last data row. For example, three
        /// items fill rows 11–13 and leave i at 14.
        /// </summary>
        private int i;
        /// <summary>
        /// An exception goes on to the caller; the application is released on both paths.
        /// </summary>
        public override void SetData() 
        {
            try 
            {
                worksheet = wb.Worksheets[1] as Microsoft.Office.Interop.Excel.Worksheet;
                worksheet.Cells[4, 4] = _report11.DateK;
                // The district is added in parentheses only when RnUvz is not empty. For example,
                // "A" and "B" give "A ( B ) ", and "A" with "" gives just "A".
                worksheet.Cells[5, 2] = _report11.OblUvz + (_report11.RnUvz != "" ? " ( " + _report11.RnUvz + " ) " : "");
                i = 11;
                foreach (Report11Data report11 in _report11.listReport11Data)
                {
                    worksheet.Cells[i, 1] = report11.RegionUvz;
                    worksheet.Cells[i, 2] = report11.ChildAll;
                    worksheet.Cells[i, 3] = report11.ChildCity;
                    worksheet.Cells[i, 4] = report11.ChildCityTransport;
                    worksheet.Cells[i, 5] = report11.ChildCityNotTransport;
                    worksheet.Cells[i, 6] = report11.ChildVillage;
                    worksheet.Cells[i, 7] = report11.ChildVillageTransport;
                    worksheet.Cells[i, 8] = report11.ChildVillageNotTransport;
                    i++;
                }
                // The totals row takes the row just below the last item, or row 11 itself when the
                // list is empty.
                worksheet.Cells[i, 1] = "Итого:";
                worksheet.Cells[i, 2] = _report11.ItogoChildAll;
                worksheet.Cells[i, 3] = _report11.ItogoChildCity;
                worksheet.Cells[i, 4] = _report11.ItogoChildCityTransport;
                worksheet.Cells[i, 5] = _report11.ItogoChildCityNotTransport;
                worksheet.Cells[i, 6] = _report11.ItogoChildVillage;
                worksheet.Cells[i, 7] = _report11.ItogoChildVillageTransport;
                worksheet.Cells[i, 8] = _report11.ItogoChildVillageNotTransport;
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 8]].Font.Bold = true;
                FormatBody();
            }
            catch
            {
                ReleaseExcel(Excel);
                throw;
            }
            ReleaseExcel(Excel);
        }
        public virtual void FormatBody() 
        {
            // Draws a thin grid over the whole table, totals row included. The two later steps
            // thicken the right edge of column 8 and the totals row, and they must come after this
            // one so the thin weight does not overwrite them.
            brd = worksheet.Range[worksheet.Cells[11, 1], worksheet.Cells[i, 8]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            worksheet.Range[worksheet.Cells[11, 8], worksheet.Cells[i, 8]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.Range[worksheet.Cells[11, 8], worksheet.Cells[i, 8]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
            // Setting Borders on the whole totals row applies the medium weight to its outline and
            // its inner vertical lines.
            brd = worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 8]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
        }
    }
}
