using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZalreNix.Tests
{
    /// <summary>
    /// A test's own ApplicationData folder: a database made from the shipped script and the blank
    /// templates, with the program's parts pointed at it.
    /// </summary>
    public class TestDb : IDisposable
    {
        public readonly string Folder;
        public readonly string DbPath;
        public readonly string ConnectionString;

        public TestDb()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Folder = Path.Combine(Path.GetTempPath(), "zalrenix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "ZalreNix", "ReportForm"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            foreach (string f in Directory.GetFiles(Path.Combine(bin, "ReportForm")))
                File.Copy(f, Path.Combine(Folder, "ZalreNix", "ReportForm", Path.GetFileName(f)));
            DbPath = Path.Combine(Folder, "ZalreNix", "ZalreNix.mdb");
            Exec(File.ReadAllText(Path.Combine(bin, "Data", "ZalreNix.sql")));
            ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DbPath;
            // The gateways keep a connection whose Open failed; a new database needs a new one.
            typeof(Dal.DataGateWay).GetField("_OleDbConn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(Report.Dal.DataGateWay).GetField("_OleDbConn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Core.Manager.Instance.SetConnectionString(ConnectionString);
            Report.ReportConnect.SetConnect(ConnectionString);
        }

        /// <summary>Runs SQL on the database directly; values bind to @p0, @p1, ...</summary>
        public int Exec(string sql, params object[] values)
        {
            using (SqliteConnection c = new SqliteConnection("Data Source=" + DbPath))
            using (SqliteCommand cmd = Command(c, sql, values))
                return cmd.ExecuteNonQuery();
        }

        public object Scalar(string sql, params object[] values)
        {
            using (SqliteConnection c = new SqliteConnection("Data Source=" + DbPath))
            using (SqliteCommand cmd = Command(c, sql, values))
                return cmd.ExecuteScalar();
        }

        static SqliteCommand Command(SqliteConnection c, string sql, object[] values)
        {
            c.Open();
            SqliteCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        /// <summary>A card with the given fields; the rest are those of a full, valid card.</summary>
        public void AddCard(int num, string fio, string dateBorn, int obl = 1, int rajon = 202, int nuvz = 1, string sex = "М", int inv = 0)
        {
            Exec("INSERT INTO tbl_KART (NUM, FIO, SEX, DATE_BORN, IdOBL_UVZ, IdRAJON_UVZ, NUVZ, IdINV, DATE_INB, DATE_U, DATE_RED) " +
                 "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, '2020-01-10 00:00:00', '2020-01-10 00:00:00', '2020-02-01 00:00:00')",
                 num, fio, sex, DateTime.Parse(dateBorn).ToString("yyyy-MM-dd HH:mm:ss"), obl, rajon, nuvz, inv);
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch { }
        }
    }

    /// <summary>
    /// While alive, closes every message box on this thread as it appears, answering Answer, and
    /// keeps their texts.
    /// </summary>
    public class MessageBoxes : IDisposable
    {
        public readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();
        public DialogResult Answer = DialogResult.OK;
        readonly Timer timer = new Timer();

        public MessageBoxes()
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null) continue;
                    Texts.Add((string)text.GetValue(f));
                    f.DialogResult = Answer;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    public static class Ui
    {
        /// <summary>A form's control or other member by its field name.</summary>
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }
    }
}
