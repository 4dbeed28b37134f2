/*
 * Writes report 7 into the first worksheet: a date, a sex filter and one row per item from row 15,
 * with columns 2 to 15 filled. No totals row or border formatting is written here. After the loop
 * the counter moves one row further before the chart is built from that position. Excel is
 * released on success and also before rethrowing on failure.
 */
using Microsoft.Office.Interop.Excel;
using Report.Entities;

namespace Report.Print
{
    /// <summary>
    /// Печать отчета вида 7
    /// </summary>
    public class PrintReport7: LoadReport
    {
        private Report7 _report7;

        /// <summary>
        /// Номер строки в файле excel
        /// </summary>
        private int i;

        public PrintReport7(string path, Report7 report7) : base(path)
        {
            _report7 = report7;
        }
                
        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                worksheet.Cells[7, 8] = _report7.DateK;
                // With an empty Sex the label stays blank and the next cell reads «Все дети»;
                // otherwise «Пол» and the Sex value.
                worksheet.Cells[8, 6] = _report7.Sex != "" ? "Пол" : "";
                (worksheet.Cells[8, 6] as Range).HorizontalAlignment = XlHAlign.xlHAlignRight;
                worksheet.Cells[8, 7] = _report7.Sex != "" ? _report7.Sex : "Все дети";
                // With n items, rows 15 to 14 + n are written and the loop leaves i at 15 + n.
                i = 15;
                foreach (Report7Data item in _report7.listReport7Data)
                {
                    worksheet.Cells[i, 2] = item.ChildAll;
                    worksheet.Cells[i, 3] = item.ChildYear6All;
                    worksheet.Cells[i, 4] = item.Year6Inv;
                    worksheet.Cells[i, 5] = item.Year6UsualClass;
                    worksheet.Cells[i, 6] = item.Year6SpecClass;
                    worksheet.Cells[i, 7] = item.Year6IntClass;
                    worksheet.Cells[i, 8] = item.Year6SpecSchool;
                    worksheet.Cells[i, 9] = item.Year6PtuzSsuzVuz;
                    worksheet.Cells[i, 10] = item.Year6Dom;
                    worksheet.Cells[i, 11] = item.Year6DetDom;
                    worksheet.Cells[i, 12] = item.Year6Kpp;
                    worksheet.Cells[i, 13] = item.Year6CKRO;
                    worksheet.Cells[i, 14] = item.Year6NoLearn;
                    worksheet.Cells[i, 15] = item.Year6Ddu;
                    i++;
                }
                // Skips one row, so with two items the chart gets row 18 for columns 4 to 15 and
                // row 17 for SetDiagram, and this method leaves row 17 empty.
                i++;
                DiagramReport diagram = new DiagramReport();
                diagram.GetXValues();
                diagram.GetValues(i, 4, i, 15);
                diagram.SetDiagram(worksheet, i - 1);
            }
            catch
            {
                // Excel is released once and the error goes on to the caller.
                ReleaseExcel(Excel);
                throw;
            }
            ReleaseExcel(Excel);
        }
    }
}
