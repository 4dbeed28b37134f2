using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalreNix.Core;
using ZalreNix.Entities;

namespace ZalreNix.Tests
{
    public class CardTests
    {
        static Manager Db
        {
            get { return Manager.Instance; }
        }

        /// <summary>
        /// Dates are given as the form's dd.MM.yyyy text. "  .  ." is the empty date mask and is
        /// stored as NULL, as the first test checks.
        /// </summary>
        static tbl_KART Card(string fio)
        {
            return new tbl_KART
            {
                FIO = fio, DATE_BORN = "15.06.2015", SEX = "М", IdOBL_BORN = 1, IdRAJON_BORN = 202, NP_BORN = "Брест",
                IdLOCALITY = 1, PHONE_BORN = "", FioM = "", FioF = "", IdCARE = 1, IdFAMILY_TYP = 1, IdOBL_UVZ = 1,
                IdRAJON_UVZ = 202, NUVZ = 1, NP_UVZ = "Брест", IdINV = 1, DATE_U = "10.01.2020", DATE_ReU = "  .  .",
                DATE_INB = "10.01.2020", NED = "", DATE_RED = "01.02.2020", OSH = "", Life = "",
                FAMILY = new ArrayList { new cmbItems("2", "Малообеспеченная") }, MOTHER = new ArrayList { new cmbItems("1", "Рабочий") },
                FATHER = new ArrayList(), Tuvz = new ArrayList { new chkItems(2, 8) }, Dia = new ArrayList { new chkItems(4, 1), new chkItems(3, 0) }
            };
        }

        /// <summary>
        /// sql must select NUM and a column named r, and must end where a WHERE can follow.
        /// group_concat over no rows gives NULL, so null means the card has no such rows. Sorting
        /// on r makes the result independent of the order the items were given in.
        /// </summary>
        static string Rows(TestDb db, string sql, int num)
        {
            return db.Scalar("SELECT group_concat(r, ',') FROM (" + sql + " WHERE NUM=@p0 ORDER BY r)", num) as string;
        }

        static string Tree(TreeView tree)
        {
            // This goes one level deep. For example, "2(4,8);3()" is two top nodes, the first with
            // children 4 and 8.
            return string.Join(";", tree.Nodes.Cast<TreeNode>().Select(n => n.Name + "(" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(s => s.Name)) + ")"));
        }

        static string Names(ComboBox box)
        {
            return string.Join(",", box.Items.Cast<cmbItems>().Select(i => i.Name));
        }

        [Fact]
        public void AddCardStoresItWithTheNextNumberAndRefusesItsDuplicate()
        {
            using (TestDb db = new TestDb())
            {
                // Card 4 already exists, so the new card must get NUM 5.
                db.AddCard(4, "Петров Петр", "01.02.2012");
                Assert.Equal("Новая карточка добавлена в банк данных!", Db.InsertKART(Card("ИВАНОВ ИВАН")));
                Assert.Equal("ИВАНОВ ИВАН|2015-06-15 00:00:00|", db.Scalar("SELECT FIO || '|' || DATE_BORN || '|' || ifnull(DATE_ReU, '') FROM tbl_KART WHERE NUM=5"));
                Assert.Equal("2", Rows(db, "SELECT NUM, FAMILY AS r FROM tbl_FAMILY", 5));
                Assert.Equal("1", Rows(db, "SELECT NUM, MOTHER AS r FROM tbl_MOTHER", 5));
                Assert.Equal("2.8", Rows(db, "SELECT NUM, TUVZ || '.' || idVid AS r FROM tbl_TUVZ", 5));
                // The items were given as 4.1 then 3.0, and Rows sorts them.
                Assert.Equal("3.0,4.1", Rows(db, "SELECT NUM, DIA || '.' || idSubDIA AS r FROM tbl_DIA", 5));

                // The same card again is refused. The count stays at the card added first plus the
                // one insert.
                Assert.Equal("Такая карточка уже существует!", Db.InsertKART(Card("ИВАНОВ ИВАН")));
                Assert.Equal(2L, db.Scalar("SELECT COUNT(*) FROM tbl_KART"));
            }
        }

