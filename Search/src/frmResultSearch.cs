/*
 * Shows search results in a grid and lets the user choose columns, fit rows and export to Excel.
 * On load, the query text from the ISearch goes to Manager.Instance.SearchResult together with the
 * shared PrgBar, and the returned list is bound to the grid. _ColumnHeaderText and _ColumnName
 * hold the chosen columns and are shared by every step: mnuSelectFields_Click fills them around
 * the frmTools dialog, mnuView_Click hides the columns not listed, and
 * mnuPrint_Click/ExportToExcel turn the listed columns into a cell array for ManagerExcel. The
 * frmShowOff, frmShowOn and CellEnter events let the owner react to loading, closing and picking a
 * row; curNum is set before CellEnter is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using Search.Entities;
using Search.BusinessLayer;

namespace Search
{
    /// <summary>
    /// Окно отображения результата поиска
    /// </summary>
    /// 
    public partial class frmResultSearch : Form, ITable
    {

        /// <summary>
        /// Для хранения названия полей выводимых на печать
        /// </summary>
        /// 
        ArrayList _ColumnName;

        /// <summary>
        /// Для хранения заголовков выводимых на печать
        /// </summary>
        /// 
        ArrayList _ColumnHeaderText;

        /// <summary>
        /// Для формирования результата поиска в приведенном виде
        /// </summary>
        /// 
        ISearch _search;

        /// <summary>
        /// Для хранения результатов поиска
        /// </summary>
        /// 
        List<DataSearch> lds;

        /// <summary>
        /// Для хранения количества найденных записей
        /// </summary>
        /// 
        string searchCount = "";


        /// <summary>
        /// Событие - отображение всех скрытых окон перед закрытием формы
        /// </summary>
        /// 
        public event EventHandler frmShowOn;


        /// <summary>
        /// Событие о скрытии всех окон после открытия формы 
        /// </summary>
        /// 
        public event EventHandler frmShowOff;


        /// <summary>
        /// Событие - поиск карточки с конкретным ФИО в главном окне
        /// </summary>
        /// 
        public event EventHandler CellEnter;


        /// <summary>
        /// Дополнительное окно
        /// </summary>
        /// 
        frmTools _frmTools = null;


        /// <summary>
        /// Для хранения номера текущей записи
        /// </summary>
        /// 
        public int curNum = 0;


        /// <summary>
        /// Прогресс бар
        /// </summary>
        /// 
        PrgBar _prgBar;

        /// <summary>
        /// Конструктор(1)
        /// </summary>
        /// 
        public frmResultSearch()
        {
            
        }

        /// <summary>
        /// Конструктор(2)
        /// </summary>
        /// 
        /// <param name="search">
        /// Класс для работы с запросом
        /// </param>
        /// <param name="prgBar">
        /// Прогресс бар
        /// </param>
        /// 
        public frmResultSearch(ISearch search, PrgBar prgBar)
        {
            _search = search;
            _prgBar = prgBar;
            // Must come before any control access below, because pnlBar and the grid only exist
            // once InitializeComponent has run.
            InitializeComponent();
            _ColumnName = new ArrayList();
            _ColumnHeaderText = new ArrayList();
            pnlBar.Visible = false;
        }

        /// <summary>
        /// При загрузке формы данные запроса отображаются в таблице
        /// </summary>
        /// 
        private void frmResultSearch_Load(object sender, EventArgs e)
        {
            grdSearchResult.AutoGenerateColumns = false;
            this.Cursor = Cursors.WaitCursor;
            Cursor.Position = new Point(this.Left + this.Width / 2, this.Top + this.Height / 2);
            // The query runs synchronously on the UI thread, so the wait cursor stays until the
            // full list has been returned.
            lds = Manager.Instance.SearchResult(_search.SqlQuery, _prgBar);
            grdSearchResult.DataSource = new CustomBindingList<DataSearch>(lds);
            searchCount = lds.Count.ToString();
            // Appends the count and a space to the designer caption, so a second call would append
            // again rather than replace.
            lblCount.Text += searchCount + " ";
            this.Cursor = Cursors.Default;
            WindowState = FormWindowState.Maximized;
            // Centres the progress panel: 167 is about half its width of 335, and 71 is its
            // height. With a client area of 1280x900 it lands at (473, 379).
            pnlBar.Location = new Point(this.ClientSize.Width / 2 - 167, this.ClientSize.Height / 2 - 71);
            // Raised only after the data is bound and the form is maximised; subscribers get a
            // fresh object as sender, not this form.
            if (frmShowOff != null)
                frmShowOff(new object(), new EventArgs());
            grdSearchResult.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Для хранения заголовков выводимых в таблице
        /// </summary>
        /// 
        public ArrayList ColumnHeaderText
        {
            get
            {
                return _ColumnHeaderText;
            }
            set
            {
                _ColumnHeaderText = value;
            }
        }

        private void mnuTools_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Обновления данных 
        /// </summary>
        /// 
        private void mnuView_Click(object sender, EventArgs e)
        {
            grdSearchResult.AutoGenerateColumns = false;
            // An empty header list means no selection was made, so every column keeps its current
            // visibility.
            if (_ColumnHeaderText.Count != 0)
            {
                grdSearchResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                prgBarRun();
                // A column ends up visible exactly when its header text is in the list. Each
                // non-matching header sets it hidden until a match sets it visible and breaks out.
                foreach (DataGridViewColumn col in grdSearchResult.Columns)
                {
                    foreach (string columnHeader in _ColumnHeaderText)
                    {
                        if (col.HeaderText == columnHeader)
                        {
                            col.Visible = true;
                            break;
                        }
                        else
                            col.Visible = false;
                    }
                    // One step per grid column, matching the Maximum of Columns.Count set in
                    // prgBarRun.
                    ProgressBarOn();
                }
                pnlBar.Visible = false;
            }
            grdSearchResult.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Печать результата запроса
        /// </summary>
        /// 
        private void mnuPrint_Click(object sender, EventArgs e)
        {
            // With no results, nothing is exported and the cursor is not changed.
            if (lds.Count != 0)
            {
                this.Cursor = Cursors.WaitCursor;
                Cursor.Position = new Point(this.Left + this.Width / 2, this.Top + this.Height / 2);
                // If no fields were chosen, every grid column is exported in grid order, hidden
                // ones included.
                if (_ColumnHeaderText.Count == 0)
                {
                    foreach (DataGridViewColumn col in grdSearchResult.Columns)
                    {
                        _ColumnName.Add(col.Name);
                        _ColumnHeaderText.Add(col.HeaderText);
                    }
                }
                // The column count comes from _ColumnName, so it is the names list, not the
                // headers list, that fixes the exported width.
                ExportToExcel(grdSearchResult.Rows.Count, _ColumnName.Count);
            }
        }


        /// <summary>
        /// Закрытие формы поиска
        /// </summary>
        /// 
        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }


        #region Методы для работы с Excel

        /// <summary>
        /// Вывод результата в Excel
        /// </summary>
        /// 
        /// <param name="rowCount">
        /// Количество строк в таблице
        /// </param>
        /// <param name="colCount">
        /// Количество колонок в таблице
        /// </param>
        /// 
        private void ExportToExcel(int rowCount, int colCount)
        {
            int paramCount = _search.Parameter.Count;
            // Layout: one row per search condition, then a date row, then a header row, then one
            // row per grid row; column 0 holds text or the row number. With 2 conditions, 3 rows
            // and 4 columns the array is 7x5: rows 0-1 conditions, row 2 date, row 3 headers, rows
            // 4-6 data numbered 1-3.
            object[,] objval = new object[rowCount + paramCount + 2, colCount + 1];

            int i;
            if (paramCount != 0)
            {
                i = 0;
                foreach (sqlItems sq in _search.Parameter)
                {
                    objval[i, 0] = sq.FieldText
                                 + " " + sq.OperationText
                                 + " " + sq.ValueText;
                    i++;
                }
            }

            objval[paramCount, 0] = "по состоянию на " + DateTime.Now.ToShortDateString();

            objval[paramCount + 1, 0] = "№";
            for (int colItem = 1; colItem < colCount + 1; colItem++)
                objval[paramCount + 1, colItem] = _ColumnHeaderText[colItem - 1];

            int cnt = 0;
            i = paramCount + 2;
            for (; i < rowCount + paramCount + 2; i++)
            {
                cnt++;
                for (int colItem = 1; colItem < colCount + 1; colItem++)
                {
                    string name = _ColumnName[colItem - 1].ToString();
                    // Columns are found by Name, so the export follows the order of _ColumnName
                    // rather than the grid's display order.
                    int index = grdSearchResult.Columns[name].Index;
                    // cnt runs from 1, so cnt - 1 is the grid row index matching array row i.
                    objval[i, colItem] = grdSearchResult.Rows[cnt - 1].Cells[index].Value;
                }
                objval[i, 0] = cnt;
            }

            // The wait cursor set in mnuPrint_Click is reset here, before Excel is started.
            this.Cursor = Cursors.Default;

            // The Excel template is expected in the application's base directory.
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "search.xlt");
            // Класс для работы с Excel
            ManagerExcel man = new ManagerExcel(path, paramCount, rowCount, colCount, objval);
            man.ExportToExcel();
        }


        private void ColumnFit()
        {

        }

        #endregion

        #region Методы для ProgressBar

        /// <summary>
        /// Отображение ProgressBar
        /// </summary>
        /// 
        private void prgBarRun()
        {
            pnlBar.Visible = true;
            // Minimum and Value start at 1, so a grid with one column shows a full bar at once.
            prgBar.Minimum = 1;
            prgBar.Maximum = grdSearchResult.Columns.Count;
            prgBar.Value = 1;
            prgBar.Step = 1;
            // Lets the panel paint before the caller's loop blocks the message queue.
            Application.DoEvents();
        }


        /// <summary>
        /// Пошаговое выполнение (строки таблицы)
        /// </summary>
        /// 
        private void ProgressBarOn()
        {
            // Pumps messages on each step so the bar repaints during the long loops in
            // mnuView_Click and mnuFormatCells_Click.
            Application.DoEvents();
            prgBar.PerformStep();
        }

        #endregion


        /// <summary>
        /// Размещение label 
        /// </summary>
        /// 
        private void frmResultSearch_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the count label near the right edge, allowing 6 pixels per digit of the count.
            // With "1234" and a width of 1000, x is 1000 - 194 = 806.
            lblCount.Location = new Point(Size.Width - (searchCount.Length * 6 + 170), 5);
        }

        private void grdSearchResult_Sorted(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Отображение всех скрытых окон перед закрытием формы
        /// </summary>
        /// 
        private void frmResultSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hides this form before raising frmShowOn, so the shown windows do not appear behind
            // it.
            this.Visible = false;
            if (frmShowOn != null)
                frmShowOn(new object(), new EventArgs());
        }


        /// <summary>
        /// Выбор полей для отображения
        /// </summary>
        /// 
        private void mnuSelectFields_Click(object sender, EventArgs e)
        {
            // Both lists are replaced, dropping any earlier selection; the headers list starts
            // with every column for the dialog to work on.
            _ColumnName = new ArrayList();
            _ColumnHeaderText = new ArrayList();
            foreach (DataGridViewColumn col in grdSearchResult.Columns)
            {
                _ColumnHeaderText.Add(col.HeaderText);
            }
            // The dialog receives this form through ITable and runs modally, so the code below
            // sees the headers as they are after it closes.
            _frmTools = new frmTools(this);
            _frmTools.ShowDialog();
            if (_frmTools != null)
                _frmTools = null;
            // Rebuilds _ColumnName in grid column order from the headers still listed, so names
            // and headers stay paired for ExportToExcel.
            if (_ColumnHeaderText.Count != 0)
                foreach (DataGridViewColumn col in grdSearchResult.Columns)
                {
                    foreach (string h in _ColumnHeaderText)
                        if (col.HeaderText == h)
                        {
                            _ColumnName.Add(col.Name);
                            break;
                        }
                }
        }


        /// <summary>
        /// Автоподгонка ширина столбцов и высота строк до содержимого
        /// </summary>
        /// 
        private void mnuFormatCells_Click(object sender, EventArgs e)
        {
            prgBarRun();
            // Overrides the column-based Maximum set by prgBarRun, because this loop steps once
            // per row.
            prgBar.Maximum = _prgBar.ProgressBarMax;
            grdSearchResult.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grdSearchResult.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            grdSearchResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            int i = 0;
            foreach (DataGridViewRow dr in grdSearchResult.Rows)
            {
                // Measures each row's preferred height over all cells with wrapping on; the loop
                // counter i supplies the row index.
                dr.Height = dr.GetPreferredHeight(i, DataGridViewAutoSizeRowMode.AllCells, false);
                i++;
                ProgressBarOn();
            }
            pnlBar.Visible = false;
        }

        /// <summary>
        /// Показать карточу с конкретным ФИО
        /// </summary>
        /// 
        private void grdSearchResult_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // BeginInvoke runs the handler after the current grid event finishes, so changing the
            // selection and window state does not happen inside CellEnter processing.
            BeginInvoke(new MethodInvoker(delegate()
          {

              // Only cells of the FIO column in data rows react; header or other columns are
              // ignored.
              if (e.RowIndex >= 0 && e.ColumnIndex == grdSearchResult.Columns["FIO"].Index)
              {
                  // The card number in the same row's NUM cell is stored in curNum before
                  // CellEnter is raised, so subscribers can read it from this form.
                  curNum = (int)(grdSearchResult.Rows[e.RowIndex].Cells["NUM"].Value);
                  WindowState = FormWindowState.Minimized;

                  if (CellEnter != null)
                      CellEnter(new object(), new EventArgs());

                  // Reselects the whole row after the owner handles the event, so the chosen
                  // record stays highlighted.
                  grdSearchResult.ClearSelection();
                  grdSearchResult.Rows[e.RowIndex].Selected = true;
              }
          }));
        }
    }
}
