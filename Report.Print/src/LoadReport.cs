/*
 * Opens an Excel template as a new visible workbook through COM, then calls the overridable
 * SetData hook so subclasses can fill it. ExportToExcel must run first because it creates the
 * application and workbook, and GetCellValue also needs worksheet, which this class never assigns.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace Report.Print
{
    public class LoadReport
    {
        public string _path;
        public Excel.ApplicationClass Excel;
        public Excel.Workbook wb;
        public Excel.Worksheet worksheet;
        public Excel.Borders brd;

        public LoadReport(string path)
        {
            this._path = path;
            
        }

        public virtual void ExportToExcel()
        {
            //Создаем объект Excel.Application
            Excel = new ApplicationClass();
            XlReferenceStyle referenceStyle = Excel.ReferenceStyle;
            //Отображаем Excel
            Excel.Visible = true;
            //Добавляем рабочую книгу.
            wb = null;

            try
            {
                // Adding a workbook from a path makes a new workbook based on that file, leaving
                // the template unchanged.
                wb = Excel.Workbooks.Add(_path);
                Excel.ShowStartupDialog = true;
            }
            catch(Exception e)
            {
                // The COM application is released before rethrowing, and the error message carries
                // the template path.
                ReleaseExcel(Excel);
                throw new Exception("Не удалось загрузить шаблон для экспорта " + _path + "\n" + e.Message);
            }


            SetData();
        }

        public void ReleaseExcel(object excel)
        {
            if (Marshal.IsComObject(excel)) Marshal.ReleaseComObject(excel);
            // Passing true forces a full collection, so released COM wrappers are cleaned up
            // promptly.
            GC.GetTotalMemory(true);
        }

        public string GetCellValue(int row,int col)
        {
            string result = "";
            Excel.Range range = worksheet.Cells[row, col] as Excel.Range;

            if (range.Text != null && range.Value2 != null)
                result = range.Value2.ToString();

            return result;
        }

        /// <summary>
        /// Empty hook run after the workbook opens; overriding classes supply the content.
        /// </summary>
        public virtual void SetData()
        {
            
        }
    }
}
