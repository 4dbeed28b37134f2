/*
 * Fills the first worksheet of an Excel workbook opened through LoadReport with a data-check
 * listing. It writes a title in A1, one bordered eight-column row per KartError starting at row 3,
 * and then a merged legend of error-code lines below. SetData writes the rows and advances the
 * shared row cursor i, and FormatBody reads that cursor to size the bordered block. Excel is
 * released once, whether filling succeeds or throws.
 */
using System;
using System.Collections.Generic;
using Report.Entities;
using Microsoft.Office.Interop.Excel;

namespace Report.Print
{
    public class PrintError : LoadReport
    {
        private List<KartError> listKartError;
        /// <summary>
        /// Row cursor shared with FormatBody; after the record loop it points one past the last
        /// record row.
        /// </summary>
        private int i;
        private string title;
        private string[] error;
        public PrintError(string path, List<KartError> _listKartError, string _title, string[] _error)
            : base(path)
        {
            listKartError = _listKartError;
            title = _title;
            error = _error;
        }

        public override void SetData()
        {
            try
            {
                worksheet = wb.Worksheets[1] as Worksheet;
                i = 3;
                worksheet.Cells[1, 1] = "Контроль данных. " + title;
                foreach (KartError kartError in listKartError)
                {
                    worksheet.Cells[i, 1] = kartError.ID;
                    worksheet.Cells[i, 2] = kartError.FIO;
                    worksheet.Cells[i, 3] = kartError.DATE_BORN;
                    worksheet.Cells[i, 4] = kartError.SEX;
                    worksheet.Cells[i, 5] = kartError.OBL_UVZ;
                    worksheet.Cells[i, 6] = kartError.RAJON_UVZ;
                    worksheet.Cells[i, 7] = kartError.NameUVZ;
                    worksheet.Cells[i, 8] = kartError.OSH;
                    i++;
                }
                // FormatBody must run before the next increment, since it borders rows 3 to i-1.
                // For example, with two records rows 3 and 4 are filled and i is 5. The block is
                // then rows 3–4, the legend header goes to row 6 and the first error line to row
                // 7.
                FormatBody();
                i++;
                worksheet.Cells[i, 1] = "Коды ошибок заполнения:";
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 8]].MergeCells = true;
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 8]].Font.Bold = true;
                worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 8]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                i++;
                for (int j = 0; j < error.Length; j++)
                {
                    worksheet.Cells[i + j, 1] = error[j];
                    // Lines beginning with "Закладка" are bolded, and every legend line is merged
                    // across columns 1–8 and wrapped.
                    if (error[j].StartsWith("Закладка"))
                        worksheet.Range[worksheet.Cells[i + j, 1], worksheet.Cells[i + j, 8]].Font.Bold = true;
                    worksheet.Range[worksheet.Cells[i + j, 1], worksheet.Cells[i + j, 8]].MergeCells = true;
                    worksheet.Range[worksheet.Cells[i + j, 1], worksheet.Cells[i + j, 8]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    worksheet.Range[worksheet.Cells[i + j, 1], worksheet.Cells[i + j, 8]].WrapText = true;
                    // Lines with these seven code prefixes get a fixed row height of 25, while the
                    // others keep the sheet's height.
                    if (error[j].StartsWith("1.1") || error[j].StartsWith("2.1") || error[j].StartsWith("2.2") || error[j].StartsWith("2.3") ||
                        error[j].StartsWith("2.4") || error[j].StartsWith("4.1") || error[j].StartsWith("4.2"))
                        (worksheet.Cells[i + j, 1] as Microsoft.Office.Interop.Excel.Range).RowHeight = 25;
                }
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
            brd = worksheet.Range[worksheet.Cells[3, 1], worksheet.Cells[i - 1, 8]].Borders;
            brd.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            brd.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            worksheet.Range[worksheet.Cells[3, 1], worksheet.Cells[i - 1, 8]].Font.Size = 8;
        }
    }

}
