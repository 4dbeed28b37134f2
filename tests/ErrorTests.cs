using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Report.Entities;
using Xunit;
using ZalreNix.Entities;

namespace ZalreNix.Tests
{
    public class ErrorTests
    {
        /// <summary>
        /// MessageBoxes keeps boxes from showing. The form builds its list on Show, and
        /// listKartError is read from it.
        /// </summary>
        static List<KartError> Listed(TestDb db, ErrorMode mode)
        {
            using (new MessageBoxes())
            using (frmError frm = new frmError(mode))
            {
                frm.Show();
                return Ui.Get<List<KartError>>(frm, "listKartError");
            }
        }

        static string Marks(TestDb db, string column, int num)
        {
            // DBNull.ToString() is empty, so "" means no marks whether the column is empty or
            // NULL.
            return db.Scalar("SELECT " + column + " FROM tbl_KART WHERE NUM=@p0", num).ToString();
        }

        [Fact]
        public void DuplicatesAreMarkedAndListed()
        {
            using (TestDb db = new TestDb())
            {
                db.AddCard(1, "Иванов Иван", "01.02.2012");
                db.AddCard(2, "ИВАНОВ ИВАН", "01.02.2012");
                db.AddCard(3, "Петров Петр", "01.02.2012");
                db.AddCard(4, "Иванов Иван", "02.03.2013");

                // Names match without regard to case, and the birth date must match too. Card 4
                // has the same name but another date, so it is not marked.
                Assert.Equal(new[] { 1, 2 }, Listed(db, ErrorMode.Double).Select(k => k.NUM));
                Assert.Equal(" Дубль;", Marks(db, "OSH_Double", 1));
                Assert.Equal("", Marks(db, "OSH_Double", 3));
                Assert.Equal("", Marks(db, "OSH_Double", 4));
            }
        }

        [Fact]
        public void CompletenessMarksEachTab()
        {
            using (TestDb db = new TestDb())
            {
                db.AddCard(1, "Пустой", "01.02.2012");
                db.AddCard(2, "Полный", "01.02.2012");
                db.Exec("UPDATE tbl_KART SET NP_BORN='Брест', IdLOCALITY=1, IdCARE=1, IdFAMILY_TYP=1, NP_UVZ='Брест', IdTRANSPORT=1 WHERE NUM=2");
                db.Exec("INSERT INTO tbl_TUVZ VALUES (2, 2, 8)");
                db.Exec("INSERT INTO tbl_DIA VALUES (2, 3, 0)");
                // Card 1 misses a field on every tab. Card 2 is filled, including TUVZ and DIA
                // rows, and gets no mark.
                db.Exec("UPDATE tbl_KART SET DATE_RED=NULL WHERE NUM=1");

                Assert.Equal(new[] { 1 }, Listed(db, ErrorMode.Fill).Select(k => k.NUM));
                Assert.Equal(" П.1; П.2; П.3; П.4;", Marks(db, "OSH_Fill", 1));
                Assert.Equal("", Marks(db, "OSH_Fill", 2));
            }
        }

        [Fact]
        public void DataErrorsGetTheirCodes()
        {
            using (TestDb db = new TestDb())
            {
                db.AddCard(1, "Взрослый", "01.02.1990");
                db.AddCard(2, "Класс вне школы", "01.02.2012");
                db.Exec("UPDATE tbl_KART SET CLASS=3 WHERE NUM=2");
                db.Exec("INSERT INTO tbl_TUVZ VALUES (2, 17, 1)");
                db.AddCard(3, "Даты", "01.02.2012");
                db.Exec("UPDATE tbl_KART SET DATE_INB='1980-01-01 00:00:00', DATE_U='2099-01-01 00:00:00' WHERE NUM=3");
                db.AddCard(4, "Чистый", "01.02.2012");
                db.AddCard(5, "Под опекой в УОСО", "01.02.2012");
                db.Exec("UPDATE tbl_KART SET IdCARE=3 WHERE NUM=5");
                db.Exec("INSERT INTO tbl_TUVZ VALUES (5, 3, 2)");

                // The list is not in NUM order. Card 3 gets two codes, one for each changed date
                // field.
                Assert.Equal(new[] { 1, 3, 2, 5 }, Listed(db, ErrorMode.Data).Select(k => k.NUM));
                Assert.Equal(" 1.0;", Marks(db, "OSH_Data", 1));
                Assert.Equal(" 2.1;", Marks(db, "OSH_Data", 2));
                Assert.Equal(" 4.0; 4.1;", Marks(db, "OSH_Data", 3));
                Assert.Equal("", Marks(db, "OSH_Data", 4));
                Assert.Equal(" 1.2;", Marks(db, "OSH_Data", 5));
            }
        }

        [Fact]
        public void NoErrorsSaysSoAndCloses()
        {
            using (TestDb db = new TestDb())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                db.AddCard(1, "Чистый", "01.02.2012");
                frmError frm = new frmError(ErrorMode.Double);
                frm.Show();
                Assert.Equal(new[] { "Поздравляем, ошибок не обнаружено!" }, boxes.Texts);
                // With no errors, the form shows the message and disposes itself during Show.
                Assert.True(frm.IsDisposed);
            }
        }

        [Fact]
        public void PrintWritesTheListToExcel()
        {
            using (TestDb db = new TestDb())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                db.AddCard(1, "Иванов Иван", "01.02.2012");
                db.AddCard(2, "Иванов Иван", "01.02.2012");
                using (frmError frm = new frmError(ErrorMode.Double))
                {
                    frm.Show();
                    Ui.Get<Button>(frm, "btnPrint").PerformClick();
                }
                // The report is read back from the file under the base's folder. Each duplicate
                // card is on its own line.
                string text = File.ReadAllText(Path.Combine(db.Folder, "ZalreNix", "ReportForm", "KartError.txt"));
                Assert.Contains("Продублированные записи", text);
                Assert.Equal(2, text.Split('\n').Count(l => l.Contains("Иванов Иван")));
                Assert.Contains("Дубль - Присутствуют совпадения в записях.", text);
                Assert.Contains("Экспорт данных в Excel завершен.", boxes.Texts);
            }
        }
    }
}