        [Fact]
        public void EditCardChangesItsFieldsAndRows()
        {
            using (TestDb db = new TestDb())
            {
                tbl_KART card = Card("ИВАНОВ ИВАН");
                // The first card in an empty base gets NUM 1, which the messages and queries below
                // rely on.
                Db.InsertKART(card);
                card.FIO = "ИВАНОВ ПЕТР";
                card.DATE_ReU = "01.03.2021";
                card.FAMILY = new ArrayList();
                card.Tuvz = new ArrayList { new chkItems(3, 2), new chkItems(1, 1) };
                card.Dia = new ArrayList { new chkItems(5, 2) };

                Assert.Equal("Карточка № 1 отредактирована в банке данных!", Db.EditKART(card));
                Assert.Equal("ИВАНОВ ПЕТР|2021-03-01 00:00:00", db.Scalar("SELECT FIO || '|' || DATE_ReU FROM tbl_KART WHERE NUM=1"));
                // An empty list deletes the card's FAMILY rows. MOTHER was not changed and keeps
                // its row.
                Assert.Null(Rows(db, "SELECT NUM, FAMILY AS r FROM tbl_FAMILY", 1));
                Assert.Equal("1", Rows(db, "SELECT NUM, MOTHER AS r FROM tbl_MOTHER", 1));
                Assert.Equal("1.1,3.2", Rows(db, "SELECT NUM, TUVZ || '.' || idVid AS r FROM tbl_TUVZ", 1));
                Assert.Equal("5.2", Rows(db, "SELECT NUM, DIA || '.' || idSubDIA AS r FROM tbl_DIA", 1));

                card.Dia = new ArrayList();
                // Editing twice with the same data still reports success.
                Db.EditKART(card);
                Assert.Equal("Карточка № 1 отредактирована в банке данных!", Db.EditKART(card));
                Assert.Null(Rows(db, "SELECT NUM, DIA || '.' || idSubDIA AS r FROM tbl_DIA", 1));
            }
        }

        [Fact]
        public void DeleteCardRemovesIt()
        {
            using (TestDb db = new TestDb())
            {
                db.AddCard(1, "Первый", "01.02.2012");
                db.AddCard(2, "Второй", "01.02.2012");
                Assert.Equal(1, Db.DeleteKART(2));
                Assert.Equal("1", db.Scalar("SELECT group_concat(NUM) FROM tbl_KART"));
                // The result is the count of deleted cards, which is 0 once the card is gone.
                Assert.Equal(0, Db.DeleteKART(2));
            }
        }

        [Fact]
        public void InstitutionIsAddedRenamedAndDeleted()
        {
            using (TestDb db = new TestDb())
            {
                UVZNAME uvz = new UVZNAME { KOBL = 1, KRAJON = 202, NNP = 3, NAME = "Школа № 1" };
                Assert.Equal("Новое учреждение добавлено в банк данных!", Db.InsertUVZNAME(uvz));
                // The same name in the same region and district counts as a duplicate, even with
                // another NNP.
                Assert.Equal("Такое учреждение уже существует!", Db.InsertUVZNAME(new UVZNAME { KOBL = 1, KRAJON = 202, NNP = 9, NAME = "Школа № 1" }));
                uvz.NAME = "Гимназия № 1";
                Assert.Equal("Новое учреждение отредактировано в банке данных!", Db.EditUVZNAME(uvz));
                Assert.Equal("Гимназия № 1", db.Scalar("SELECT group_concat(NAME) FROM tbl_UVZNAME WHERE KOBL=1 AND KRAJON=202 AND NNP=3"));
                // An unchanged name matches its own record and is refused.
                Assert.Equal("Такое учреждение уже существует!", Db.EditUVZNAME(uvz));
                Assert.Equal("Учреждение удалено из банка данных!", Db.DeleteUVZNAME(uvz));
                Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM tbl_UVZNAME WHERE NNP=3"));
                Assert.Equal("Не получилось удалить учреждение!", Db.DeleteUVZNAME(uvz));
            }
        }

