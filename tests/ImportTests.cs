using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZalreNix.Tests
{
    public class ImportTests
    {
        const string KartFields = "NUM:N:5 DATE_INB:D:8 OBL:N:2 RAJON:N:3 NP:C:20 NUVZ:C:8 SEX:C:1 FIO:C:40 DATE_BORN:D:8 AREA_BORN:C:5 " +
            "NP_BORN:C:20 TUVZ1:N:2 TUVZ2:N:2 CLASS:N:2 KURS:N:1 DIA1:N:3 DIA2:N:3 DATE_U:D:8 INV:N:1 NED1:C:20 NED2:C:20 DATE_RED:D:8 " +
            "OSH:C:20 LEARN_CKRO:N:1 LOCALITY:C:1 TRANSPORT:N:1 CARE:N:1 FAMILY_TYP:N:1 FAMILY:C:5 MOTHER:C:5 FATHER:C:5 LEARN_UVZ:N:1";

        /// <summary>Runs the main window's command on the file the user chose in its dialog.</summary>
        static void Chosen(frmMain main, string command, string path)
        {
            typeof(frmMain).GetMethod(command, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { path });
        }

        static string Rows(TestDb db, string sql)
        {
            return db.Scalar("SELECT group_concat(r, ',') FROM (" + sql + ")").ToString();
        }

        /// <summary>A dBase III file (cp866): fields "NAME:type:width", rows with values split by '|'.</summary>
        static string Dbf(string folder, string name, string fields, params string[] rows)
        {
            string[][] f = fields.Split(' ').Select(x => x.Split(':')).ToArray();
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(new byte[] { 3, 124, 1, 1 });
                w.Write(rows.Length);
                w.Write((short)(33 + 32 * f.Length));
                w.Write((short)(1 + f.Sum(x => int.Parse(x[2]))));
                w.Write(new byte[17]);
                w.Write(new byte[] { 0x26, 0, 0 });
                foreach (string[] x in f)
                {
                    w.Write(Encoding.ASCII.GetBytes(x[0].PadRight(11, '\0')));
                    w.Write((byte)x[1][0]);
                    w.Write(new byte[4]);
                    w.Write((byte)int.Parse(x[2]));
                    w.Write(new byte[15]);
                }
                w.Write((byte)0x0D);
                foreach (string row in rows)
                {
                    string[] v = row.Split('|');
                    w.Write((byte)' ');
                    for (int i = 0; i < f.Length; i++)
                    {
                        int width = int.Parse(f[i][2]);
                        w.Write(Encoding.GetEncoding(866).GetBytes(f[i][1] == "N" ? v[i].PadLeft(width) : v[i].PadRight(width)));
                    }
                }
                w.Write((byte)0x1A);
            }
            return path;
        }

        [Fact]
        public void XmlFromAnotherDatabaseIsAppendedWithItsRowsAndInstitutions()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (TestDb from = new TestDb())
            {
                from.AddCard(3, "Первый", "01.02.2012");
                from.AddCard(8, "Второй", "01.02.2013", nuvz: 9);
                from.Exec("UPDATE tbl_UVZNAME SET NAME='Новое имя' WHERE KOBL=1 AND KRAJON=202 AND NNP=1");
                from.Exec("INSERT INTO tbl_UVZNAME VALUES (1, 202, 9, 'Новое учреждение')");
                from.Exec("INSERT INTO tbl_FAMILY VALUES (8, 2)");
                from.Exec("INSERT INTO tbl_MOTHER VALUES (3, 1)");
                from.Exec("INSERT INTO tbl_FATHER VALUES (8, 2)");
                from.Exec("INSERT INTO tbl_TUVZ VALUES (8, 2, 8)");
                from.Exec("INSERT INTO tbl_DIA VALUES (3, 1, 2)");
                string file = Path.Combine(from.Folder, "tbl_KART.xml");
                using (frmExport frm = new frmExport())
                {
                    frm.Show();
                    Ui.Get<TextBox>(frm, "txtFolder").Text = file;
                    Ui.Get<Button>(frm, "btnExport").PerformClick();
                }

                using (TestDb to = new TestDb())
                using (frmMain main = new frmMain())
                {
                    to.AddCard(5, "Свой", "01.02.2011");
                    Chosen(main, "ImportXml", file);

                    Assert.Equal("5:Свой,6:Первый,7:Второй", Rows(to, "SELECT NUM || ':' || FIO AS r FROM tbl_KART ORDER BY NUM"));
                    Assert.Equal("7:2", Rows(to, "SELECT NUM || ':' || FAMILY AS r FROM tbl_FAMILY"));
                    Assert.Equal("6:1", Rows(to, "SELECT NUM || ':' || MOTHER AS r FROM tbl_MOTHER"));
                    Assert.Equal("7:2", Rows(to, "SELECT NUM || ':' || FATHER AS r FROM tbl_FATHER"));
                    Assert.Equal("7:2:8", Rows(to, "SELECT NUM || ':' || TUVZ || ':' || idVid AS r FROM tbl_TUVZ"));
                    Assert.Equal("6:1:2", Rows(to, "SELECT NUM || ':' || DIA || ':' || idSubDIA AS r FROM tbl_DIA"));
                    Assert.Equal("1:Новое имя,2:ГУО \"Ясли-сад № 3 Брестского района\",9:Новое учреждение",
                        Rows(to, "SELECT NNP || ':' || NAME AS r FROM tbl_UVZNAME WHERE KOBL=1 ORDER BY NNP"));
                    Assert.False(File.Exists(file));
                    Assert.True(File.Exists(Path.Combine(from.Folder, "tbl_KART(Импортирован!!!).xml")));
                    Assert.StartsWith("Импортировано карточек: 2\nИмпортировано учреждений: 1\nПродублированных учреждений: 1", boxes.Texts.Last());
                }
            }
        }

        [Fact]
        public void XmlThatIsNoExportChangesNothing()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (TestDb db = new TestDb())
            using (frmMain main = new frmMain())
            {
                string file = Path.Combine(db.Folder, "other.xml");
                File.WriteAllText(file, "<other/>");
                Chosen(main, "ImportXml", file);

                Assert.StartsWith("Информация не была импортирована. Ошибка данных:", boxes.Texts.Single());
                Assert.True(File.Exists(file));
                Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM tbl_KART"));
            }
        }

        [Fact]
        public void DbaseFilesAreImportedWithRecodedRegionsOnce()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (TestDb db = new TestDb())
            using (frmMain main = new frmMain())
            {
                db.AddCard(4, "Свой", "01.02.2011");
                string folder = Path.Combine(db.Folder, "dbf");
                string uvz = Dbf(folder, "UVZNAME.DBF", "KOBL:N:2 KRAJON:N:3 NNP:N:3 NAME:C:40",
                    "8|201|7|Витебская школа", "5|202|1|ГУО \"Брестский районный ЦКРОиР\"", "12|201|3|Без кода");
                string kart = Dbf(folder, "KART.DBF", KartFields,
                    "1|20200110|5|202|Брест|10202001|М|Иванов Иван|20120201|05202|Брест|4|0|1|0|510|0|20200110|1|||20200201||0|Г|0|1|1|12|3|44|0",
                    "2|20200110|8|201|Витебск|20201007|Ж|Петрова Анна|20130301|08201|Витебск|0|0|0|0|0|0|20200110|0|||20200201||0|С|0|1|1|||4|0");

                Chosen(main, "ImportDbf", uvz);
                Chosen(main, "ImportDbf", kart);
                Chosen(main, "ImportDbf", kart);

                Assert.Equal(new[] { "Импорт прошел успешно!", "Импорт прошел успешно!", "Импорт в таблицу tbl_KART не осуществлен!" }, boxes.Texts);
                Assert.Equal("0:201:3:Без кода,1:202:1:ГУО \"Брестский районный ЦКРОиР\",2:201:7:Витебская школа",
                    Rows(db, "SELECT KOBL || ':' || KRAJON || ':' || NNP || ':' || NAME AS r FROM tbl_UVZNAME WHERE KOBL<3 AND NNP IN (1, 3, 7) ORDER BY KOBL"));
                Assert.Equal("4:Свой:1:202:1:0:0,5:Иванов Иван:1:202:1:1:202,6:Петрова Анна:2:201:7:2:201", Rows(db,
                    "SELECT NUM || ':' || FIO || ':' || IdOBL_UVZ || ':' || IdRAJON_UVZ || ':' || NUVZ || ':' || IdOBL_BORN || ':' || IdRAJON_BORN AS r FROM tbl_KART ORDER BY NUM"));
                Assert.Equal("5:2:4", Rows(db, "SELECT NUM || ':' || TUVZ || ':' || idVid AS r FROM tbl_TUVZ"));
                Assert.Equal("5:6:1", Rows(db, "SELECT NUM || ':' || DIA || ':' || idSubDIA AS r FROM tbl_DIA"));
                Assert.Equal("5:1,5:2", Rows(db, "SELECT NUM || ':' || FAMILY AS r FROM tbl_FAMILY ORDER BY FAMILY"));
                Assert.Equal("5:3", Rows(db, "SELECT NUM || ':' || MOTHER AS r FROM tbl_MOTHER"));
                Assert.Equal("5:4,6:4", Rows(db, "SELECT NUM || ':' || FATHER AS r FROM tbl_FATHER ORDER BY NUM"));
            }
        }

        [Fact]
        public void CompactReplacesTheDatabaseWithItsSmallerCopy()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (TestDb db = new TestDb())
            using (frmMain main = new frmMain())
            {
                db.AddCard(1, "Первый", "01.02.2012");
                db.AddCard(2, "Второй", "01.02.2013");
                db.Exec("CREATE TABLE Junk AS WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 2000) SELECT randomblob(100) AS x FROM n");
                db.Exec("DROP TABLE Junk");
                long before = new FileInfo(db.DbPath).Length;

                ToolStripMenuItem data = (ToolStripMenuItem)Ui.Get<MenuStrip>(main, "mnuMain").Items[0];
                data.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Сжатие базы данных").PerformClick();

                Assert.True(new FileInfo(db.DbPath).Length < before);
                Assert.False(File.Exists(db.DbPath.Replace(".mdb", "_temp.mdb")));
                Assert.Equal(2L, db.Scalar("SELECT COUNT(*) FROM tbl_KART"));
                Assert.Equal(new[] { "Сжатие базы данных выполнено." }, boxes.Texts);
            }
        }
    }
}
