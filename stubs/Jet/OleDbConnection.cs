// Stand-in for the Microsoft Jet/ACE engine behind System.Data.OleDb: the connection runs on the
// SQLite file that Data Source names, through Mono.Data.Sqlite.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string path;
        internal SqliteConnection Sqlite;

        static OleDbConnection()
        {
            JetSql.RegisterFunctions();
        }

        public OleDbConnection(string connectionString)
        {
            // Data Source is the last item of the string; backslashes mean '/'.
            int i = connectionString.IndexOf("Data Source=", StringComparison.OrdinalIgnoreCase);
            path = connectionString.Substring(i + 12).Trim().TrimEnd(';').Replace('\\', '/');
        }

        public ConnectionState State
        {
            get { return Sqlite != null ? Sqlite.State : ConnectionState.Closed; }
        }

        public void Open()
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            if (Sqlite == null)
                Sqlite = new SqliteConnection("Data Source=" + path);
            Sqlite.Open();
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Sqlite.BeginTransaction(), this);
        }

        /// <summary>
        /// Lists the user tables, one row each, with TABLE_NAME and TABLE_TYPE.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable table = new DataTable();
            table.Columns.Add("TABLE_NAME");
            table.Columns.Add("TABLE_TYPE");
            using (SqliteCommand cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND substr(name, 1, 7) <> 'sqlite_' ORDER BY name", Sqlite))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    table.Rows.Add(reader.GetString(0), "TABLE");
            }
            return table;
        }
    }

    public class OleDbTransaction
    {
        internal readonly SqliteTransaction Sqlite;

        internal OleDbTransaction(SqliteTransaction sqlite, OleDbConnection connection)
        {
            Sqlite = sqlite;
            Connection = connection;
        }

        /// <summary>
        /// Null once the transaction is committed or rolled back.
        /// </summary>
        public OleDbConnection Connection { get; private set; }

        public void Commit()
        {
            Sqlite.Commit();
            Connection = null;
        }

        public void Rollback()
        {
            Sqlite.Rollback();
            Connection = null;
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
