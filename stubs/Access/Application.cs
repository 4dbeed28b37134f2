// Stand-in for Microsoft Access automation (Microsoft.Office.Interop.Access): the current
// database is the SQLite file, DoCmd.TransferDatabase imports a dBase III file into a new table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace Microsoft.Office.Interop.Access
{
    public enum AcDataTransferType
    {
        acImport = 0
    }

    public enum AcObjectType
    {
        acTable = 0
    }

    public class Application
    {
        private readonly DoCmd _doCmd = new DoCmd();

        public DoCmd DoCmd
        {
            get { return _doCmd; }
        }

        /// <summary>
        /// Exclusive and bstrPassword are ignored and the path is opened as a SQLite file that must
        /// already exist, whereas Access honours both arguments on its own database format.
        /// </summary>
        public void OpenCurrentDatabase(string filepath, bool Exclusive, string bstrPassword)
        {
            _doCmd.Connection = SqliteFile.Open(filepath);
        }

        public void CloseCurrentDatabase()
        {
            _doCmd.Connection.Dispose();
            _doCmd.Connection = null;
        }

        /// <summary>
        /// Only closes the database here; Access Quit also ends the Access application.
        /// </summary>
        public void Quit()
        {
            if (_doCmd.Connection != null)
                CloseCurrentDatabase();
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class DoCmd
    {
        internal SqliteConnection Connection;

        /// <summary>
        /// DatabaseType and ObjectType are ignored: the source is always parsed as a dBase file and
        /// imported as a table, whereas Access picks the format from DatabaseType.
        /// </summary>
        public void TransferDatabase(AcDataTransferType TransferType, string DatabaseType, string DatabaseName,
            AcObjectType ObjectType, string Source, string Destination)
        {
            string dir = DatabaseName.Replace('\\', '/');
            string file = Array.Find(Directory.GetFiles(dir),
                f => string.Equals(Path.GetFileName(f), Source, StringComparison.OrdinalIgnoreCase));
            if (file == null)
                throw new FileNotFoundException("Файл не найден: " + Source, Path.Combine(dir, Source));

            byte[] b = File.ReadAllBytes(file);
            int count = BitConverter.ToInt32(b, 4);
            int headLen = BitConverter.ToInt16(b, 8);
            int recLen = BitConverter.ToInt16(b, 10);
            Encoding enc = Encoding.GetEncoding(b[29] == 0xC9 ? 1251 : 866);

            var types = new List<char>();
            var lengths = new List<int>();
            var decimals = new List<int>();
            var columns = new List<string>();
            var values = new List<string>();
            for (int p = 32; b[p] != 0x0D; p += 32)
            {
                string name = Encoding.ASCII.GetString(b, p, 11).Split('\0')[0];
                char type = (char)b[p + 11];
                types.Add(type);
                lengths.Add(b[p + 16]);
                decimals.Add(b[p + 17]);
                string sqlType = type == 'N' || type == 'F' ? (b[p + 17] == 0 ? "INTEGER" : "DOUBLE")
                    : type == 'D' ? "DATETIME" : type == 'L' ? "BIT" : "TEXT";
                columns.Add("\"" + name + "\" " + sqlType);
                values.Add("@p" + values.Count);
            }

            using (SqliteTransaction tr = Connection.BeginTransaction())
            using (SqliteCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE \"" + Destination + "\" (" + string.Join(", ", columns) + ")";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO \"" + Destination + "\" VALUES (" + string.Join(", ", values) + ")";
                for (int r = 0; r < count; r++)
                {
                    int pos = headLen + r * recLen;
                    if (b[pos] == '*')
                        continue;
                    pos++;
                    cmd.Parameters.Clear();
                    for (int i = 0; i < types.Count; i++)
                    {
                        string s = enc.GetString(b, pos, lengths[i]).Trim(' ', '\0');
                        pos += lengths[i];
                        object v = s;
                        if (types[i] == 'N' || types[i] == 'F')
                            v = s.Length == 0 ? null : decimals[i] == 0 ? (object)long.Parse(s, CultureInfo.InvariantCulture)
                                : double.Parse(s, CultureInfo.InvariantCulture);
                        else if (types[i] == 'D')
                            v = s.Length == 0 ? null : DateTime.ParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture)
                                .ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        else if (types[i] == 'L')
                            v = s.Length == 0 || s == "?" ? null : (object)("TtYy".IndexOf(s[0]) >= 0 ? 1 : 0);
                        cmd.Parameters.AddWithValue(values[i], v ?? DBNull.Value);
                    }
                    cmd.ExecuteNonQuery();
                }
                tr.Commit();
            }
        }
    }

    internal static partial class SqliteFile
    {
        internal static SqliteConnection Open(string path)
        {
            var c = new SqliteConnection("Data Source=" + path.Replace('\\', '/').TrimEnd(';') + ";FailIfMissing=True");
            c.Open();
            return c;
        }
    }
}
