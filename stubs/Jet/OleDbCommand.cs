// Stand-in for the Microsoft Jet/ACE engine behind System.Data.OleDb: commands run the Jet SQL,
// turned by JetSql into SQLite's, through Mono.Data.Sqlite.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        private readonly string text;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            text = cmdText;
            this.connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        /// <summary>
        /// Jet runs SQL given as a procedure the same way, so the type changes nothing.
        /// </summary>
        public CommandType CommandType { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbTransaction Transaction { get; set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Prepare())
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader(CommandBehavior.Default))
                return reader.Read() ? reader[0] : null;
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            // Behaviours other than CloseConnection are ignored, so SingleRow or SequentialAccess
            // change nothing here.
            return new OleDbDataReader(Prepare().ExecuteReader(), behavior == CommandBehavior.CloseConnection ? connection : null);
        }

        /// <summary>
        /// Binds the values by position, one to each distinct parameter of the SQL; values past the
        /// last parameter are ignored.
        /// </summary>
        private SqliteCommand Prepare()
        {
            int count;
            string sql = JetSql.Translate(text, out count);
            // Too few values throw InvalidOperationException here, whereas the OleDb provider
            // raises OleDbException with this message.
            if (Parameters.Count < count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            SqliteCommand cmd = new SqliteCommand(sql, connection.Sqlite, Transaction != null ? Transaction.Sqlite : null);
            bool[] kept = JetSql.KeptAsText(cmd, count);
            for (int i = 0; i < count; i++)
                cmd.Parameters.Add(new SqliteParameter("@p" + i, kept[i] ? Parameters[i].Value ?? DBNull.Value : JetSql.ToSqlite(Parameters[i].Value)));
            return cmd;
        }
    }

    /// <summary>
    /// Jet binds by position, so the name is not kept.
    /// </summary>
    public class OleDbParameter
    {
        internal readonly object Value;

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
    }

    /// <summary>
    /// Whole numbers come as Int32 where they fit, as Jet's Long Integer does; DATETIME columns as
    /// DateTime.
    /// </summary>
    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;
        private readonly OleDbConnection closeWith;

        internal OleDbDataReader(SqliteDataReader reader, OleDbConnection closeWith)
        {
            this.reader = reader;
            this.closeWith = closeWith;
        }

        public bool HasRows
        {
            get { return reader.HasRows; }
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public object this[int i]
        {
            get
            {
                object value = reader.GetValue(i);
                return value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue ? (int)(long)value : value;
            }
        }

        public object this[string name]
        {
            get { return this[reader.GetOrdinal(name)]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            if (reader.IsClosed)
                return;
            reader.Close();
            if (closeWith != null)
                closeWith.Close();
        }

        public void Dispose()
        {
            Close();
        }

        internal string GetName(int i)
        {
            return reader.GetName(i);
        }

        internal Type GetFieldType(int i)
        {
            Type type = reader.GetFieldType(i);
            return type == typeof(long) ? typeof(int) : type;
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            int rows = 0;
            using (OleDbDataReader reader = command.ExecuteReader(CommandBehavior.Default))
            {
                // Every column is added anew, so filling a table that already has one of these
                // columns throws DuplicateNameException, whereas the framework's adapter reuses a
                // matching column.
                for (int i = 0; i < reader.FieldCount; i++)
                    dataTable.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = reader[i];
                    dataTable.LoadDataRow(values, true);
                    rows++;
                }
            }
            return rows;
        }

        public void Dispose()
        {
        }
    }
}
