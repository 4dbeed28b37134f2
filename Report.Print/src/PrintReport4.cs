/*
 * Fills the first worksheet of an Excel workbook opened through LoadReport with rows of child
 * counts in columns 2–14, starting at row 15. It then adds a chart whose value row and the row
 * passed to SetDiagram are both derived from the row cursor i. Excel is released once, whether
 * filling succeeds or throws.
 */
using System;
using Report.Entities;
using Microsoft.Office.Interop.Excel;

namespace Report.Print
{
    public class PrintReport4 : LoadReport 
    {
        private Report4 _report4;
        private int i;
        public PrintReport4(string path, Report4 report4)
            : base(path)
        {
            _report4 = report4;
        }

        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                worksheet.Cells[7, 7] = _report4.DateK;
                worksheet.Cells[8, 5] = _report4.Sex != "" ? "Пол" : "";
                (worksheet.Cells[8, 5] as Microsoft.Office.Interop.Excel.Range).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                // With no sex filter, the label cell is blank and the value reads "Все дети".
                worksheet.Cells[8, 6] = _report4.Sex != "" ? _report4.Sex : "Все дети";
                i = 15;
                foreach (Report4Data data in _report4.listReport4Data)
                {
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
                // This extra step skips a row. With one data row at 15, i becomes 17, so the chart
                // values come from row 17, columns 4–14, and SetDiagram receives row 16.
                i++;                
                DiagramReport dr = new DiagramReport();
                dr.GetXValues();
                dr.GetValues(i, 4, i, 14);
                dr.SetDiagram(worksheet, i-1);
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
