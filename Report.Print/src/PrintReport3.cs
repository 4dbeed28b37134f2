/*
 * Fills the first worksheet of an Excel workbook opened through LoadReport with counts of disabled
 * children by age group, starting at row 15 in columns 2–9. It then builds a chart from the row
 * below the data, and Excel is released once either way. This report writes no region header,
 * total row or borders.
 */
using System;
using Report.Entities;
using Microsoft.Office.Interop.Excel;

namespace Report.Print
{
    public class PrintReport3 : LoadReport
    {
        private Report3 _report3;
        private int i;
        public PrintReport3(string path, Report3 report3)
            : base(path)
        {
            _report3 = report3;
        }

        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                worksheet.Cells[7, 5] = _report3.DateK;
                worksheet.Cells[8, 3] = _report3.Sex != "" ? "Пол" : "";
                (worksheet.Cells[8, 3] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                // An empty Sex leaves the label blank and shows "Все дети-инвалиды" as the value.
                worksheet.Cells[8, 4] = _report3.Sex != "" ? _report3.Sex : "Все дети-инвалиды";
                i = 15;
                foreach (Report3Data data in _report3.listReport3Data)
                {
                    worksheet.Cells[i, 2] = data.ChildInvAll;
                    worksheet.Cells[i, 3] = data.Year02;
                    worksheet.Cells[i, 4] = data.Year3;
                    worksheet.Cells[i, 5] = data.Year45;
                    worksheet.Cells[i, 6] = data.Year6;
                    worksheet.Cells[i, 7] = data.Year78;
                    worksheet.Cells[i, 8] = data.Year917;
                    worksheet.Cells[i, 9] = data.Year18;
                    i++;
                }
                DiagramReport dr = new DiagramReport();
                dr.GetXValues();
                // Here i is one past the last data row, e.g. 16 for a single row at 15; this code
                // writes nothing to that row.
                dr.GetValues(i, 3, i, 9);
                dr.SetDiagram(worksheet, i);
            }
            catch
            {
                ReleaseExcel(Excel);
                throw;
            }
            ReleaseExcel(Excel);
        }
    }
}
