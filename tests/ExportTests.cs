using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using ZalreNix.Entities;

namespace ZalreNix.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Picks the region, district and institution, the 2020 range and invalid cards only,
        /// exports, then reads the file back.
        /// </summary>
        static ExportData Export(TestDb db, string obl, string rajon, string nuvz)
        {
            string file = Path.Combine(db.Folder, "tbl_KART.xml");
            using (MessageBoxes boxes = new MessageBoxes())
            using (frmExport frm = new frmExport())
            {
                frm.Show();
                Ui.Get<ComboBox>(frm, "cmbOblUvz").SelectedValue = obl;
                Ui.Get<ComboBox>(frm, "cmbRnUvz").SelectedValue = rajon;
                Ui.Get<ComboBox>(frm, "cmbNuvz").SelectedValue = nuvz;
                Ui.Get<MaskedTextBox>(frm, "txtFrom").Text = "01.01.2020";
                Ui.Get<MaskedTextBox>(frm, "txtTo").Text = "31.12.2020";
                Ui.Get<CheckBox>(frm, "chkInvalid").Checked = true;
                Ui.Get<TextBox>(frm, "txtFolder").Text = file;
                Ui.Get<Button>(frm, "btnExport").PerformClick();
                Assert.Contains(boxes.Texts, t => t.StartsWith("Информация экспортирована."));
            }
            using (StreamReader reader = new StreamReader(file))
                return (ExportData)new XmlSerializer(typeof(ExportData)).Deserialize(reader);
        }

        [Fact]
        public void ExportWritesMatchingCardsRenumberedWithTheirRows()
        {
            using (TestDb db = new TestDb())
            {
                db.AddCard(3, "Первый", "01.02.2012", inv: 1);
                db.AddCard(5, "Не инвалид", "01.02.2012");
                db.AddCard(6, "Другое учреждение", "01.02.2012", nuvz: 2, inv: 1);
                db.AddCard(8, "Поздний", "01.02.2012", inv: 1);
                db.Exec("UPDATE tbl_KART SET DATE_INB='2021-03-01 00:00:00' WHERE NUM=8");
                db.AddCard(9, "Второй", "01.02.2013", inv: 1);
                db.Exec("INSERT INTO tbl_FAMILY VALUES (9, 2), (5, 1)");
                db.Exec("INSERT INTO tbl_MOTHER VALUES (3, 1)");
                db.Exec("INSERT INTO tbl_FATHER VALUES (9, 2)");
                db.Exec("INSERT INTO tbl_TUVZ VALUES (9, 2, 8)");
                db.Exec("INSERT INTO tbl_DIA VALUES (3, 1, 2)");

                // Card 5 is not invalid, card 6 has another institution and card 8 falls after the
                // range, which leaves cards 3 and 9.
                ExportData data = Export(db, "1", "202", "1");

                Assert.Equal(new[] { "Первый", "Второй" }, data.listKart.Select(k => k.FIO));
                // Kept cards are renumbered from 1 in NUM order, and their rows follow the new
                // numbers. Rows of dropped cards, such as card 5's FAMILY row, are left out.
                Assert.Equal(new[] { 1, 2 }, data.listKart.Select(k => k.NUM));
                Assert.Equal("2:2", string.Join(",", data.listFAMILY.Select(r => r.NUM + ":" + r.FAMILY)));
                Assert.Equal("1:1", string.Join(",", data.listMOTHER.Select(r => r.NUM + ":" + r.MOTHER)));
                Assert.Equal("2:2", string.Join(",", data.listFATHER.Select(r => r.NUM + ":" + r.FATHER)));
                Assert.Equal("2:2:8", string.Join(",", data.listTUVZ.Select(r => r.NUM + ":" + r.TUVZ + ":" + r.idVid)));
                Assert.Equal("1:1:2", string.Join(",", data.listDIA.Select(r => r.NUM + ":" + r.DIA + ":" + r.idSubDIA)));
                // Only the institution of the exported cards is written.
                Assert.Equal(new[] { "ГУО \"Брестский районный ЦКРОиР\"" }, data.listUVZNAME.Select(u => u.NAME));
            }
        }

        [Fact]
        public void ExportWithoutAFileWarnsAndWritesNothing()
        {
            using (TestDb db = new TestDb())
            using (MessageBoxes boxes = new MessageBoxes())
            using (frmExport frm = new frmExport())
            {
                frm.Show();
                // Nothing was chosen, so only the warning appears.
                Ui.Get<Button>(frm, "btnExport").PerformClick();
                Assert.Equal(new[] { "Вы не выбрали каталог для экспорта." }, boxes.Texts);
            }
        }

        [Fact]
        public void ExportWithNoMatchingCardWritesEmptyList()
        {
            using (TestDb db = new TestDb())
            {
                db.AddCard(3, "Первый", "01.02.2012", inv: 1);
                ExportData data = Export(db, "1", "202", "2");
                // The list reads back empty, not null.
                Assert.Empty(data.listKart);
            }
        }
    }
}
