/*
 * Fills the first worksheet of an Excel workbook opened through LoadReport with per-region child
 * counts in 14 columns from row 13, a bold total row, and under it a row of percentages that feeds
 * a chart. The row cursor i is shared with FormatBody, which must run while i still points at the
 * total row. The cursor then moves to the percentage row, and the percentages are computed from
 * the totals read back from the sheet through GetCellValue. Excel is released once on success or
 * failure.
 */
using Report.Entities;
using Microsoft.Office.Interop.Excel;
using System;

namespace Report.Print
{
    public class PrintReport5 : LoadReport
    {
        private Report5 _report5;
        private int i;
        public PrintReport5(string path, Report5 report5)
            : base(path)
        {
            _report5 = report5;
        }

        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                worksheet.Cells[4, 6] = _report5.DateK;
                worksheet.Cells[5, 4] = _report5.Sex != "" ? "Пол" : "";
                (worksheet.Cells[5, 4] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                worksheet.Cells[5, 5] = _report5.Sex != "" ? _report5.Sex : "Все дети";
                // A non-empty district is added in parentheses after the region, as " ( district )
                // ".
                worksheet.Cells[6, 3] = _report5.OblUvz + ( _report5.RnUvz != "" ? " ( " + _report5.RnUvz + " ) " : "");
                i = 13;
                foreach (Report5Data data in _report5.listReport5Data)
                {
                    worksheet.Cells[i, 1] = data.RegionUvz;
                    worksheet.Cells[i, 2] = data.ChildAll;
                    worksheet.Cells[i, 3] = data.ChildYear06All;
                    worksheet.Cells[i, 4] = data.Year06Inv;
                    worksheet.Cells[i, 5] = data.Year06GrDu;
                    worksheet.Cells[i, 6] = data.Year06SpecGrDu;
                    worksheet.Cells[i, 7] = data.Year06IntGrDu;
                    worksheet.Cells[i, 8] = data.Year06SpecDu;
                    worksheet.Cells[i, 9] = data.Year06DetDom;
                    worksheet.Cells[i, 10] = data.Year06Kpp;
                    worksheet.Cells[i, 11] = data.Year06CKRO;
                    worksheet.Cells[i, 12] = data.Year06Dom;
                    worksheet.Cells[i, 13] = data.Year06NoLearn;
                    worksheet.Cells[i, 14] = data.Year06School;
                    i++;
                }
                worksheet.Cells[i, 1] = "Итого:";
                worksheet.Cells[i, 2] = _report5.ItogoChildAll;
                worksheet.Cells[i, 3] = _report5.ItogoChildYear06All;
                worksheet.Cells[i, 4] = _report5.ItogoYear06Inv;
                worksheet.Cells[i, 5] = _report5.ItogoYear06GrDu;
                worksheet.Cells[i, 6] = _report5.ItogoYear06SpecGrDu;
                worksheet.Cells[i, 7] = _report5.ItogoYear06IntGrDu;
                worksheet.Cells[i, 8] = _report5.ItogoYear06SpecDu;
                worksheet.Cells[i, 9] = _report5.ItogoYear06DetDom;
                worksheet.Cells[i, 10] = _report5.ItogoYear06Kpp;
                worksheet.Cells[i, 11] = _report5.ItogoYear06CKRO;
                worksheet.Cells[i, 12] = _report5.ItogoYear06Dom;
                worksheet.Cells[i, 13] = _report5.ItogoYear06NoLearn;
                worksheet.Cells[i, 14] = _report5.ItogoYear06School;
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 14]].Font.Bold = true;
                // Called before the increment so the borders end at the total row.
                FormatBody();
                i++;
                // Each of columns 4–14 becomes its total divided by the column 3 total, times 100,
                // or 0 when that total is 0; e.g. 50 over 200 gives 25. double.Parse uses the
                // current culture and throws on text it cannot read, which sends control to the
                // catch block.
                for (int j = 4; j <= 14; j++)
                    worksheet.Cells[i, j] = double.Parse(GetCellValue(i - 1, 3)) != 0 ? double.Parse(GetCellValue(i - 1, j)) / double.Parse(GetCellValue(i - 1, 3)) * 100.00 : 0;
                // Colour index 2 is white in Excel's default palette, so the percentages stay on
                // the sheet for the chart but do not show against a white background.
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 14]].Font.ColorIndex = 2;

                DiagramReport dr = new DiagramReport();
                dr.GetXValues();
                dr.GetValues(i, 4, i, 14);
                // With data rows 13–14, the totals are on row 15 and the percentages on row 16,
                // and SetDiagram receives row 14.
                dr.SetDiagram(worksheet, i-2);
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
            // Uses the same border layout as PrintReport2, but across 14 columns, from row 13 to
            // the total row.
            brd = worksheet.Range[worksheet.Cells[13, 1], worksheet.Cells[i, 14]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;

            worksheet.Range[worksheet.Cells[13, 14], worksheet.Cells[i, 14]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.Range[worksheet.Cells[13, 14], worksheet.Cells[i, 14]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;

            brd = worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 14]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
        }

    }
}
