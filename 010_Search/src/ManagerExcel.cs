using System;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace Search.BusinessLayer
{
    /// <summary>
    /// Вывод результата поиска в Excel по шаблону: условия, дата, заголовок и строки
    /// </summary>
    public class ManagerExcel
    {
        private string _path;
        private int _rows;
        private int _cols;
        private object[,] _data;

        public ManagerExcel(string path, int paramCount, int rowCount, int colCount, object[,] data)
        {
            _path = path;
            // Условия, строка даты и заголовок идут перед строками результата; колонка 0 - номер
            _rows = paramCount + rowCount + 2;
            _cols = colCount + 1;
            _data = data;
        }

        public void ExportToExcel()
        {
            Excel.ApplicationClass excel = new Excel.ApplicationClass();
            excel.Visible = true;
            Excel.Workbook wb;
            try
            {
                wb = excel.Workbooks.Add(_path);
            }
            catch (Exception e)
            {
                throw new Exception("Не удалось загрузить шаблон для экспорта " + _path + "\n" + e.Message);
            }

            Excel.Worksheet worksheet = wb.Worksheets[1];
            for (int i = 0; i < _rows; i++)
                for (int j = 0; j < _cols; j++)
                    worksheet.Cells[i + 1, j + 1] = _data[i, j];

            if (Marshal.IsComObject(excel)) Marshal.ReleaseComObject(excel);
        }
    }
}
