/*
 * Writes report 6 into the first worksheet: date, a sex filter and region in the header, item rows
 * from row 15, a bold totals row, then borders and a chart. SetData moves the shared counter i to
 * the totals row, and both FormatBody and the chart calls take their positions from it. On failure
 * Excel is released and the exception is rethrown. On success Excel is released only after the
 * chart is built.
 */
using Microsoft.Office.Interop.Excel;
using Report.Entities;

namespace Report.Print
{
    /// <summary>
    /// Печать отчета вида 6
    /// </summary>
    public class PrintReport6: LoadReport
    {
        /// <summary>
        /// Report supplying header fields, the item list and totals; only the constructor sets it.
        /// </summary>
        private Report6 _report6;

        /// <summary>
        /// Номер строки в файле excel
        /// </summary>
        private int i;

        public PrintReport6(string path, Report6 report6) : base(path)
        {
            _report6 = report6;
        }

        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                worksheet.Cells[5, 4] = _report6.DateK;
                // With an empty Sex the label cell stays blank and the value cell reads «Все
                // дети»; otherwise the label is «Пол» and the value is Sex itself.
                worksheet.Cells[6, 3] = _report6.Sex != "" ? "Пол" : "";
                (worksheet.Cells[6, 3] as Range).HorizontalAlignment = XlHAlign.xlHAlignRight;
                worksheet.Cells[6, 4] = _report6.Sex != "" ? _report6.Sex : "Все дети";
                worksheet.Cells[7, 3] = _report6.OblUvz + (_report6.RnUvz != "" ? " ( " + _report6.RnUvz + " ) " : "");
                // Data starts on row 15, so n items occupy rows 15 to 14 + n and i ends on 15 + n,
                // where the totals are written.
                i = 15;
                foreach (Report6Data item in _report6.listReport6Data)
                {
                    worksheet.Cells[i, 1] = item.RegionUvz;
                    worksheet.Cells[i, 2] = item.ChildAll;
                    worksheet.Cells[i, 3] = item.LearnAll;
                    worksheet.Cells[i, 4] = item.BeginHelpCKRO;
                    worksheet.Cells[i, 5] = item.DoshkCKRO;
                    worksheet.Cells[i, 6] = item.DoshkHome;
                    worksheet.Cells[i, 7] = item.SpecCKRO;
                    worksheet.Cells[i, 8] = item.SpecHome;
                    worksheet.Cells[i, 9] = item.CorrectCKRO;
                    worksheet.Cells[i, 10] = item.IndividCKRO;
                    worksheet.Cells[i, 11] = item.ConsultCKRO;
                    i++;
                }

                worksheet.Cells[i, 1] = "Итого:";
                worksheet.Cells[i, 2] = _report6.ItogoChildAll;
                worksheet.Cells[i, 3] = _report6.ItogoLearnAll;
                worksheet.Cells[i, 4] = _report6.ItogoBeginHelpCKRO;
                worksheet.Cells[i, 5] = _report6.ItogoDoshkCKRO;
                worksheet.Cells[i, 6] = _report6.ItogoDoshkHome;
                worksheet.Cells[i, 7] = _report6.ItogoSpecCKRO;
                worksheet.Cells[i, 8] = _report6.ItogoSpecHome;
                worksheet.Cells[i, 9] = _report6.ItogoCorrectCKRO;
                worksheet.Cells[i, 10] = _report6.ItogoIndividCKRO;
                worksheet.Cells[i, 11] = _report6.ItogoConsultCKRO;

                worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 11]).Font.Bold = true;
                // Runs after the totals row is written, since the borders end at row i.
                FormatBody();

                // Создание диаграммы
                DiagramReport diagram = new DiagramReport();
                diagram.GetXValues();
                // Passes the totals row's cells (i, 4) and (i, 10), then row i - 1 to SetDiagram;
                // with two items these are row 17 and row 16.
                diagram.GetValues(i, 4, i, 10);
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

        public virtual void FormatBody()
        {
            // Thin grid over rows 15 to i and columns 1 to 11 comes first, then a medium right
            // edge on column 11 and medium edges on the totals row are drawn over it.
            brd = worksheet.get_Range(worksheet.Cells[15, 1], worksheet.Cells[i, 11]).Borders;
            brd.LineStyle = XlLineStyle.xlContinuous;
            brd.Weight = XlBorderWeight.xlThin;

            worksheet.get_Range(worksheet.Cells[15, 11], worksheet.Cells[i, 11]).Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
            worksheet.get_Range(worksheet.Cells[15, 11], worksheet.Cells[i, 11]).Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;

            brd = worksheet.get_Range(worksheet.Cells[i, 1], worksheet.Cells[i, 11]).Borders;
            brd.LineStyle = XlLineStyle.xlContinuous;
            brd.Weight = XlBorderWeight.xlMedium;
        }
    }
}
