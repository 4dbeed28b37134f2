// Stand-in for DAO (Microsoft.Office.Interop.Access.Dao.DBEngine) and JRO (JRO.JetEngine):
// CompactDatabase writes a compacted copy of the SQLite file into a target file that must not exist.
using System.IO;
using Mono.Data.Sqlite;

namespace Microsoft.Office.Interop.Access.Dao
{
    public class DBEngine
    {
        public void CompactDatabase(string SrcName, string DstName)
        {
            SqliteFile.Compact(SrcName, DstName);
        }
    }
}

namespace JRO
{
    public class JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            // Only the text after Data Source= is used; JRO's JetEngine reads the provider and the
            // other keywords of both connection strings, which this stub ignores.
            Microsoft.Office.Interop.Access.SqliteFile.Compact(DataSource(SourceConnection), DataSource(Destconnection));
        }

        private static string DataSource(string connection)
        {
            return connection.Substring(connection.IndexOf("Data Source=") + 12);
        }
    }
}

namespace Microsoft.Office.Interop.Access
{
    internal static partial class SqliteFile
    {
        internal static void Compact(string source, string target)
        {
            target = target.Replace('\\', '/').TrimEnd(';');
            if (File.Exists(target))
                throw new IOException("Файл уже существует: " + target);
            using (SqliteConnection c = Open(source))
            using (SqliteCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = "VACUUM INTO @target";
                cmd.Parameters.AddWithValue("@target", target);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
