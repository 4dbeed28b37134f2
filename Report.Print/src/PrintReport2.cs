/*
 * Fills the first worksheet of an Excel workbook opened through LoadReport with per-region child
 * counts by age group, followed by a bold total row and a chart. Header cells take the date, an
 * optional sex filter and the region name. Data rows start at row 11 in nine columns, and the row
 * cursor i, shared with FormatBody, ends on the total row. The total row's age-group columns are
 * handed to a DiagramReport, and Excel is released once on success or failure.
 */
using System;
using Report.Entities;
using Microsoft.Office.Interop.Excel;

namespace Report.Print
{
    public class PrintReport2 : LoadReport
    {
        private Report2 _report2;
        private int i;
        public PrintReport2(string path, Report2 report2)
            : base(path)
        {
            _report2 = report2;
        }

        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                worksheet.Cells[4, 4] = _report2.DateK;
                // An empty Sex leaves the label cell blank and writes "Все дети" as the value
                // instead of a sex.
                worksheet.Cells[5, 3] = _report2.Sex != "" ? "Пол" : "";
                (worksheet.Cells[5, 3] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                worksheet.Cells[5, 4] = _report2.Sex != "" ? _report2.Sex : "Все дети";
                // The district, when present, is appended in parentheses after the region name.
                worksheet.Cells[6, 3] = _report2.OblUvz + (_report2.RnUvz != "" ? " ( " + _report2.RnUvz + " ) " : "");
                i = 11;
                foreach (Report2Data data in _report2.listReport2Data)
                {
                    worksheet.Cells[i, 1] = data.RegionUvz;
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
                // After the loop i is the row below the last region; for example, with three
                // regions at rows 11–13 the total lands on row 14.
                worksheet.Cells[i, 1] = "Итого:";
                worksheet.Cells[i, 2] = _report2.ItogoChildAll;
                worksheet.Cells[i, 3] = _report2.ItogoYear02;
                worksheet.Cells[i, 4] = _report2.ItogoYear3;
                worksheet.Cells[i, 5] = _report2.ItogoYear45;
                worksheet.Cells[i, 6] = _report2.ItogoYear6;
                worksheet.Cells[i, 7] = _report2.ItogoYear78;
                worksheet.Cells[i, 8] = _report2.ItogoYear917;
                worksheet.Cells[i, 9] = _report2.ItogoYear18;
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 9]].Font.Bold = true;
                FormatBody();
                DiagramReport dr = new DiagramReport();
                dr.GetXValues();
                // Columns 3–9 of the total row are passed, skipping the region name and the
                // overall count in column 2.
                dr.GetValues(i, 3, i, 9);
                dr.SetDiagram(worksheet, i);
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
            // Draws a thin grid over rows 11 to the total row, then a medium right edge on column
            // 9 and medium borders around the total row. The later calls override the thin lines
            // they overlap.
            brd = worksheet.Range[worksheet.Cells[11, 1], worksheet.Cells[i, 9]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            
            worksheet.Range[worksheet.Cells[11, 9], worksheet.Cells[i, 9]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.Range[worksheet.Cells[11, 9], worksheet.Cells[i, 9]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
            
            brd = worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 9]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
        }
    }
}
