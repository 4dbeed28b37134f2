/*
 * Fills the first worksheet with a Report13 object: date, sex and region headers, then one row of
 * twelve class counts per Report13Data item from row 12 down, and a bold totals row directly
 * below. The row counter i is set by SetData and read by FormatBody to find the table's last row,
 * so FormatBody depends on the loop having run. Once the borders are drawn, a chart is built from
 * the class totals in that last row.
 */
using Report.Entities;

namespace Report.Print
{
    public class PrintReport13:LoadReport
    {
        private Report13 _report13;
        public PrintReport13(string path, Report13 report13):base(path)
        {
            _report13 = report13;
        }
        /// <summary>
        /// Row cursor that ends on the totals row. For example, four items fill rows 12–15 and
        /// leave i at 16.
        /// </summary>
        private int i;
        /// <summary>
        /// An exception goes on to the caller; the spreadsheet application is released on both
        /// paths.
        /// </summary>
        public override void SetData() 
        {
            try 
            {
                worksheet = wb.Worksheets[1] as Microsoft.Office.Interop.Excel.Worksheet;
                worksheet.Cells[3, 6] = _report13.DateK;
                // Writes the sex label only when a sex is given. The next cell holds either that
                // sex or the all-children text.
                worksheet.Cells[4, 4] = _report13.Sex != "" ? "Пол" : "";
                (worksheet.Cells[4, 4] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                worksheet.Cells[4, 5] = _report13.Sex != "" ? _report13.Sex : "Все дети"; 
                // The district is added in parentheses only when RnUvz is not empty.
                worksheet.Cells[5, 2] = _report13.OblUvz + (_report13.RnUvz != "" ? " ( " + _report13.RnUvz + " ) " : "");
                // Data starts on row 12, just below the template's header rows.
                i = 12;
                foreach (Report13Data report13 in _report13.listReport13Data)
                {
                    worksheet.Cells[i, 1] = report13.RegionUvz;
                    worksheet.Cells[i, 2] = report13.ChildAll;
                    worksheet.Cells[i, 3] = report13.ChildClass1;
                    worksheet.Cells[i, 4] = report13.ChildClass2;
                    worksheet.Cells[i, 5] = report13.ChildClass3;
                    worksheet.Cells[i, 6] = report13.ChildClass4;
                    worksheet.Cells[i, 7] = report13.ChildClass5;
                    worksheet.Cells[i, 8] = report13.ChildClass6;
                    worksheet.Cells[i, 9] = report13.ChildClass7;
                    worksheet.Cells[i, 10] = report13.ChildClass8;
                    worksheet.Cells[i, 11] = report13.ChildClass9;
                    worksheet.Cells[i, 12] = report13.ChildClass10;
                    worksheet.Cells[i, 13] = report13.ChildClass11;
                    worksheet.Cells[i, 14] = report13.ChildClass12;
                    i++;
                }
                // Totals go right under the last item, or on row 12 when the list is empty.
                worksheet.Cells[i, 1] = "Итого:";
                worksheet.Cells[i, 2] = _report13.ItogoChildAll;
                worksheet.Cells[i, 3] = _report13.ItogoChildClass1;
                worksheet.Cells[i, 4] = _report13.ItogoChildClass2;
                worksheet.Cells[i, 5] = _report13.ItogoChildClass3;
                worksheet.Cells[i, 6] = _report13.ItogoChildClass4;
                worksheet.Cells[i, 7] = _report13.ItogoChildClass5;
                worksheet.Cells[i, 8] = _report13.ItogoChildClass6;
                worksheet.Cells[i, 9] = _report13.ItogoChildClass7;
                worksheet.Cells[i, 10] = _report13.ItogoChildClass8;
                worksheet.Cells[i, 11] = _report13.ItogoChildClass9;
                worksheet.Cells[i, 12] = _report13.ItogoChildClass10;
                worksheet.Cells[i, 13] = _report13.ItogoChildClass11;
                worksheet.Cells[i, 14] = _report13.ItogoChildClass12;
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 14]].Font.Bold = true;
                FormatBody();
                // The chart is given the totals row, columns 3 through 14, so it shows the twelve
                // class totals and not the overall total in column 2.
                DiagramReport diagram = new DiagramReport();
                diagram.GetXValues();
                diagram.GetValues(i, 3, i, 14);
                diagram.GetXValues();
                diagram.GetValues(i, 3, i, 14);
                diagram.SetDiagram(worksheet, i);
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
            // Starts the thin grid at row 13, so the first data row keeps the template's own
            // borders. The right edge and the totals row are then made medium, in that order,
            // after this grid.
            brd = worksheet.Range[worksheet.Cells[13, 1], worksheet.Cells[i, 14]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            worksheet.Range[worksheet.Cells[12, 14], worksheet.Cells[i, 14]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.Range[worksheet.Cells[12, 14], worksheet.Cells[i, 14]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
            // Styled last, so the totals row's medium borders replace the thin ones drawn above.
            brd = worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 14]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
        }
    }
}
