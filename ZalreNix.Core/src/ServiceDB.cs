/*
 * Compacts the Access database file named in the configured connection string into a copy beside
 * it, then deletes the original and renames the copy into its place. A provider containing "ACE"
 * selects DAO, and any other provider selects JRO. Both COM objects are released whether or not
 * compaction succeeds.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace ZalreNix.Core
{
    public class ServiceDB
    {
        public static int CompactAccessDB()
        {
            int ret = -1;
            string settingStr = Manager.Instance.GetConnectionString();
            int sourceIndex = settingStr.IndexOf("Data Source");
            // Skips the 12 characters of "Data Source=" and keeps the rest of the string, so the
            // path must be the last setting.
            string _mdbName = settingStr.Substring(sourceIndex + 12);
            // Inserts before a four-character extension, so "C:\db.mdb" becomes "C:\db_temp.mdb".
            string _mdbNameTemp = _mdbName.Insert(_mdbName.Length - 4, "_temp");
            int providerEnd = settingStr.IndexOf(";");
            // Starts after the 9 characters of "Provider=" and keeps the first ";", which the
            // connection string below relies on as its separator.
            string _provider = settingStr.Substring(9, providerEnd - 8);

            string connectionString = "Provider=" + _provider + "Data Source=" + _mdbNameTemp + ";";

            Microsoft.Office.Interop.Access.Dao.DBEngine dao = null;
            JRO.JetEngine jro = null;

            try
            {
                if (_provider.IndexOf("ACE") != -1)
                {
                    dao = new Microsoft.Office.Interop.Access.Dao.DBEngine();
                    dao.CompactDatabase(_mdbName, _mdbNameTemp);
                }
                else
                {
                    jro = new JRO.JetEngine();
                    jro.CompactDatabase(settingStr, connectionString);
                }

                // Reached only after compaction returns, so the original is replaced only by a
                // finished copy.
                File.Delete(_mdbName);
                File.Move(_mdbNameTemp, _mdbName);
                ret = 1;
            }
            catch (Exception e)
            {
                throw new ApplicationException("Ошибка данных, " + e.Message);
            }
            finally
            {
                if (dao != null && Marshal.IsComObject(dao))
                {
                    Marshal.ReleaseComObject(dao);
                    dao = null;
                }

                if (jro != null && Marshal.IsComObject(jro))
                {
                    Marshal.ReleaseComObject(jro);
                    jro = null;
                }
            }
            return ret;
        }
    }
}
