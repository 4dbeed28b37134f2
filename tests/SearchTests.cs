using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AT.STO.UI.Win;
using Xunit;

namespace ZalreNix.Tests
{
    /// <summary>
    /// A database with cards, the main window and the search window opened from its menu.
    /// </summary>
    sealed class SearchSession : IDisposable
    {
        public readonly TestDb Db = new TestDb();
        public readonly MessageBoxes Boxes = new MessageBoxes();
        public readonly frmMain Main = new frmMain();
        public Search.MainForm Form;

        public SearchSession()
        {
            // Cards 1 and 5 match every criterion of the first test; each other card misses one.
            Card(1, "Иванов Иван", "15.03.2012", 2, 1, "есть");
            // Card 2 misses by birth date, 3 by name, 4 by diagnosis, 6 by institution type and 7
            // by an empty note.
            Card(2, "Иванова Мария", "20.05.2009", 2, 1, "есть");
            Card(3, "Петров Олег", "01.02.2013", 2, 1, "есть");
            Card(4, "Иванов Пётр", "10.10.2014", 2, 2, "есть");
            Card(5, "Иванов Сергей", "05.06.2011", 2, 1, "есть");
            Card(6, "Иванов Артём", "07.07.2012", 3, 1, "есть");
            Card(7, "Иванов Глеб", "08.08.2012", 2, 1, null);
            // Only card 1 gets a re-examination date, care and district. The "пусто" date check
            // therefore leaves out card 1 alone.
            Db.Exec("UPDATE tbl_KART SET IdCARE = 2, IdRAJON_UVZ = 202, DATE_ReU = '2021-03-01 00:00:00' WHERE NUM = 1");
            // Cards 2 and 3 are the ones the "не пусто" date check in EmptyAndNotEmptyDate expects
            // to drop.
            Db.Exec("UPDATE tbl_KART SET DATE_U = NULL WHERE NUM IN (2, 3)");
            // Open clicks the main window's menu, so the window is shown first.
            Main.Show();
            Open();
        }

        /// <summary>Opens Поиск from the main window's menu.</summary>
        public void Open()
        {
            Ui.Get<MenuStrip>(Main, "mnuMain").Items.Cast<ToolStripItem>().Single(i => i.Text == "Поиск").PerformClick();
            // Pumping messages lets the search window open. Single then throws if none or more
            // than one is open, so any earlier search window must be closed before Open.
            Application.DoEvents();
            Form = Application.OpenForms.OfType<Search.MainForm>().Single();
        }

        void Card(int num, string fio, string born, int tuvz, int dia, string ned)
        {
            Db.AddCard(num, fio, born);
            Db.Exec("UPDATE tbl_KART SET NED = @p1 WHERE NUM = @p0", num, ned);
            Db.Exec("INSERT INTO tbl_TUVZ VALUES (@p0, @p1, @p2)", num, tuvz, tuvz == 2 ? 4 : 1);
            Db.Exec("INSERT INTO tbl_DIA VALUES (@p0, @p1, 1)", num, dia);
        }

        /// <summary>Picks a field in the tree under its group, an operation and a value, and adds the row.</summary>
        public void AddRow(string field, string operation, string value = null)
        {
            // Fields are looked up across all four groups. A field name must occur exactly once
            // among them.
            TreeNode node = Enumerable.Range(1, 4).SelectMany(i => Ui.Get<DropDownNode>(Form, "root" + i).Nodes.Cast<TreeNode>()).Single(n => n.Text == field);
            node.Parent.Expand();
            node.TreeView.SelectedNode = node;
            Pick(Ui.Get<ComboBox>(Form, "cmbOperation"), operation);
            ComboBox cmbValue = Ui.Get<ComboBox>(Form, "cmbValue");
            TextBox txtValue = Ui.Get<TextBox>(Form, "txtValue");
            // A null value enters nothing, for operations such as "пусто". Otherwise the value
            // goes to whichever value box is visible.
            if (value != null && cmbValue.Visible)
                Pick(cmbValue, value);
            else if (value != null)
            {
                TextBoxBase box = txtValue.Visible ? (TextBoxBase)txtValue : Ui.Get<MaskedTextBox>(Form, "dateValue");
                box.Focus();
                box.Text = value;
            }
            Button btnPlus = Ui.Get<Button>(Form, "btnPlus");
            // Moving focus off the value box and pumping messages lets its focus-leave handling
            // run before the row is added.
            btnPlus.Focus();
            Application.DoEvents();
            btnPlus.PerformClick();
        }

