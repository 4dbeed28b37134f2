/*
 * Fills the first worksheet with a Report12 object: date, sex and region headers, a diagnosis text
 * whose row is heightened to fit, one row of twelve class counts per Report12Data item from row 12
 * down, and a bold totals row below. The row counter i is shared by SetData and FormatBody, so
 * FormatBody needs the loop to have run first. The chart is then built from the totals row.
 * RowAutoFit uses column 15 as a scratch cell to measure wrapped text and empties it afterwards.
 */
using System;
using Report.Entities;

namespace Report.Print
{
    public class PrintReport12:LoadReport
    {
        private Report12 _report12;
        public PrintReport12(string path, Report12 report12):base(path) 
        {
            _report12 = report12;
        }
        /// <summary>
        /// Row cursor that ends on the totals row. For example, two items fill rows 12–13 and leave
        /// i at 14.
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
                worksheet.Cells[3, 6] = _report12.DateK;
                // The sex label is written only when a sex is given, so the header reads either
                // label plus sex or just the all-children text in the next cell.
                worksheet.Cells[4, 4] = _report12.Sex != "" ? "Пол" : "";
                (worksheet.Cells[4, 4] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                worksheet.Cells[4, 5] = _report12.Sex != "" ? _report12.Sex : "Все дети"; 
                worksheet.Cells[5, 2] = _report12.OblUvz + (_report12.RnUvz != "" ? " ( " + _report12.RnUvz + " ) " : "");
                // The diagnosis can be long, so row 6 is heightened to fit it across columns 2 to
                // 14.
                worksheet.Cells[6, 2] = _report12.Diagnoz;
                RowAutoFit(6, 2);
                i = 12;
                foreach (Report12Data report12 in _report12.listReport12Data)
                {
                    worksheet.Cells[i, 1] = report12.RegionUvz;
                    worksheet.Cells[i, 2] = report12.ChildAll;
                    worksheet.Cells[i, 3] = report12.ChildClass1;
                    worksheet.Cells[i, 4] = report12.ChildClass2;
                    worksheet.Cells[i, 5] = report12.ChildClass3;
                    worksheet.Cells[i, 6] = report12.ChildClass4;
                    worksheet.Cells[i, 7] = report12.ChildClass5;
                    worksheet.Cells[i, 8] = report12.ChildClass6;
                    worksheet.Cells[i, 9] = report12.ChildClass7;
                    worksheet.Cells[i, 10] = report12.ChildClass8;
                    worksheet.Cells[i, 11] = report12.ChildClass9;
                    worksheet.Cells[i, 12] = report12.ChildClass10;
                    worksheet.Cells[i, 13] = report12.ChildClass11;
                    worksheet.Cells[i, 14] = report12.ChildClass12;
                    i++;
                }
                // Totals sit right under the last item, or on row 12 when the list is empty.
                worksheet.Cells[i, 1] = "Итого:";
                worksheet.Cells[i, 2] = _report12.ItogoChildAll;
                worksheet.Cells[i, 3] = _report12.ItogoChildClass1;
                worksheet.Cells[i, 4] = _report12.ItogoChildClass2;
                worksheet.Cells[i, 5] = _report12.ItogoChildClass3;
                worksheet.Cells[i, 6] = _report12.ItogoChildClass4;
                worksheet.Cells[i, 7] = _report12.ItogoChildClass5;
                worksheet.Cells[i, 8] = _report12.ItogoChildClass6;
                worksheet.Cells[i, 9] = _report12.ItogoChildClass7;
                worksheet.Cells[i, 10] = _report12.ItogoChildClass8;
                worksheet.Cells[i, 11] = _report12.ItogoChildClass9;
                worksheet.Cells[i, 12] = _report12.ItogoChildClass10;
                worksheet.Cells[i, 13] = _report12.ItogoChildClass11;
                worksheet.Cells[i, 14] = _report12.ItogoChildClass12;
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 14]].Font.Bold = true;
                FormatBody();
                // The chart is made only after the table and borders are complete. It is given the
                // totals row, columns 3 through 14, which holds the twelve class totals and leaves
                // out the overall total in column 2.
                DiagramReport diagram = new DiagramReport();
                diagram.GetXValues();
                diagram.GetValues(i, 3, i, 14);
                diagram.GetXValues();
                diagram.GetValues(i, 3, i, 14);
                // The chart receives the totals row index, the last row the table uses.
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
            // Thin grid from row 13; row 12 keeps the template's borders unless it is the totals
            // row, so an empty list draws no grid below the totals.
            brd = worksheet.Range[worksheet.Cells[i > 12 ? 13 : 12, 1], worksheet.Cells[i, 14]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            // Medium right edge on column 14 from the first data row to the totals row, drawn
            // after the thin grid so that grid does not thin it again.
            worksheet.Range[worksheet.Cells[12, 14], worksheet.Cells[i, 14]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.Range[worksheet.Cells[12, 14], worksheet.Cells[i, 14]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
            // The totals row is styled last, so its medium borders replace the thin ones set
            // above.
            brd = worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 14]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
        }
        /// <summary>
        /// Fits a row's height to the text in cell (row, col) as if it spanned columns col to 14.
        /// The text is copied into column 15 after that column is widened to the summed width, then
        /// wrapped, set in a fixed font and size, and the row is auto-fitted. The resulting height
        /// is applied to the original row. Column 15 is then cleared and given the width of column
        /// 16, on both branches.
        /// </summary>
        public void RowAutoFit(int row, int col)
        {
            // An empty cell is not measured and its row height stays as it is, but the scratch
            // cell in column 15 is still cleared and reset below.
            if ((worksheet.Cells[row, col] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
            {
                float width = 0;
                // With col 2, this adds the widths of columns 2 through 14, thirteen columns in
                // all.
                for (int c = col; c <= 14; c++)
                {
                    // ColumnWidth comes back as an object, so it is turned to text and parsed to a
                    // float before being added.
                    width += float.Parse((worksheet.Cells[row, c] as Microsoft.Office.Interop.Excel.Range).EntireColumn.ColumnWidth.ToString());
                }
                (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).ColumnWidth = width;
                (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).WrapText = true;
                (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).Font.Name = "Times New Roman";
                (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).Font.Size = 10;
                (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).Value2 = (worksheet.Cells[row, col] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).EntireRow.AutoFit();
                (worksheet.Cells[row, col] as Microsoft.Office.Interop.Excel.Range).RowHeight = (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).RowHeight;
            }
            (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).Clear();
            (worksheet.Cells[row, 15] as Microsoft.Office.Interop.Excel.Range).ColumnWidth = (worksheet.Cells[row, 16] as Microsoft.Office.Interop.Excel.Range).ColumnWidth;
        }
    }
}
