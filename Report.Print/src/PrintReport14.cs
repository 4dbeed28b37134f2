/*
 * Fills the first worksheet of a workbook opened by the LoadReport base class with the data of one
 * Report14: a header, two total rows, then a body with one bold row per diagnosis total, each
 * followed by its detail rows. SetData writes the cells and tracks the last body row in the field
 * i. FormatBody reads i to draw borders, then a DiagramReport builds a chart from the sheet.
 * ReleaseExcel runs once whether SetData succeeds or throws.
 */
using Excel = Microsoft.Office.Interop.Excel;

using Microsoft.Office.Interop.Excel;

using System;
using Report.Entities;

namespace Report.Print
{
    public class PrintReport14 : LoadReport
    {
        /// <summary>
        /// Source of every value written; it is set in the constructor and only read afterwards.
        /// </summary>
        private Report14 _report14;
        /// <summary>
        /// Current body row; after SetData's loop it holds the last written row, which FormatBody
        /// and the chart call rely on.
        /// </summary>
        private int i;

        /// <summary>
        /// The path goes to the base class, which supplies wb, worksheet, brd and ReleaseExcel.
        /// </summary>
        public PrintReport14(string path, Report14 report14)
            : base(path)
        {
            this._report14 = report14;
        }
        public override void SetData()
        {
            try
            {
                // Excel worksheet indexes start at 1, so this is the first sheet.
                worksheet = (Excel.Worksheet)wb.Worksheets[1];
                worksheet.Cells[3, 3] = _report14.DateK;
                // An empty Sex leaves B4 blank and puts "Все дети" (all children) in C4; otherwise
                // B4 gets the right-aligned label "Пол" (sex) and C4 the value.
                worksheet.Cells[4, 2] = _report14.Sex != "" ? "Пол" : "";
                (worksheet.Cells[4, 2] as Excel.Range).HorizontalAlignment = XlHAlign.xlHAlignRight;
                worksheet.Cells[4, 3] = _report14.Sex != "" ? _report14.Sex : "Все дети";
                // The district is added in parentheses only when RnUvz is non-empty, e.g. "A ( B )
                // ".
                worksheet.Cells[5, 3] = _report14.OblUvz + (_report14.RnUvz != "" ? " ( " + _report14.RnUvz + " ) " : "");
                // Columns C to O of row 8 hold the overall count and then classes 1 to 12; row 9
                // uses the same layout for the Inv counts.
                worksheet.Cells[8, 3] = _report14.ItogoChildAll;
                worksheet.Cells[8, 4] = _report14.ItogoChildClass1;
                worksheet.Cells[8, 5] = _report14.ItogoChildClass2;
                worksheet.Cells[8, 6] = _report14.ItogoChildClass3;
                worksheet.Cells[8, 7] = _report14.ItogoChildClass4;
                worksheet.Cells[8, 8] = _report14.ItogoChildClass5;
                worksheet.Cells[8, 9] = _report14.ItogoChildClass6;
                worksheet.Cells[8, 10] = _report14.ItogoChildClass7;
                worksheet.Cells[8, 11] = _report14.ItogoChildClass8;
                worksheet.Cells[8, 12] = _report14.ItogoChildClass9;
                worksheet.Cells[8, 13] = _report14.ItogoChildClass10;
                worksheet.Cells[8, 14] = _report14.ItogoChildClass11;
                worksheet.Cells[8, 15] = _report14.ItogoChildClass12;

                worksheet.Cells[9, 3] = _report14.InvChildAll;
                worksheet.Cells[9, 4] = _report14.InvChildClass1;
                worksheet.Cells[9, 5] = _report14.InvChildClass2;
                worksheet.Cells[9, 6] = _report14.InvChildClass3;
                worksheet.Cells[9, 7] = _report14.InvChildClass4;
                worksheet.Cells[9, 8] = _report14.InvChildClass5;
                worksheet.Cells[9, 9] = _report14.InvChildClass6;
                worksheet.Cells[9, 10] = _report14.InvChildClass7;
                worksheet.Cells[9, 11] = _report14.InvChildClass8;
                worksheet.Cells[9, 12] = _report14.InvChildClass9;
                worksheet.Cells[9, 13] = _report14.InvChildClass10;
                worksheet.Cells[9, 14] = _report14.InvChildClass11;
                worksheet.Cells[9, 15] = _report14.InvChildClass12;
                // Body rows start at row 11, below the header rows.
                i = 11;
                foreach (Report14DiagnozTotal item in _report14.listReport14DiagnozTotal)
                {
                   
                    worksheet.Cells[i, 1] = item.Num;
                    worksheet.Cells[i, 2] = item.Diagnoz;
                    worksheet.Cells[i, 3] = item.ChildAll;
                    worksheet.Cells[i, 4] = item.ChildClass1;
                    worksheet.Cells[i, 5] = item.ChildClass2;
                    worksheet.Cells[i, 6] = item.ChildClass3;
                    worksheet.Cells[i, 7] = item.ChildClass4;
                    worksheet.Cells[i, 8] = item.ChildClass5;
                    worksheet.Cells[i, 9] = item.ChildClass6;
                    worksheet.Cells[i, 10] = item.ChildClass7;
                    worksheet.Cells[i, 11] = item.ChildClass8;
                    worksheet.Cells[i, 12] = item.ChildClass9;
                    worksheet.Cells[i, 13] = item.ChildClass10;
                    worksheet.Cells[i, 14] = item.ChildClass11;
                    worksheet.Cells[i, 15] = item.ChildClass12;
                    // Only total rows are bolded, so their detail rows below stand apart from
                    // them.
                    worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 15]].Font.Bold = true ;
                    (worksheet.Cells[i, 2] as Excel.Range).EntireRow.AutoFit();
                    i++;
                    foreach (Report14DiagnozDetail detail in item.listReport14DiagnozDetail)
                    {
                        // The leading apostrophe makes Excel keep the label as text, so "1.2" is
                        // not turned into a number.
                        worksheet.Cells[i, 1] = "'" + item.Num + "." + detail.Num;
                        worksheet.Cells[i, 2] = detail.SubDiagnoz;
                        worksheet.Cells[i, 3] = detail.ChildAll;
                        worksheet.Cells[i, 4] = detail.ChildClass1;
                        worksheet.Cells[i, 5] = detail.ChildClass2;
                        worksheet.Cells[i, 6] = detail.ChildClass3;
                        worksheet.Cells[i, 7] = detail.ChildClass4;
                        worksheet.Cells[i, 8] = detail.ChildClass5;
                        worksheet.Cells[i, 9] = detail.ChildClass6;
                        worksheet.Cells[i, 10] = detail.ChildClass7;
                        worksheet.Cells[i, 11] = detail.ChildClass8;
                        worksheet.Cells[i, 12] = detail.ChildClass9;
                        worksheet.Cells[i, 13] = detail.ChildClass10;
                        worksheet.Cells[i, 14] = detail.ChildClass11;
                        worksheet.Cells[i, 15] = detail.ChildClass12;
                        (worksheet.Cells[i, 2] as Excel.Range).EntireRow.AutoFit();
                        i++;
                    }
                }
                // The loop leaves i one past the last row. With one total and two details, rows 11
                // to 13 are written, i ends at 14 and becomes 13. With an empty list it becomes
                // 10.
                i--;
                FormatBody();
                // The chart is placed after formatting and gets one less than the last body row.
                DiagramReport diagramReport = new DiagramReport();
                diagramReport.GetXValues();
                diagramReport.GetValues();
                diagramReport.SetDiagram(worksheet, i - 1);
              }
            catch
            {
                // The base's Excel resources are released before the exception is rethrown to the
                // caller.
                ReleaseExcel(Excel);
                throw;
            }
            ReleaseExcel(Excel);
        }
        /// <summary>
        /// Needs i set by SetData. Thin borders go on every body cell from A11 to O at row i first,
        /// so the medium outer edges drawn afterwards are not overwritten.
        /// </summary>
        public virtual void FormatBody()
        {
            brd = worksheet.Range[worksheet.Cells[11, 1], worksheet.Cells[i, 15]].Borders;
            brd.LineStyle = XlLineStyle.xlContinuous;
            brd.Weight = XlBorderWeight.xlThin;

            // Medium line down the right edge of column O.
            worksheet.Range[worksheet.Cells[11, 15], worksheet.Cells[i, 15]].Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
            worksheet.Range[worksheet.Cells[11, 15], worksheet.Cells[i, 15]].Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
            // Medium line under the last body row.
            worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 15]].Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
            worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 15]].Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
        }
    }
}