        public static void Pick(ComboBox cmb, string text)
        {
            // FindStringExact gives -1 for unknown text, so a misspelt value clears the selection
            // instead of throwing.
            cmb.SelectedIndex = cmb.FindStringExact(text);
        }

        public ListView Criteria
        {
            get { return Ui.Get<ListView>(Form, "listView1"); }
        }

        public string[][] CriteriaTexts()
        {
            return Criteria.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        public void Click(string button)
        {
            Ui.Get<Button>(Form, button).PerformClick();
            Application.DoEvents();
        }

        public void Menu(object form, string item)
        {
            Ui.Get<ToolStripMenuItem>(form, item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Presses OK and returns the result window.</summary>
        public Search.frmResultSearch Ok()
        {
            Click("btnOK");
            // Last takes the most recently opened result window if an earlier one is still open.
            return Application.OpenForms.OfType<Search.frmResultSearch>().Last();
        }

        public static DataGridView Grid(Search.frmResultSearch result)
        {
            return Ui.Get<DataGridView>(result, "grdSearchResult");
        }

        public static string[] Column(Search.frmResultSearch result, string name)
        {
            // Convert.ToString gives an empty string for null and DBNull cells.
            return Grid(result).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        /// <summary>Does act on the next dialog of type T once it shows (while ShowDialog runs).</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread during the modal loop, so act runs
            // while ShowDialog waits. It polls every 50 ms and is disposed before act, so it fires
            // once. If no T ever shows, it keeps ticking.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
                if (dialog == null) return;
                timer.Dispose();
                act(dialog);
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Disposing a form removes it from OpenForms, so the list is copied before the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Boxes.Dispose();
            Db.Dispose();
        }
    }

    public class SearchTests
    {
        [Fact]
        public void SearchFindsCardsByCriteriaFromEachGroup()
        {
            using (SearchSession s = new SearchSession())
            {
                // One criterion from each group, combined. Only cards 1 and 5 pass all five.
                s.AddRow("ФИО ребенка", "=", "Иванов");
                s.AddRow("Тип учреждения", "=", "Специальное учреждение образования");
                s.AddRow("Общий диагноз", "=", "Нарушения слуха");
                s.AddRow("Дата рождения", ">", "01.01.2010");
                s.AddRow("Примечание", "не пусто");
                Assert.Equal(5, s.Criteria.Items.Count);

                Search.frmResultSearch result = s.Ok();
                Assert.Equal(new[] { "1", "5" }, SearchSession.Column(result, "NUM"));
                DataGridViewCellCollection card = SearchSession.Grid(result).Rows[0].Cells;
                Assert.Equal("Иванов Иван", card["FIO"].Value);
                Assert.Equal("15.03.2012", card["DATE_BORN"].Value);
                Assert.Equal("Воспитывается в приемной семье", card["CARE"].Value);
                Assert.Equal("Брестская область", card["OBL_UVZ"].Value);
                Assert.Equal("ГУО \"Брестский районный ЦКРОиР\"", card["NameUVZ"].Value);
                Assert.Equal("Специальное учреждение образования", card["TUVZ"].Value);
                Assert.Equal("Специальная общеобразовательная школа", card["VUVZ"].Value);
                Assert.Equal("Нарушения слуха", card["DIA"].Value);
                Assert.Equal("Глухие", card["SubDIA"].Value);
            }
        }

        [Fact]
        public void InstitutionKindAfterDiagnosisReadsTheInstitutionRow()
        {
            using (SearchSession s = new SearchSession())
            {
                // Only cards 2, 3 and 4 get kind 8. Card 4 misses on diagnosis, so 2 and 3 remain.
                // This shows the kind is read from the institution row even after a diagnosis
                // criterion.
                s.Db.Exec("UPDATE tbl_TUVZ SET idVid = 8 WHERE NUM IN (2, 3, 4)");
                s.AddRow("Тип учреждения", "=", "Специальное учреждение образования");
                s.AddRow("Общий диагноз", "=", "Нарушения слуха");
                s.AddRow("Вид учреждения", "=", "ЦКРОиР");
                Assert.Equal(new[] { "2", "3" }, SearchSession.Column(s.Ok(), "NUM"));
            }
        }

        [Fact]
        public void DoubleClickOnChosenFieldKeepsItsValue()
        {
            using (SearchSession s = new SearchSession())
            {
                TreeNode node = Ui.Get<DropDownNode>(s.Form, "root2").Nodes.Cast<TreeNode>().Single(n => n.Text == "Тип учреждения");
                node.Parent.Expand();
                node.TreeView.SelectedNode = node;
                SearchSession.Pick(Ui.Get<ComboBox>(s.Form, "cmbOperation"), "=");
                SearchSession.Pick(Ui.Get<ComboBox>(s.Form, "cmbValue"), "Специальное учреждение образования");

                // Opens the field list with a click on its box and double-clicks the chosen field.
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // OnClick is protected, so reflection raises it on the combo's inner box to open
                // the field list.
                typeof(Control).GetMethod("OnClick", flags).Invoke(Ui.Get<Control>(s.Form, "derivedTreeCombo").Controls[0], new object[] { EventArgs.Empty });
                Application.DoEvents();
                Rectangle bounds = node.Bounds;
                // OnDoubleClick gets no position of its own, so the cursor is placed at the node's
                // centre first.
                Cursor.Position = node.TreeView.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
                typeof(Control).GetMethod("OnDoubleClick", flags).Invoke(node.TreeView, new object[] { EventArgs.Empty });
                Application.DoEvents();

                s.Click("btnPlus");
                Assert.Equal(new[] { "Тип учреждения", "=", "Специальное учреждение образования" }, s.CriteriaTexts().Single().Skip(1).Take(3));
            }
        }

        [Fact]
        public void EmptyAndNotEmptyDate()
        {
            using (SearchSession s = new SearchSession())
            {
                s.AddRow("Дата переобследования", "пусто");
                Search.frmResultSearch result = s.Ok();
                // Every card but 1 has no re-examination date. The order is the grid's own, not by
                // number.
                Assert.Equal(new[] { "6", "7", "4", "5", "2", "3" }, SearchSession.Column(result, "NUM"));
                s.Menu(result, "mnuExit");
                // Cancel clears the criteria, so the next search uses only the new row.
                s.Click("btnCancel");
                s.AddRow("Дата заключения ЦКРОиР", "не пусто");
                Assert.Equal(new[] { "6", "7", "1", "4", "5" }, SearchSession.Column(s.Ok(), "NUM"));
            }
        }

        [Fact]
        public void OkWithoutCriteriaWarns()
        {
            using (SearchSession s = new SearchSession())
            {
                // No criteria have been added.
                s.Click("btnOK");
                Assert.Equal(new[] { "Введите параметры для поиска!" }, s.Boxes.Texts);
                Assert.Empty(Application.OpenForms.OfType<Search.frmResultSearch>());
            }
        }

        [Fact]
        public void OldDatabaseWithoutFieldListWarns()
        {
            using (SearchSession s = new SearchSession())
            {
                // The search window is closed first so that reopening it reads the changed
                // database.
                s.Menu(s.Form, "mnuExit");
                s.Db.Exec("DROP TABLE search_Info");
                s.Open();
                Assert.Contains("search_Info", s.Boxes.Texts.Single());
                Assert.Contains("Вы используете старую версию базы данных!", s.Boxes.Texts.Single());
                // Without search_Info the fourth group stays empty, while the first still lists
                // its 15 fields.
                Assert.Empty(Ui.Get<DropDownNode>(s.Form, "root4").Nodes);
                Assert.Equal(15, Ui.Get<DropDownNode>(s.Form, "root1").Nodes.Count);
            }
        }

        [Fact]
        public void RemoveRowAndReset()
        {
            using (SearchSession s = new SearchSession())
            {
                s.AddRow("ФИО ребенка", "=", "Иванов");
                s.AddRow("Общий диагноз", "=", "Нарушения зрения");
                s.AddRow("Примечание", "пусто");
                // Selecting a row is enough to remove it. The diagnosis row goes, and only
                // "Иванов" with an empty note remains, which is card 7.
                s.Criteria.Items[1].Selected = true;
                Application.DoEvents();
                Assert.Equal(new[] { "ФИО ребенка", "Примечание" }, s.CriteriaTexts().Select(r => r[1]));
                Search.frmResultSearch result = s.Ok();
                Assert.Equal(new[] { "7" }, SearchSession.Column(result, "NUM"));
                s.Menu(result, "mnuExit");

                s.AddRow("Общий диагноз", "=", "Нарушения зрения");
                s.Click("btnCancel");
                Assert.Empty(s.Criteria.Items);
            }
        }

        [Fact]
        public void ChooseColumns()
        {
            using (SearchSession s = new SearchSession())
            {
                s.AddRow("ФИО ребенка", "=", "Петров");
                Search.frmResultSearch result = s.Ok();
                DataGridView grid = SearchSession.Grid(result);

                // The handler is set before the menu click, because the click does not return
                // until the modal dialog closes.
                SearchSession.OnDialog<Search.frmTools>(d =>
                {
                    CheckedListBox fields = Ui.Get<CheckedListBox>(d, "chkFields");
                    for (int i = 0; i < fields.Items.Count; i++)
                        fields.SetItemChecked(i, (string)fields.Items[i] == "ФИО ребенка" || (string)fields.Items[i] == "Дата рождения");
                    Ui.Get<Button>(d, "btnOK").PerformClick();
                });
                s.Menu(result, "mnuSelectFields");
                s.Menu(result, "mnuView");
                Assert.Equal(new[] { "FIO", "DATE_BORN" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name));

                SearchSession.OnDialog<Search.frmTools>(d => Ui.Get<Button>(d, "btnOK").PerformClick());
                s.Menu(result, "mnuSelectFields");
                s.Menu(result, "mnuView");
                Assert.True(grid.Columns.Cast<DataGridViewColumn>().All(c => c.Visible));
            }
        }

        [Fact]
        public void PickingCardSetsCurrentNumber()
        {
            using (SearchSession s = new SearchSession())
            {
                // Counts CellEnter on the search window. None is expected while results load, one
                // once a cell is entered.
                int raised = 0;
                s.Form.CellEnter += delegate { raised++; };
                s.AddRow("ФИО ребенка", "=", "Иванов");
                Search.frmResultSearch result = s.Ok();
                DataGridView grid = SearchSession.Grid(result);
                Application.DoEvents();
                Assert.Equal(0, raised);

                // Row 2 is card 1, so curNum becomes 1.
                grid.CurrentCell = grid.Rows[2].Cells["FIO"];
                Application.DoEvents();
                Assert.Equal(1, raised);
                Assert.Equal("Иванов Иван", grid.Rows[2].Cells["FIO"].Value);
                Assert.Equal(1, s.Form.curNum);
            }
        }

        [Fact]
        public void PrintWritesCriteriaHeaderAndRows()
        {
            using (SearchSession s = new SearchSession())
            {
                s.AddRow("ФИО ребенка", "=", "Иванов");
                s.AddRow("Тип учреждения", "=", "Специальное учреждение образования");
                Search.frmResultSearch result = s.Ok();
                string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "search.txt");
                // The file is deleted first, so only this print's output is read.
                File.Delete(text);
                s.Menu(result, "mnuPrint");

                string[] lines = File.ReadAllLines(text);
                Assert.Equal("ФИО ребенка = Иванов", lines[0]);
                Assert.Equal("Тип учреждения = Специальное учреждение образования", lines[1]);
                // Compared against today's short date in the current culture.
                Assert.Equal("по состоянию на " + DateTime.Now.ToShortDateString(), lines[2]);
                Assert.StartsWith("№\tНомер карточки\tФИО ребенка\tДата рождения\tПол ребенка\t", lines[3]);
                Assert.EndsWith("\tПримечание\tОшибка", lines[3]);
                // Each data row holds its ordinal, card number and name, sorted by name.
                Assert.Equal(new[] { "1\t7\tИванов Глеб", "2\t1\tИванов Иван", "3\t4\tИванов Пётр", "4\t5\tИванов Сергей", "5\t2\tИванова Мария" },
                    lines.Skip(4).Select(l => string.Join("\t", l.Split('\t').Take(3))));
                // lines[6] is the third data row, card 4, the only card with diagnosis 2.
                Assert.Contains("\tНарушения зрения\tСлепые\t", lines[6]);
            }
        }

        [Fact]
        public void SavedQueryComesBackAndFindsTheSameCards()
        {
            using (SearchSession s = new SearchSession())
            {
                s.AddRow("ФИО ребенка", "=", "Иванов");
                s.AddRow("Дата рождения", ">", "01.01.2010");
                s.AddRow("Тип учреждения", "=", "Специальное учреждение образования");
                // Saved before the query is stored, for comparison with what the reloaded query
                // restores.
                string[][] criteria = s.CriteriaTexts();
                SearchSession.OnDialog<Search.frmSaveQuery>(d =>
                {
                    Ui.Get<TextBox>(d, "txtName").Text = "Ивановы после 2010";
                    Ui.Get<Button>(d, "btnOK").PerformClick();
                });
                s.Menu(s.Form, "mnuSaveQuery");
                Search.frmResultSearch result = s.Ok();
                string[] cards = SearchSession.Column(result, "NUM");
                Assert.Equal(new[] { "7", "1", "4", "5" }, cards);
                s.Menu(result, "mnuExit");
                // Both windows are closed, so Open finds a single search window and the query is
                // loaded afresh.
                s.Menu(s.Form, "mnuExit");

                s.Open();
                SearchSession.OnDialog<Search.frmSelectQuery>(d =>
                {
                    SearchSession.Pick(Ui.Get<ComboBox>(d, "cmbQuery"), "Ивановы после 2010");
                    Ui.Get<Button>(d, "btnOK").PerformClick();
                });
                s.Menu(s.Form, "mnuSelectQuery");
                Assert.Equal(criteria, s.CriteriaTexts());
                Assert.Equal(cards, SearchSession.Column(s.Ok(), "NUM"));
            }
        }

        [Fact]
        public void DeletedQueryIsNoLongerOffered()
        {
            using (SearchSession s = new SearchSession())
            {
                // Two queries are inserted directly. Deleting "Первый" must leave only "Второй" on
                // offer.
                s.Db.Exec("INSERT INTO search_Query (Name) VALUES ('Первый'), ('Второй')");
                SearchSession.OnDialog<Search.frmSelectQuery>(d =>
                {
                    SearchSession.Pick(Ui.Get<ComboBox>(d, "cmbQuery"), "Первый");
                    Ui.Get<Button>(d, "btnOK").PerformClick();
                });
                s.Menu(s.Form, "mnuDeleteQuery");
                Assert.Equal(new[] { "Запрос удален." }, s.Boxes.Texts);

                string[] offered = null;
                SearchSession.OnDialog<Search.frmSelectQuery>(d =>
                {
                    ComboBox cmbQuery = Ui.Get<ComboBox>(d, "cmbQuery");
                    offered = cmbQuery.Items.Cast<object>().Select(i => cmbQuery.GetItemText(i)).ToArray();
                    Ui.Get<Button>(d, "btnCancel").PerformClick();
                });
                s.Menu(s.Form, "mnuSelectQuery");
                Assert.Equal(new[] { "Второй" }, offered);
            }
        }
    }
}
