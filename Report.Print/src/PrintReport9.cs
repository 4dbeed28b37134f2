/*
 * Writes a Report9 object into the first worksheet: date, care form and region headers, the
 * overall child count in row 8, then one row per parent starting at row 8. Each parent's items are
 * placed by their Num. A chart is then built from fixed ranges and placed using the row after the
 * last parent.
 */
using Report.Entities;

namespace Report.Print
{
    public class PrintReport9:LoadReport
    {
        private Report9 _report9;
        public PrintReport9(string path, Report9 report9):base(path) 
        {
            _report9 = report9;
        }
        /// <summary>
        /// An exception goes on to the caller; the application is released on both paths.
        /// </summary>
        public override void SetData()
        {
            try 
            {
                worksheet = wb.Worksheets[1] as Microsoft.Office.Interop.Excel.Worksheet;
                worksheet.Cells[3, 7] = _report9.DateS;
                // When no care form is given, the all-forms text is shown instead.
                worksheet.Cells[4, 5] = _report9.Care != "" ? _report9.Care : "Все формы опеки";
                worksheet.Cells[5, 5] = _report9.OblUvz + (_report9.RnUvz != "" ? " ( " + _report9.RnUvz + " ) " : "");
                worksheet.Cells[8, 1] = _report9.ChildAll.ToString();
                int i = 8;
                foreach (Report9Parent parent in _report9.listReport9Parent)
                {
                    foreach (Report9Data data in parent.listReport9Data)
                    {
                        // The column is the item's Num plus two, so Num 2 lands in column 4. Items
                        // of one parent share a row, and a repeated Num overwrites the earlier
                        // value.
                        worksheet.Cells[i, 2 + data.Num] = data.CountStatus;
                    }
                    i++;
                }
                DiagramReport diag9 = new DiagramReport();
                // X values come from row 7 and values from row 12, columns 4 to 11, whatever the
                // number of parents. Only the chart's placement uses i.
                diag9.GetXValues(7,4,7,11);
                diag9.GetValues(12, 4, 12, 11);
                diag9.SetDiagram(worksheet, i);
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