        [Fact]
        public void LookupsFillFromTheirParentsAndTheCardsChoices()
        {
            using (TestDb db = new TestDb())
            using (Form form = new Form())
            {
                // Controls go on a shown form so they get a BindingContext. A ComboBox bound
                // through DataSource fills its Items only then.
                Func<Control, Control> add = c => { form.Controls.Add(c); return c; };
                form.Show();
                CmbManager cmb = new CmbManager();
                cmb.cmbOblUvz = (ComboBox)add(new ComboBox());
                Assert.Equal(7, cmb.cmbOblUvz.Items.Count);
                cmb.IdOblUvz = int.Parse(Db.SelectItem((ArrayList)cmb.cmbOblUvz.DataSource, "г. Минск").Value);
                // Each list is filled from the Id set before it is assigned, so IdOblUvz comes
                // before cmbRnUvz and IdRnUvz before cmbNuvz.
                cmb.cmbRnUvz = (ComboBox)add(new ComboBox());
                Assert.Equal("Ленинский район,Советский район", Names(cmb.cmbRnUvz));
                cmb.IdRnUvz = 201;
                cmb.cmbNuvz = (ComboBox)add(new ComboBox());
                Assert.Equal("ГУО \"Специальная общеобразовательная школа № 10 г. Минска\"", Names(cmb.cmbNuvz));
                cmb.IdRnUvz = 202;
                // cmbNuvz is assigned again after IdRnUvz changes, so that it is filled for
                // district 202.
                cmb.cmbNuvz = (ComboBox)add(new ComboBox());
                Assert.Equal("0", ((cmbItems)cmb.cmbNuvz.Items[0]).Value);
                Assert.Equal(1, cmb.cmbNuvz.Items.Count);

                ChkManager chk = new ChkManager();
                chk.chkListFamily = (CheckedListBox)add(new CheckedListBox());
                chk.chkListFather = (CheckedListBox)add(new CheckedListBox());
                Assert.Equal(2, chk.chkListFamily.Items.Count);
                Assert.Equal(4, chk.chkListFather.Items.Count);
                chk.chkTreeTuvz = (TreeView)add(new TreeView { CheckBoxes = true });
                Assert.Equal("1(1,2);2(2,4,6,8);3(1,2,3);17(1,2)", Tree(chk.chkTreeTuvz));
                chk.chkTreeDia = (TreeView)add(new TreeView { CheckBoxes = true });
                Assert.Equal("1(1,2);2(1,2);3();4(1,2);5(1,2,3);6(1,12)", Tree(chk.chkTreeDia));
                chk.chkTreeSort = (TreeView)add(new TreeView { CheckBoxes = true });
                Assert.Equal(new[] { 12, 8, 3, 8 }, chk.chkTreeSort.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count));

                db.AddCard(7, "Иванов Иван", "01.02.2012");
                // The row of card 6 must not show in the trees of card 7.
                db.Exec("INSERT INTO tbl_TUVZ VALUES (7, 2, 4), (7, 2, 8), (6, 3, 1)");
                db.Exec("INSERT INTO tbl_DIA VALUES (7, 3, 0), (7, 5, 2)");
                chk.currentKartNum = 7;
                chk.chkTreeTuvzSelect = (TreeView)add(new TreeView());
                Assert.Equal("2(4,8)", Tree(chk.chkTreeTuvzSelect));
                chk.chkTreeDiaSelect = (TreeView)add(new TreeView());
                Assert.Equal("3();5(2)", Tree(chk.chkTreeDiaSelect));
                Assert.Equal("2.4,2.8", string.Join(",", Db.GetChkItems("SELECT TUVZ, idVid FROM tbl_TUVZ WHERE NUM=7 ORDER BY idVid").Cast<chkItems>().Select(c => c.Value + "." + c.SubValue)));
            }
        }

        [Fact]
        public void FieldChecksGiveTheirMessagesAndAge()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            {
                CheckFields check = new CheckFields();
                // msgError returns true while no field was missing. After misses, it shows one
                // message listing them and returns false.
                check.CheckField("ИВАНОВ", "ФИО");
                Assert.True(check.msgError());
                check.CheckField("", "ФИО");
                // The empty date mask counts as unfilled.
                check.CheckField("  .  .", "Дата рождения");
                Assert.False(check.msgError());
                // Only one date message is expected, from the call whose first date is later.
                // Equal dates and an incomplete date give false.
                Assert.False(check.ControlDate("01.02.2020", "01.02.2020", 0));
                Assert.True(check.ControlDate("02.02.2020", "01.02.2020", 1));
                Assert.False(check.ControlDate("12.  .", "01.02.2020", 1));
                Assert.Equal(new[] { "Вы не заполнили следующие поля:\nФИО\nДата рождения", "Дата переобследования не может быть больше даты последней корректировки!" }, boxes.Texts);
            }
            DateTime tenYears = DateTime.Today.AddYears(-10);
            Assert.Equal("10", Services.GetAge(tenYears.ToShortDateString()));
            // The day before the tenth birthday the age is still 9. Text that is not a date gives
            // "0".
            Assert.Equal("9", Services.GetAge(tenYears.AddDays(1).ToShortDateString()));
            Assert.Equal("0", Services.GetAge("не дата"));
        }
    }
}
