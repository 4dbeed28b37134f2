using Excel = Microsoft.Office.Interop.Excel;

namespace Search.BusinessLayer
{
    /// <summary>
    /// Вывод результата поиска в Excel по шаблону: условия, дата, заголовок и строки
    /// </summary>
    public class ManagerExcel : Report.Print.LoadReport
    {
        private int _rows;
        private int _cols;
        private object[,] _data;

        public ManagerExcel(string path, int paramCount, int rowCount, int colCount, object[,] data)
            : base(path)
        {
            // Условия, строка даты и заголовок идут перед строками результата; колонка 0 - номер
            _rows = paramCount + rowCount + 2;
            _cols = colCount + 1;
            _data = data;
        }

        public override void SetData()
        {
            worksheet = wb.Worksheets[1] as Excel.Worksheet;
            for (int i = 0; i < _rows; i++)
                for (int j = 0; j < _cols; j++)
                    worksheet.Cells[i + 1, j + 1] = _data[i, j];
            ReleaseExcel(Excel);
        }
    }
}
