/*
 * Reads and writes a card database through DataGateWay. It turns card and institution data into
 * parameterized SQL, reads result rows into entity lists, and moves card sets between the
 * KART/UVZNAME tables, dBase files, XML export files and the tbl_* tables. Methods share private
 * fields instead of locals: a public method fills _tblKart, _kart, _uvzname, NUM or the export
 * filters, then an objParam* builder copies those fields into objParams, and the next DataGateWay
 * call consumes that array. Long operations set _prgBar.ProgressBarMax, raise ProgressBarMax once,
 * then raise ProgressBar once per processed row. Outcomes come back as message strings chosen from
 * the affected-row count kept in ret.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ZalreNix.Dal;
using ZalreNix.Entities;
using Report.Entities;
using cmbItems = ZalreNix.Entities.cmbItems;
using Application = Microsoft.Office.Interop.Access.Application;

#endregion

namespace ZalreNix.Core
{
    /// <summary>
    /// Single shared instance obtained through Instance. Calls pass data through fields such as
    /// objParams, reader, NUM and ret, so one call must finish before another starts on the same
    /// instance.
    /// </summary>
    public class Manager
    {
        #region - Declaration -

        /// <summary>
        /// Holds the one Manager; the Instance getter creates it on first access.
        /// </summary>
        private static Manager instance = null;

        /// <summary>
        /// Collects the report lines that InsertXmlKART returns: a deserialization error, or the
        /// counts of imported cards and institutions.
        /// </summary>
        private StringBuilder strErr;
        private PrgBar _prgBar = null;
        private tblQuery _query = null;
        private DataTable _dt = null;
        /// <summary>
        /// The reader most recently opened by a read method. Each method that opens one closes it
        /// after its loop, so the field never carries an open reader from one public call into the
        /// next.
        /// </summary>
        private OleDbDataReader reader = null;

        private List<tbl_KART> _ListKart = null;
        private List<tbl_FAMILY> _ListFAMILY = null;
        private List<tbl_MOTHER> _ListMOTHER = null;
        private List<tbl_FATHER> _ListFATHER = null;
        private List<tbl_TUVZ> _ListTUVZ = null;
        private List<tbl_DIA> _ListDIA = null;
        private List<UVZNAME> _ListUVZNAME = null;

        private KART _kart = null;
        private tbl_KART _tblKart = null;
        private UVZNAME _uvzname = null;

        /// <summary>
        /// Running card number. It is seeded from MAX(NUM) and incremented per inserted card.
        /// objParamKart, objParamTUVZ(int) and objParamDIA(int) read it, so it must already hold
        /// the new card's number when they are called.
        /// </summary>
        private int NUM = 0;
        /// <summary>
        /// Affected-row count of the last statement run. Methods reset it to -1 at the start and
        /// compare it with 1 to pick their success or failure message.
        /// </summary>
        private int ret = -1;
        private string result;

        /// <summary>
        /// Output of the code mapping in objParamTUVZ(int). The next two fields are filled the same
        /// way by objParamDIA(int). All four keep their values between calls.
        /// </summary>
        private int TUVZ = 0;
        private int idVid = 0;
        private int DIA = 0;
        private int idSubDIA = 0;

        /// <summary>
        /// Export filters copied from ExportKART's arguments. A zero id, or a date equal to "  .
        /// .", counts as not set and is left out of objParams by objParamExport.
        /// </summary>
        private int _IdOBL_UVZ = 0;
        private int _IdRAJON_UVZ = 0;
        private int _NUVZ = 0;
        private string _dtFrom;
        private string _dtTo;

        /// <summary>
        /// Parameter array built by the latest objParam* call, or inline just before a statement.
        /// Each execution takes whatever array this field holds at that moment.
        /// </summary>
        private OleDbParameter[] objParams = null;
        private string query = null;

        private cmbItems _SelectItem = null;
        private string _item = string.Empty;
        /// <summary>
        /// Rebuilt as a new list by GetItems and GetChkItems. A later call replaces this field but
        /// does not change a list already returned to a caller.
        /// </summary>
        private ArrayList _items = new ArrayList();
        private ExportData _exd = null;

        #endregion

        #region - Event -

        /// <summary>
        /// Raised once after _prgBar.ProgressBarMax has been set. The event carries only a new
        /// Object and empty EventArgs, so handlers read the maximum from the PrgBar passed into the
        /// method.
        /// </summary>
        public event EventHandler ProgressBarMax;
        /// <summary>
        /// Raised once per row or item processed, after the maximum has been announced through
        /// ProgressBarMax.
        /// </summary>
        public event EventHandler ProgressBar;

        #endregion

        #region - Constructors -

        /// <summary>
        /// Lazy accessor. The first read runs the private constructor, which also sets
        /// DataGateWay's connection string; later reads return the same object.
        /// </summary>
        public static Manager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Manager();
                }
                return instance;
            }
        }                                               // Singleton members

        /// <summary>
        /// Builds the working connection string from the "conn" entry in the configuration file.
        /// The constructor runs once, so the string is fixed until SetConnectionString or DbOpen's
        /// fallback replaces it.
        /// </summary>
        private Manager()                               // constructor is private to defeat unintended instantiation
        {
            // On a freshly created instance the reader field is still null, so this check only
            // matters if the field were set earlier.
            if (reader != null) reader.Close();
            String appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Prefixes the Data Source value with the user's roaming application-data folder. For
            // example, "Data Source=\bank.mdb" becomes "Data Source=<AppData>\bank.mdb". The
            // configured value must therefore be a path relative to that folder.
            String connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString.Replace("Data Source=", "Data Source=" + appData);
            DataGateWay.Instance.ConnectionString = connectionString;
        }

        #endregion

        #region - Method -

        #region - Connection -

        public String GetConnectionString()
        {
            return DataGateWay.Instance.ConnectionString;
        }

        /// <summary>
        /// Replaces the shared connection string for every later DataGateWay call. Unlike the
        /// constructor, it adds no application-data prefix.
        /// </summary>
        public void SetConnectionString(String conn)
        {
            DataGateWay.Instance.ConnectionString = conn;
        }

        /// <summary>
        /// Tests the current connection string by opening and closing a connection. It returns one
        /// of two Russian status messages instead of throwing.
        /// </summary>
        public String DbOpen()
        {
            try
            {
                DataGateWay.Instance.OleDbConnect();
            }
            catch
            {
                // After a failed open, it falls back to the raw configured string, without the
                // application-data prefix, so later calls try that location instead.
                DataGateWay.Instance.ConnectionString = ConfigurationManager.ConnectionStrings["conn"].ToString();
                return "База данных не найдена или не может быть открыта!";
            }
            finally
            {
                // Runs on both paths, including after the return in the catch block, so a
                // successful check still leaves the connection closed.
                DataGateWay.Instance.OleDbDisconnect();
            }
            return "База данных подключена!";
        }

        #endregion

        #region - Support -

        /// <summary>
        /// Returns the first item in the list whose Name equals _value, comparing by ordinal string
        /// equality. If nothing matches, the result stored by an earlier call comes back, or null
        /// if there was none, because the result lives in a field.
        /// </summary>
        public cmbItems SelectItem(ArrayList _cmbItems, String _value)
        {
            foreach (cmbItems item in _cmbItems)
            {
                if (item.Name == _value)
                {
                    _SelectItem = item;
                    break;
                }
            }

            return _SelectItem;
        }

        #endregion

        //***********************************  Общие методы для работы с бд  ***********************************//
        #region - Метод Запускает SQL-запрос типа Select -


        public bool isTable(String tblName)
        {
            // Reads the provider's table schema, then filters its TABLE_NAME column in memory with
            // a DataTable filter expression.
            _dt = DataGateWay.Instance.OleDbSchemaTable();
            // The name goes straight into the filter text; for example, "KART" yields
            // TABLE_NAME='KART'. True means at least one schema row matched.
            DataRow[] _dr = _dt.Select("TABLE_NAME='" + tblName + "'");

            return _dr.Length == 0 ? false : true;
        }

        /// <summary>
        /// Runs a single-value query and returns that value's text. A null scalar becomes an empty
        /// string. The result is also kept in _item.
        /// </summary>
        public String GetItem(String query)
        {
            Object scalar = null;

            scalar = DataGateWay.Instance.OleDbExecuteScalar(query);
            _item = scalar != null ? scalar.ToString() : string.Empty;

            return _item;
        }

        /// <summary>
        /// Reads combo-box items. A one-column result gives cmbItems(text), a two-column result
        /// gives cmbItems(first, second), and rows with any other column count add nothing.
        /// </summary>
        public ArrayList GetItems(String query)
        {

            _items = new ArrayList();

            reader = DataGateWay.Instance.OleDbExecuteReader(query);

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // Both checks run for every row, but FieldCount can match only one of them, so
                    // each row adds at most one item.
                    if (reader.FieldCount == 1) _items.Add(new cmbItems(reader[0].ToString()));
                    if (reader.FieldCount == 2) _items.Add(new cmbItems(reader[0].ToString(), reader[1].ToString()));
                }
            }
            reader.Close();
            return _items;
        }

        #endregion

        #region - Метод Запускает SQL-запрос типа Insert, Update и Delete -

        /// <summary>
        /// Runs an INSERT, UPDATE or DELETE text as given and returns its affected-row count, which
        /// is also left in ret.
        /// </summary>
        public int ScriptRun(String query)
        {
            ret = -1;

            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query);

            return ret;
        }

        #endregion

        #region - Метод для заполнения таблиц принадлежности -

        /// <summary>
        /// Builds chkItems pairs from the first two columns of each row. int.Parse throws
        /// FormatException if a value's text is empty or not an integer, for example a NULL column.
        /// </summary>
        public ArrayList GetChkItems(String query)
        {
            _items = new ArrayList();

            reader = DataGateWay.Instance.OleDbExecuteReader(query);

            while (reader.Read())
            {
                _items.Add(new chkItems(int.Parse(reader[0].ToString()), int.Parse(reader[1].ToString())));
            }
            reader.Close();

            return _items;
        }

        #endregion

        #region - Методы для работы с datagridview -

        #region - Метод: отображения таблицы tbl_KART в datagridview -

        /// <summary>
        /// Loads cards for the grid and numbers them for display. The progress maximum is announced
        /// before the loop and one tick is raised per row read.
        /// </summary>
        public List<tbl_KART> Get_tblKART(PrgBar prgBar, String query)
        {
            _prgBar = prgBar;
            _ListKart = new List<tbl_KART>();
            // The maximum counts every row of tbl_KART, not just the rows the given query selects.
            // A filtered query can therefore end before the bar reaches its maximum.
            _prgBar.ProgressBarMax = int.Parse(DataGateWay.Instance.OleDbExecuteScalar(@"SELECT Count(NUM) FROM tbl_KART").ToString());
            reader = DataGateWay.Instance.OleDbExecuteReader(query);

            if (ProgressBarMax != null)
                ProgressBarMax(new Object(), new EventArgs());

            int i = 0;
            while (reader.Read())
            {
                _ListKart.Add(Reader.tbl_KART(reader));// добавляет в список(конструктор класса)
                // SerNum is the 1-based display position in read order; the third row read gets
                // SerNum 3, whatever its NUM is.
                _ListKart[i].SerNum = i + 1;
                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
                i++;
            }
            reader.Close();

            return _ListKart;
        }

        #endregion

        #region - Метод: отображения выборки по ошибкам(tbl_KART) в datagridview -

        /// <summary>
        /// Reads rows of the error selection and numbers them 1, 2, 3… in read order by overwriting
        /// each item's ID.
        /// </summary>
        public List<KartError> GetKartError(String query)
        {
            List<KartError> _ListKart = new List<KartError>();

            reader = DataGateWay.Instance.OleDbExecuteReader(query);

            int i = 0;
            while (reader.Read())
            {
                _ListKart.Add(Reader.KartError(reader));
                _ListKart[i].ID = i + 1;
                i++;
            }
            reader.Close();

            return _ListKart;
        }

        #endregion

        #region - Метод: для импорта(экспорта) из банка данных в .xml -

        /// <summary>
        /// Gathers the cards matching the filters, plus their linked FAMILY, MOTHER, FATHER, TUVZ
        /// and DIA rows and the institution list, into one ExportData. Cards are renumbered 1..n in
        /// NUM order and the linked rows follow that renumbering, so an export can later be
        /// appended by InsertXmlKART with an offset. The caller's tblQuery object is changed: each
        /// text ends up with an ORDER BY clause appended.
        /// </summary>
        public ExportData ExportKART(int IdOBL_UVZ, int IdRAJON_UVZ, int NUVZ, String dtFrom, String dtTo, PrgBar prgBar, tblQuery query)
        {
            int ArrLength = 0;

            _IdOBL_UVZ = IdOBL_UVZ;
            _IdRAJON_UVZ = IdRAJON_UVZ;
            _NUVZ = NUVZ;
            _dtFrom = dtFrom;
            _dtTo = dtTo;
            _prgBar = prgBar;
            _query = query;
            _exd = new ExportData();

            _ListKart = new List<tbl_KART>();
            _ListFAMILY = new List<tbl_FAMILY>();
            _ListMOTHER = new List<tbl_MOTHER>();
            _ListFATHER = new List<tbl_FATHER>();
            _ListTUVZ = new List<tbl_TUVZ>();
            _ListDIA = new List<tbl_DIA>();
            _ListUVZNAME = new List<UVZNAME>();

            // ArrLength is the number of set filters and becomes the size of every parameter
            // array. For example, region 3, institution 12 and both dates set give 4, while no
            // filters give an empty array.
            if (_IdOBL_UVZ != 0) ArrLength++;
            if (_IdRAJON_UVZ != 0) ArrLength++;
            if (_NUVZ != 0) ArrLength++;
            if (_dtFrom != "  .  .") ArrLength++;
            if (_dtTo != "  .  .") ArrLength++;

            #region Заполнение ProgressBar

            // A fresh array is built before every execution, so each statement receives its own
            // parameter objects, always in the order region, district, institution, from-date,
            // to-date.
            objParamExport(ArrLength);
            // The progress maximum is the sum of seven row counts, each taken by wrapping a
            // selection text as a subquery. The counts run before ORDER BY is added to the texts.
            _prgBar.ProgressBarMax = int.Parse(DataGateWay.Instance.OleDbExecuteScalar("SELECT Count(NUM) FROM (" + query.tblKART + ")", objParams).ToString());
            objParamExport(ArrLength);
            _prgBar.ProgressBarMax = _prgBar.ProgressBarMax + int.Parse(DataGateWay.Instance.OleDbExecuteScalar("SELECT Count(NUM) FROM (" + query.tblFAMILY + ")", objParams).ToString());
            objParamExport(ArrLength);
            _prgBar.ProgressBarMax = _prgBar.ProgressBarMax + int.Parse(DataGateWay.Instance.OleDbExecuteScalar("SELECT Count(NUM) FROM (" + query.tblMOTHER + ")", objParams).ToString());
            objParamExport(ArrLength);
            _prgBar.ProgressBarMax = _prgBar.ProgressBarMax + int.Parse(DataGateWay.Instance.OleDbExecuteScalar("SELECT Count(NUM) FROM (" + query.tblFATHER + ")", objParams).ToString());
            objParamExport(ArrLength);
            _prgBar.ProgressBarMax = _prgBar.ProgressBarMax + int.Parse(DataGateWay.Instance.OleDbExecuteScalar("SELECT Count(NUM) FROM (" + query.tblTUVZ + ")", objParams).ToString());
            objParamExport(ArrLength);
            _prgBar.ProgressBarMax = _prgBar.ProgressBarMax + int.Parse(DataGateWay.Instance.OleDbExecuteScalar("SELECT Count(NUM) FROM (" + query.tblDIA + ")", objParams).ToString());
            objParamExport(ArrLength);
            _prgBar.ProgressBarMax = _prgBar.ProgressBarMax + int.Parse(DataGateWay.Instance.OleDbExecuteScalar("SELECT Count(NNP) FROM (" + query.tblUVZNAME + ")", objParams).ToString());

            if (ProgressBarMax != null)
                ProgressBarMax(new Object(), new EventArgs());

            #endregion

            #region Заполнение список таблицы КАРТА

            // ORDER BY is appended only after the counts. Passing the same tblQuery object into a
            // second call appends another ORDER BY clause.
            query.tblKART = query.tblKART + " ORDER BY k.NUM";
            query.tblFAMILY = query.tblFAMILY + " ORDER BY fm.NUM, fm.FAMILY";
            query.tblMOTHER = query.tblMOTHER + " ORDER BY m.NUM, m.MOTHER";
            query.tblFATHER = query.tblFATHER + " ORDER BY f.NUM, f.FATHER";
            query.tblTUVZ = query.tblTUVZ + " ORDER BY t.NUM, t.TUVZ, t.idVid";
            query.tblDIA = query.tblDIA + " ORDER BY d.NUM, d.DIA, d.idSubDIA";
            query.tblUVZNAME = query.tblUVZNAME + " ORDER BY u.KOBL, u.KRAJON, u.NNP";

            NUM = 0;
            // Maps each new sequential number (the key) to the card's original NUM (the value).
            // Linked rows are translated through it below.
            Dictionary<int, int> lstNum = new Dictionary<int, int>();
            objParamExport(ArrLength);
            reader = DataGateWay.Instance.OleDbExecuteReader(query.tblKART, objParams);
            while (reader.Read())
            {
                // Cards come in NUM order. Originals 17, 42 and 90 become 1, 2 and 3, and lstNum
                // holds {1:17, 2:42, 3:90}.
                NUM++;
                tbl_KART kart = Reader.tbl_KART(reader);
                lstNum.Add(NUM, kart.NUM);
                kart.NUM = NUM;
                _ListKart.Add(kart);

                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            _exd.listKart = _ListKart;
            reader.Close();
            if (reader != null) reader = null;

            #endregion

            #region Заполнение список таблицы ПРИНАДЛЕЖНОСТЬ(cемья)

            objParamExport(ArrLength);
            reader = DataGateWay.Instance.OleDbExecuteReader(query.tblFAMILY, objParams);
            while (reader.Read())
            {
                tbl_FAMILY fm = Reader.tbl_FAMILY(reader);
                // A linear scan over every pair rewrites a linked row's NUM from the original to
                // the new number; with the map above, a FAMILY row with NUM 42 becomes 2. A row
                // whose NUM is not in the map keeps its original value.
                foreach (KeyValuePair<int, int> item in lstNum)
                {
                    if (item.Value == fm.NUM) fm.NUM = item.Key;
                }
                _ListFAMILY.Add(fm);
                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            _exd.listFAMILY = _ListFAMILY;
            reader.Close();
            if (reader != null) reader = null;

            #endregion

            #region Заполнение список таблицы ПРИНАДЛЕЖНОСТЬ(мать)

            objParamExport(ArrLength);
            reader = DataGateWay.Instance.OleDbExecuteReader(query.tblMOTHER, objParams);
            while (reader.Read())
            {
                tbl_MOTHER mm = Reader.tbl_MOTHER(reader);
                foreach (KeyValuePair<int, int> item in lstNum)
                {
                    if (item.Value == mm.NUM) mm.NUM = item.Key;
                }
                _ListMOTHER.Add(mm);
                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            _exd.listMOTHER = _ListMOTHER;
            reader.Close();
            if (reader != null) reader = null;

            #endregion

            #region Заполнение список таблицы ПРИНАДЛЕЖНОСТЬ(отец)

            objParamExport(ArrLength);
            reader = DataGateWay.Instance.OleDbExecuteReader(query.tblFATHER, objParams);
            while (reader.Read())
            {
                tbl_FATHER ff = Reader.tbl_FATHER(reader);
                foreach (KeyValuePair<int, int> item in lstNum)
                {
                    if (item.Value == ff.NUM) ff.NUM = item.Key;
                }
                _ListFATHER.Add(ff);
                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            _exd.listFATHER = _ListFATHER;
            reader.Close();
            if (reader != null) reader = null;

            #endregion

            #region Заполнение список таблицы ПРИНАДЛЕЖНОСТЬ(ТУВЗ)

            objParamExport(ArrLength);
            reader = DataGateWay.Instance.OleDbExecuteReader(query.tblTUVZ, objParams);
            while (reader.Read())
            {
                tbl_TUVZ ttvz = Reader.tbl_TUVZ(reader);
                foreach (KeyValuePair<int, int> item in lstNum)
                {
                    if (item.Value == ttvz.NUM) ttvz.NUM = item.Key;
                }
                _ListTUVZ.Add(ttvz);
                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            _exd.listTUVZ = _ListTUVZ;
            reader.Close();
            if (reader != null) reader = null;

            #endregion

            #region Заполнение список таблицы ПРИНАДЛЕЖНОСТЬ(дефект)

            objParamExport(ArrLength);
            reader = DataGateWay.Instance.OleDbExecuteReader(query.tblDIA, objParams);
            while (reader.Read())
            {
                tbl_DIA dia = Reader.tbl_DIA(reader);
                foreach (KeyValuePair<int, int> item in lstNum)
                {
                    if (item.Value == dia.NUM) dia.NUM = item.Key;
                }
                _ListDIA.Add(dia);
                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            _exd.listDIA = _ListDIA;
            reader.Close();
            if (reader != null) reader = null;

            #endregion

            #region Заполнение список таблицы УЧРЕЖДЕНИЙ

            objParamExport(ArrLength);
            reader = DataGateWay.Instance.OleDbExecuteReader(query.tblUVZNAME, objParams);
            while (reader.Read())
            {
                // Institution rows are copied as read. They are not linked by card number, so they
                // need no translation.
                _ListUVZNAME.Add(Reader.UVZNAME(reader));
                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            _exd.listUVZNAME = _ListUVZNAME;

            #endregion

            // Closes the institution reader. The earlier readers were already closed at the end of
            // their own blocks.
            reader.Close();

            return _exd;
        }

        #endregion

        #region - Метод: для работы с таблицами -

        /// <summary>
        /// Imports a dBase file into the current Access database as a table named after the file.
        /// Any existing table of that name is dropped first. The transfer goes through the Access
        /// automation object, not through DataGateWay.
        /// </summary>
        public void ImportDbf(string fileName, string pathName)
        {
            ret = -1;

            string connectionString = DataGateWay.Instance.ConnectionString;
            int index = connectionString.IndexOf("Data Source");
            // 12 is the length of "Data Source=". The rest of the string is taken as the database
            // path, for example "…;Data Source=C:\db\bank.mdb" gives "C:\db\bank.mdb". This only
            // yields a bare path when Data Source is the last key in the connection string.
            string path = connectionString.Substring(index + 12);

            // The table name is the file name up to its first dot, so "KART.DBF" gives "KART". A
            // name without a dot makes IndexOf return -1, and Substring then throws.
            string tblName = fileName.Substring(0, fileName.IndexOf("."));

            _dt = DataGateWay.Instance.OleDbSchemaTable();
            DataRow[] _dr = _dt.Select("TABLE_NAME='" + tblName + "'");

            // Dropping the old table first lets the transfer create the table under exactly
            // tblName.
            if (_dr.Length != 0)
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(@"DROP TABLE " + tblName);

            Application app = null;
            app = new Microsoft.Office.Interop.Access.ApplicationClass();
            try
            {
                // The second argument opens the database exclusively, with an empty password.
                app.OpenCurrentDatabase(path, true, "");
                // Imports the file fileName from the folder pathName using the "dBase III" format,
                // as a table named tblName.
                app.DoCmd.TransferDatabase(Microsoft.Office.Interop.Access.AcDataTransferType.acImport, "dBase III", pathName, Microsoft.Office.Interop.Access.AcObjectType.acTable, fileName, tblName);
                app.CloseCurrentDatabase();
            }
            finally
            {
                // Quitting closes a database still open after a failed transfer.
                app.Quit();
                // Releases the COM wrapper after Quit, whether the transfer succeeded or not.
                if (Marshal.IsComObject(app)) Marshal.ReleaseComObject(app);
            }
        }

        /// <summary>
        /// Recodes region numbers in KART.OBL or UVZNAME.KOBL in place: 5, 8, 15, 21, 30, 33 and 38
        /// become 1 to 7 in that order. In Access, SWITCH yields Null when no pair matches, so any
        /// other value below 40 becomes Null; values of 40 or more are untouched. Any other tbl
        /// value runs nothing and returns whatever ret held before.
        /// </summary>
        public int UpdateObl(String tbl)
        {
            switch (tbl)
            {
                case "KART":
                    // Running this again recodes the values produced by the first pass, because
                    // the WHERE clause still selects them.
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(@"UPDATE KART SET KART.OBL = SWITCH(KART.OBL=5,1,KART.OBL=8,2,KART.OBL=15,3,KART.OBL=21,4,KART.OBL=30,5,KART.OBL=33,6,KART.OBL=38,7) WHERE KART.OBL<40");
                    break;
                case "UVZNAME":
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(@"UPDATE UVZNAME SET UVZNAME.KOBL = SWITCH(UVZNAME.KOBL=5,1,UVZNAME.KOBL=8,2,UVZNAME.KOBL=15,3,UVZNAME.KOBL=21,4,UVZNAME.KOBL=30,5,UVZNAME.KOBL=33,6,UVZNAME.KOBL=38,7) WHERE UVZNAME.KOBL<40");
                    break;
            }

            return ret;
        }

        #endregion

        #region - Методы для таблицы tbl_KART -

        #region - Метод: для добавления данных в tbl_KART -

        /// <summary>
        /// Copies every row of the KART table into tbl_KART, giving each new card the next number
        /// after the current maximum. Its TUVZ, DIA, FAMILY, MOTHER and FATHER codes are spread
        /// into the linked tables. A row identical to an existing card is skipped but still
        /// advances the progress bar.
        /// </summary>
        public String InsertKART(PrgBar prgBar)
        {
            _prgBar = prgBar;
            _kart = new KART();
            ret = -1;

            // When the scalar's text is empty, as a DBNull's is for MAX over an empty table,
            // numbering starts from 0 and the first card gets 1.
            String _num = DataGateWay.Instance.OleDbExecuteScalar(@"SELECT MAX(NUM) FROM tbl_KART").ToString();
            NUM = _num != string.Empty ? int.Parse(_num) : 0;
            _dt = DataGateWay.Instance.OleDbDataTable(@"SELECT k.NUM, k.DATE_INB, k.OBL, k.RAJON, k.NP, k.NUVZ, k.SEX, k.FIO, k.DATE_BORN, k.AREA_BORN, k.NP_BORN, k.TUVZ1, k.TUVZ2, k.CLASS, k.KURS, k.DIA1, DIA2, k.DATE_U, k.INV, k.NED1, k.NED2, k.DATE_RED, k.OSH, k.LEARN_CKRO, k.LOCALITY, k.TRANSPORT, k.CARE, k.FAMILY_TYP, k.FAMILY, k.MOTHER, k.FATHER, k.LEARN_UVZ FROM KART AS k ORDER BY k.NUM ");
            _prgBar.ProgressBarMax = _dt.Rows.Count;

            if (ProgressBarMax != null)
                ProgressBarMax(new Object(), new EventArgs());

            foreach (DataRow item in _dt.Rows)
            {
                int NudKod = 0;

                _kart = Reader.KART(item);
                objParamKart();
                // The duplicate test compares the 24 data columns. "@NUM=@NUM" compares the
                // parameter with itself, so the card number does not limit the match.
                query = @"SELECT COUNT(NUM) FROM tbl_KART WHERE (@NUM=@NUM) AND (DATE_INB = @DATE_INB) AND (IdOBL_UVZ = @IdOBL_UVZ) AND (IdRAJON_UVZ = @IdRAJON_UVZ) AND (NP_UVZ = @NP_UVZ) AND (NUVZ = @NUVZ) AND (SEX = @SEX) AND (FIO = @FIO) AND (DATE_BORN = @DATE_BORN) AND (IdOBL_BORN = @IdOBL_BORN) AND (IdRAJON_BORN = @IdRAJON_BORN) AND (NP_BORN = @NP_BORN) AND (CLASS = @CLASS) AND (KURS = @KURS) AND (DATE_U = @DATE_U) AND (IdINV = @IdINV) AND (NED = @NED) AND (DATE_RED = @DATE_RED) AND (OSH = @OSH) AND (IdLEARN_CKRO = @IdLEARN_CKRO) AND (IdLOCALITY = @IdLOCALITY) AND (IdTRANSPORT = @IdTRANSPORT) AND (IdCARE = @IdCARE) AND (IdFAMILY_TYP = @IdFAMILY_TYP) AND (IdLEARN_UVZ = @IdLEARN_UVZ)";
                NudKod = int.Parse(DataGateWay.Instance.OleDbExecuteScalar(query, objParams).ToString());
                if (NudKod == 0)
                {
                    // NUM is advanced before the parameters are rebuilt. The insert and the
                    // objParamTUVZ(int)/objParamDIA(int) calls below all read this field, which
                    // ties the linked rows to the new card.
                    NUM++;
                    objParamKart();
                    query = @"INSERT INTO tbl_KART " +
                            " (NUM, DATE_INB, IdOBL_UVZ, IdRAJON_UVZ, NP_UVZ, NUVZ, SEX, FIO, DATE_BORN, IdOBL_BORN, IdRAJON_BORN, NP_BORN, CLASS, KURS, DATE_U, IdINV, NED, DATE_RED, OSH, IdLEARN_CKRO, IdLOCALITY, IdTRANSPORT, IdCARE, IdFAMILY_TYP, IdLEARN_UVZ) " +
                            " VALUES " +
                            " (@NUM, @DATE_INB, @IdOBL_UVZ, @IdRAJON_UVZ, @NP_UVZ, @NUVZ, @SEX, @FIO, @DATE_BORN, @IdOBL_BORN, @IdRAJON_BORN, @NP_BORN, @CLASS, @KURS, @DATE_U, @IdINV, @NED, @DATE_RED, @OSH, @IdLEARN_CKRO, @IdLOCALITY, @IdTRANSPORT, @IdCARE, @IdFAMILY_TYP, @IdLEARN_UVZ);";
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                    // Code 0 means no value, and no row is written. Each non-zero code is
                    // translated to a pair by objParamTUVZ(int), or by objParamDIA(int) for the
                    // DIA codes.
                    if (_kart.TUVZ1 != 0)
                    {
                        objParamTUVZ(_kart.TUVZ1);
                        query = @"INSERT INTO tbl_TUVZ (NUM, TUVZ, idVid) VALUES (@NUM, @TUVZ, @idVid);";
                        ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                    }
                    if (_kart.TUVZ2 != 0)
                    {
                        objParamTUVZ(_kart.TUVZ2);
                        query = @"INSERT INTO tbl_TUVZ (NUM, TUVZ, idVid) VALUES (@NUM, @TUVZ, @idVid);";
                        ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                    }
                    if (_kart.DIA1 != 0)
                    {
                        objParamDIA(_kart.DIA1);
                        query = @"INSERT INTO tbl_DIA (NUM, DIA, idSubDIA) VALUES (@NUM, @DIA, @idSubDIA);";
                        ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                    }
                    if (_kart.DIA2 != 0)
                    {
                        objParamDIA(_kart.DIA2);
                        query = @"INSERT INTO tbl_DIA (NUM, DIA, idSubDIA) VALUES (@NUM, @DIA, @idSubDIA);";
                        ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                    }
                    if (_kart.FAMILY != string.Empty)
                    {
                        // Only ids 1 and 2 are accepted for FAMILY, and ids 1 to 9 for MOTHER and
                        // FATHER below. Other ids in the parsed lists are skipped silently.
                        objParams = new OleDbParameter[2];
                        foreach (int _ID in _kart.IdFAMILY)
                        {
                            if (_ID > 0 && _ID < 3)
                            {
                                objParams[0] = new OleDbParameter("@NUM", NUM);
                                objParams[1] = new OleDbParameter("@FAMILY", _ID);
                                query = @"INSERT INTO tbl_FAMILY (NUM, FAMILY) VALUES (@NUM, @FAMILY);";
                                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                            }
                        }
                    }
                    if (_kart.MOTHER != string.Empty)
                    {
                        objParams = new OleDbParameter[2];
                        foreach (int _ID in _kart.IdMOTHER)
                        {
                            if (_ID > 0 && _ID < 10)
                            {
                                objParams[0] = new OleDbParameter("@NUM", NUM);
                                objParams[1] = new OleDbParameter("@MOTHER", _ID);
                                query = @"INSERT INTO tbl_MOTHER (NUM, MOTHER) VALUES (@NUM, @MOTHER);";
                                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                            }
                        }
                    }
                    if (_kart.FATHER != string.Empty)
                    {
                        objParams = new OleDbParameter[2];
                        foreach (int _ID in _kart.IdFATHER)
                        {
                            if (_ID > 0 && _ID < 10)
                            {
                                objParams[0] = new OleDbParameter("@NUM", NUM);
                                objParams[1] = new OleDbParameter("@FATHER", _ID);
                                query = @"INSERT INTO tbl_FATHER (NUM, FATHER) VALUES (@NUM, @FATHER);";
                                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                            }
                        }
                    }
                }

                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            // The message reflects only the last statement run. If the final KART row was a
            // duplicate, ret still holds the result of the last earlier insert, and with no
            // inserts at all it stays -1.
            result = ret != 1 ? "Импорт в таблицу tbl_KART не осуществлен!" : "Импорт прошел успешно!";
            return result;
        }

        #endregion

        #region - Метод: для импорта из файла .xml -

        /// <summary>
        /// Appends an XML export produced by ExportKART to the database. Cards get fresh numbers
        /// above the current maximum, and linked rows are shifted by the same offset. Institutions
        /// are inserted, or passed to EditUVZNAME when one with the same codes exists. On success
        /// the source file is renamed, and the returned text reports the counts.
        /// </summary>
        public StringBuilder InsertXmlKART(String path, PrgBar prgBar)
        {
            int NoNum = 0;
            int NoNed = 0;
            strErr = new StringBuilder();

            _query = new tblQuery();
            #region sql-strings
            // Insert texts for each table. The parameter arrays built below follow the column
            // order written here.
            _query.tblKART = @"INSERT INTO tbl_KART " +
                            " (NUM, FIO, DATE_BORN, SEX, IdOBL_BORN, IdRAJON_BORN, NP_BORN, IdLOCALITY, PHONE_BORN, FioM, FioF, IdCARE, IdFAMILY_TYP, IdOBL_UVZ, IdRAJON_UVZ, NUVZ, CLASS, KURS, NP_UVZ, IdLEARN_CKRO, IdLEARN_UVZ, IdTRANSPORT, IdTEX_SREDSTVA, IdINV, DATE_U, DATE_ReU, DATE_INB, NED, DATE_RED, OSH, Life) " +
                            " VALUES " +
                            " (@NUM, @FIO, @DATE_BORN, @SEX, @IdOBL_BORN, @IdRAJON_BORN, @NP_BORN, @IdLOCALITY, @PHONE_BORN, @FioM, @FioF, @IdCARE, @IdFAMILY_TYP, @IdOBL_UVZ, @IdRAJON_UVZ, @NUVZ, @CLASS, @KURS, @NP_UVZ, @IdLEARN_CKRO, @IdLEARN_UVZ, @IdTRANSPORT, @IdTEX_SREDSTVA, @IdINV, @DATE_U, @DATE_ReU, @DATE_INB, @NED, @DATE_RED, @OSH, @Life);";
            _query.tblFAMILY = @"INSERT INTO tbl_FAMILY (NUM, FAMILY) VALUES (@NUM, @FAMILY);";
            _query.tblMOTHER = @"INSERT INTO tbl_MOTHER (NUM, MOTHER) VALUES (@NUM, @MOTHER);";
            _query.tblFATHER = @"INSERT INTO tbl_FATHER (NUM, FATHER) VALUES (@NUM, @FATHER);";
            _query.tblTUVZ = @"INSERT INTO tbl_TUVZ (NUM, TUVZ, idVid) VALUES (@NUM, @TUVZ, @idVid);";
            _query.tblDIA = @"INSERT INTO tbl_DIA (NUM, DIA, idSubDIA) VALUES (@NUM, @DIA, @idSubDIA);";
            _query.tblUVZNAME = @"INSERT INTO tbl_UVZNAME (KOBL, KRAJON, NNP, NAME) VALUES (@KOBL, @KRAJON, @NNP, @NAME);";
            #endregion

            ExportData _exd = null;

            _prgBar = prgBar;
            ret = -1;

            #region Загружаем базу в объект _exd

            XmlSerializer mySerializer = new XmlSerializer(typeof(ExportData));
            StreamReader myReader = File.OpenText(path);
            // Read before deserializing, this maximum becomes MaxNum, the offset added to every
            // linked row's card number.
            String _num = DataGateWay.Instance.OleDbExecuteScalar(@"SELECT MAX(NUM) FROM tbl_KART").ToString();
            NUM = _num != string.Empty ? int.Parse(_num) : 0;
            int MaxNum = NUM;
            try
            {
                // With DTD processing prohibited and no resolver, a document containing a DTD
                // fails here and is reported through the catch block.
                XmlReader xmlReader = XmlReader.Create(myReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                _exd = (ExportData)mySerializer.Deserialize(xmlReader);
            }
            catch (Exception exc)
            {
                strErr.Append("Информация не была импортирована. Ошибка данных: " + exc.ToString());
                strErr.Append("\n");
            }
            finally
            {
                myReader.Close();
            }

            // A failed deserialization returns only the error text. Nothing has been written and
            // the file keeps its name.
            if (_exd == null)
                return strErr;

            #endregion

            // One tick is expected per item in all seven lists, institutions included.
            _prgBar.ProgressBarMax = _exd.listKart.Count + _exd.listFAMILY.Count + _exd.listMOTHER.Count + _exd.listFATHER.Count + _exd.listTUVZ.Count + _exd.listDIA.Count + _exd.listUVZNAME.Count;
            if (ProgressBarMax != null)
                ProgressBarMax(new Object(), new EventArgs());

            #region Сортировка по 1 столбцу в Лист-е

            // Sorting the lists by NUM gives cards their new numbers in the same order they had in
            // the export file.
            _exd.listKart.Sort(delegate(tbl_KART x1, tbl_KART x2)
                                    {
                                        return x1.NUM.CompareTo(x2.NUM);
                                    });
            _exd.listFAMILY.Sort(delegate(tbl_FAMILY x1, tbl_FAMILY x2)
                                    {
                                        return x1.NUM.CompareTo(x2.NUM);
                                    });
            _exd.listMOTHER.Sort(delegate(tbl_MOTHER x1, tbl_MOTHER x2)
                                    {
                                        return x1.NUM.CompareTo(x2.NUM);
                                    });
            _exd.listFATHER.Sort(delegate(tbl_FATHER x1, tbl_FATHER x2)
                                    {
                                        return x1.NUM.CompareTo(x2.NUM);
                                    });
            _exd.listTUVZ.Sort(delegate(tbl_TUVZ x1, tbl_TUVZ x2)
                                    {
                                        return x1.NUM.CompareTo(x2.NUM);
                                    });
            _exd.listDIA.Sort(delegate(tbl_DIA x1, tbl_DIA x2)
                                    {
                                        return x1.NUM.CompareTo(x2.NUM);
                                    });

            #endregion

            try
            {
                DataGateWay.Instance.OleDbConnect();

                // Cards are numbered MaxNum+1, MaxNum+2… in sorted order. This matches the shifted
                // linked rows only when the file's card numbers run 1..n, as ExportKART writes
                // them.
                foreach (tbl_KART Kart in _exd.listKart)
                {
                    _tblKart = Kart;
                    NUM++;
                    _tblKart.NUM = NUM;
                    objParam_tblKart();
                    // The whole card loop runs inside one OleDbConnect/OleDbDisconnect pair, and
                    // each linked table below gets its own pair. An exception in any block is
                    // rethrown as ApplicationException; tables finished earlier have already been
                    // written, and the file is not renamed.
                    ret = DataGateWay.Instance.OleDbExecuteObjectDataQuery(_query.tblKART, objParams);
                    NoNum++;
                    if (ProgressBar != null)
                        ProgressBar(new Object(), new EventArgs());
                    // Clearing the field after each statement means nothing from this loop is left
                    // in objParams.
                    objParams = null;
                }
                strErr.Append("Импортировано карточек: " + NoNum + "\n");
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                DataGateWay.Instance.OleDbDisconnect();
            }

            try
            {
                DataGateWay.Instance.OleDbConnect();

                foreach (tbl_FAMILY Fm in _exd.listFAMILY)
                {
                    // Linked rows are shifted by the same offset as the cards. With MaxNum 100, a
                    // FAMILY row for exported card 2 is stored under 102, which is the card
                    // inserted second.
                    int num = Fm.NUM + MaxNum;
                    objParams = new OleDbParameter[2];
                    objParams[0] = new OleDbParameter("@NUM", num);
                    objParams[1] = new OleDbParameter("@FAMILY", Fm.FAMILY);
                    ret = DataGateWay.Instance.OleDbExecuteObjectDataQuery(_query.tblFAMILY, objParams);
                    if (ProgressBar != null)
                        ProgressBar(new Object(), new EventArgs());
                    objParams = null;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                DataGateWay.Instance.OleDbDisconnect();
                // Forces a full garbage collection and waits for pending finalizers before the
                // next table's block opens its connection.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            try
            {
                DataGateWay.Instance.OleDbConnect();

                foreach (tbl_MOTHER Mm in _exd.listMOTHER)
                {
                    int num = Mm.NUM + MaxNum;
                    objParams = new OleDbParameter[2];
                    objParams[0] = new OleDbParameter("@NUM", num);
                    objParams[1] = new OleDbParameter("@MOTHER", Mm.MOTHER);
                    ret = DataGateWay.Instance.OleDbExecuteObjectDataQuery(_query.tblMOTHER, objParams);
                    if (ProgressBar != null)
                        ProgressBar(new Object(), new EventArgs());
                    objParams = null;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                DataGateWay.Instance.OleDbDisconnect();
            }

            try
            {
                DataGateWay.Instance.OleDbConnect();

                foreach (tbl_FATHER Ff in _exd.listFATHER)
                {
                    int num = Ff.NUM + MaxNum;
                    objParams = new OleDbParameter[2];
                    objParams[0] = new OleDbParameter("@NUM", num);
                    objParams[1] = new OleDbParameter("@FATHER", Ff.FATHER);
                    ret = DataGateWay.Instance.OleDbExecuteObjectDataQuery(_query.tblFATHER, objParams);
                    if (ProgressBar != null)
                        ProgressBar(new Object(), new EventArgs());
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                DataGateWay.Instance.OleDbDisconnect();
            }

            try
            {
                DataGateWay.Instance.OleDbConnect();

                foreach (tbl_TUVZ TUVZ in _exd.listTUVZ)
                {
                    int num = TUVZ.NUM + MaxNum;
                    objParams = new OleDbParameter[3];
                    objParams[0] = new OleDbParameter("@NUM", num);
                    objParams[1] = new OleDbParameter("@TUVZ", TUVZ.TUVZ);
                    objParams[2] = new OleDbParameter("@idVid", TUVZ.idVid);
                    ret = DataGateWay.Instance.OleDbExecuteObjectDataQuery(_query.tblTUVZ, objParams);
                    if (ProgressBar != null)
                        ProgressBar(new Object(), new EventArgs());
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                DataGateWay.Instance.OleDbDisconnect();
            }

            try
            {
                DataGateWay.Instance.OleDbConnect();
                foreach (tbl_DIA DIA in _exd.listDIA)
                {
                    int num = DIA.NUM + MaxNum;
                    objParams = new OleDbParameter[3];
                    objParams[0] = new OleDbParameter("@NUM", num);
                    objParams[1] = new OleDbParameter("@DIA", DIA.DIA);
                    objParams[2] = new OleDbParameter("@idSubDIA", DIA.idSubDIA);
                    ret = DataGateWay.Instance.OleDbExecuteObjectDataQuery(_query.tblDIA, objParams);
                    if (ProgressBar != null)
                        ProgressBar(new Object(), new EventArgs());
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                DataGateWay.Instance.OleDbDisconnect();
            }

            // The counters are reused for institutions: NoNum counts new rows and NoNed counts
            // those that already existed.
            NoNum = 0;
            NoNed = 0;
            foreach (UVZNAME _Uvz in _exd.listUVZNAME)
            {
                _uvzname = _Uvz;
                int NudUch = 0;
                objParamUVZNAME();
                // "@NAME = @NAME" compares the parameter with itself, so an institution counts as
                // existing when its region, district and NNP codes match, whatever its name.
                query = @"SELECT COUNT(NNP) FROM tbl_UVZNAME WHERE (KOBL = @KOBL) AND (KRAJON = @KRAJON) AND (NNP = @NNP) AND (@NAME = @NAME)";
                NudUch = int.Parse(DataGateWay.Instance.OleDbExecuteScalar(query, objParams).ToString());
                if (NudUch == 0)
                {
                    objParamUVZNAME();
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(_query.tblUVZNAME, objParams);
                    NoNum++;
                }
                else
                {
                    // An existing institution is handed to EditUVZNAME, which renames it only if
                    // no row with these codes and this exact name already exists. Its message is
                    // discarded.
                    EditUVZNAME(_uvzname);
                    NoNed++;
                }

                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            strErr.Append("Импортировано учреждений: " + NoNum + "\n");
            strErr.Append("Продублированных учреждений: " + NoNed + "\n");
            strErr.Append("Всего учреждений: " + _exd.listUVZNAME.Count + "\n");

            // Inserts a marker just before the last four characters, so "bank.xml" becomes
            // "bank(Импортирован!!!).xml". This assumes a three-letter extension.
            String newPathName = path.Insert(path.Length - 4, "(Импортирован!!!)");
            // File.Move throws IOException if a file with the new name already exists. All inserts
            // have been made by then.
            File.Move(path, newPathName);

            return strErr;
        }

        #endregion

        #region - Метод: для таблицы tbl_KART -

        /// <summary>
        /// Adds one card entered on screen, plus its linked rows. The card gets number MAX(NUM)+1,
        /// which is written back into the passed object. An identical card already present returns
        /// a message and writes nothing.
        /// </summary>
        public String InsertKART(tbl_KART tblKart)
        {
            int NudKod = 0;
            _tblKart = tblKart;

            ret = -1;

            String _num = DataGateWay.Instance.OleDbExecuteScalar(@"SELECT MAX(NUM) FROM tbl_KART").ToString();
            NUM = _num != string.Empty ? int.Parse(_num) : 0;
            // Setting NUM on the passed object lets objParam_tblKart and the
            // objParamFAMILY…objParamDIA builders below all read the same new number.
            _tblKart.NUM = NUM + 1;

            objParam_tblKart();
            // The duplicate test matches every data column. Optional columns also match when the
            // stored value is NULL, and "@NUM=@NUM" keeps the new number from affecting the match.
            query = @"SELECT COUNT(NUM) FROM tbl_KART WHERE (@NUM=@NUM) AND (FIO = @FIO) AND (DATE_BORN = @DATE_BORN) AND (SEX = @SEX) AND (IdOBL_BORN = @IdOBL_BORN) AND (IdRAJON_BORN = @IdRAJON_BORN) AND (NP_BORN = @NP_BORN) AND (IdLOCALITY = @IdLOCALITY) AND ((PHONE_BORN = @PHONE_BORN) OR (PHONE_BORN IS NULL)) AND ((FioM = @FioM) OR (FioM IS NULL)) AND ((FioF = @FioF) OR (FioF IS NULL))  AND (IdCARE = @IdCARE) AND (IdFAMILY_TYP = @IdFAMILY_TYP) AND (IdOBL_UVZ = @IdOBL_UVZ) AND (IdRAJON_UVZ = @IdRAJON_UVZ) AND (NUVZ = @NUVZ) AND (CLASS = @CLASS) AND (KURS = @KURS) AND (NP_UVZ = @NP_UVZ) AND (IdLEARN_CKRO = @IdLEARN_CKRO) AND (IdLEARN_UVZ = @IdLEARN_UVZ) AND (IdTRANSPORT = @IdTRANSPORT) AND (IdTEX_SREDSTVA = @IdTEX_SREDSTVA) AND (IdINV = @IdINV) AND (DATE_U = @DATE_U) AND ((DATE_ReU = @DATE_ReU) OR (DATE_ReU IS NULL)) AND (DATE_INB = @DATE_INB) AND ((NED = @NED) OR (NED IS NULL)) AND (DATE_RED = @DATE_RED) AND ((OSH = @OSH) OR (OSH IS NULL)) AND ((Life = @Life) OR (Life IS NULL))";
            NudKod = int.Parse(DataGateWay.Instance.OleDbExecuteScalar(query, objParams).ToString());
            if (NudKod == 0)
            {
                objParam_tblKart();
                query = @"INSERT INTO tbl_KART " +
                        " (NUM, FIO, DATE_BORN, SEX, IdOBL_BORN, IdRAJON_BORN, NP_BORN, IdLOCALITY, PHONE_BORN, FioM, FioF, IdCARE, IdFAMILY_TYP, IdOBL_UVZ, IdRAJON_UVZ, NUVZ, CLASS, KURS, NP_UVZ, IdLEARN_CKRO, IdLEARN_UVZ, IdTRANSPORT, IdTEX_SREDSTVA, IdINV, DATE_U, DATE_ReU, DATE_INB, NED, DATE_RED, OSH, Life) " +
                        " VALUES " +
                        " (@NUM, @FIO, @DATE_BORN, @SEX, @IdOBL_BORN, @IdRAJON_BORN, @NP_BORN, @IdLOCALITY, @PHONE_BORN, @FioM, @FioF, @IdCARE, @IdFAMILY_TYP, @IdOBL_UVZ, @IdRAJON_UVZ, @NUVZ, @CLASS, @KURS, @NP_UVZ, @IdLEARN_CKRO, @IdLEARN_UVZ, @IdTRANSPORT, @IdTEX_SREDSTVA, @IdINV, @DATE_U, @DATE_ReU, @DATE_INB, @NED, @DATE_RED, @OSH, @Life);";
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);

                // Each cmbItems Value is parsed as an integer id. Non-numeric text makes int.Parse
                // throw after the card row has already been inserted.
                foreach (cmbItems _ID in _tblKart.FAMILY)
                {
                    objParamFAMILY(int.Parse(_ID.Value));
                    query = @"INSERT INTO tbl_FAMILY (NUM, FAMILY) VALUES (@NUM, @FAMILY);";
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                }

                foreach (cmbItems _ID in _tblKart.MOTHER)
                {
                    objParamMOTHER(int.Parse(_ID.Value));
                    query = @"INSERT INTO tbl_MOTHER (NUM, MOTHER) VALUES (@NUM, @MOTHER);";
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                }

                foreach (cmbItems _ID in _tblKart.FATHER)
                {
                    objParamFATHER(int.Parse(_ID.Value));
                    query = @"INSERT INTO tbl_FATHER (NUM, FATHER) VALUES (@NUM, @FATHER);";
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                }

                foreach (chkItems _ID in _tblKart.Tuvz)
                {
                    objParamTUVZ(_ID);
                    query = @"INSERT INTO tbl_TUVZ (NUM, TUVZ, idVid) VALUES (@NUM, @TUVZ, @idVid);";
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                }

                foreach (chkItems _ID in _tblKart.Dia)
                {
                    objParamDIA(_ID);
                    query = @"INSERT INTO tbl_DIA (NUM, DIA, idSubDIA) VALUES (@NUM, @DIA, @idSubDIA);";
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                }
            }
            else
            {
                result = "Такая карточка уже существует!";
                return result;
            }
            // ret holds the last statement run, so with linked rows present the message depends on
            // the last linked insert, not on the card insert.
            result = ret != 1 ? "Не получилось создать новую карточку!" : "Новая карточка добавлена в банк данных!";
            return result;
        }

        #endregion

        #region - Метод: для таблицы tbl_KART -

        /// <summary>
        /// Updates a card by NUM, then replaces its linked rows by deleting all of them and
        /// inserting the current lists. The success message depends only on the card update.
        /// </summary>
        public String EditKART(tbl_KART tblKart)
        {
            ret = -1;

            _tblKart = tblKart;
            objParam_tblKart();
            // NUM is both set and used in WHERE with the same value, so the card keeps its number.
            query = @"UPDATE tbl_KART SET NUM = @NUM, FIO = @FIO, DATE_BORN = @DATE_BORN, SEX = @SEX, IdOBL_BORN = @IdOBL_BORN, IdRAJON_BORN = @IdRAJON_BORN, NP_BORN = @NP_BORN, IdLOCALITY = @IdLOCALITY, PHONE_BORN = @PHONE_BORN, FioM = @FioM, FioF = @FioF, IdCARE = @IdCARE, IdFAMILY_TYP = @IdFAMILY_TYP, IdOBL_UVZ = @IdOBL_UVZ, IdRAJON_UVZ = @IdRAJON_UVZ, NUVZ = @NUVZ, CLASS = @CLASS, KURS = @KURS, NP_UVZ = @NP_UVZ, IdLEARN_CKRO = @IdLEARN_CKRO, IdLEARN_UVZ = @IdLEARN_UVZ, IdTRANSPORT = @IdTRANSPORT, IdTEX_SREDSTVA = @IdTEX_SREDSTVA, IdINV = @IdINV, DATE_U = @DATE_U, DATE_ReU = @DATE_ReU, DATE_INB = @DATE_INB, NED = @NED, DATE_RED = @DATE_RED, OSH = @OSH, Life = @Life WHERE (NUM = @NUM)";
            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
            // The card's own row count decides the message; the linked rows below reuse ret.
            int retKart = ret;

            // Linked rows are cleared even when the lists are empty, so an empty list leaves the
            // card with no rows in that table. NUM is an int, so the concatenated text is a plain
            // number.
            query = "DELETE FROM tbl_FAMILY WHERE (NUM = " + _tblKart.NUM + ")";
            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query);
            foreach (cmbItems _ID in _tblKart.FAMILY)
            {
                objParamFAMILY(int.Parse(_ID.Value));
                query = @"INSERT INTO tbl_FAMILY (NUM, FAMILY) VALUES (@NUM, @FAMILY);";
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
            }

            query = "DELETE FROM tbl_MOTHER WHERE (NUM = " + _tblKart.NUM + ")";
            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query);
            foreach (cmbItems _ID in _tblKart.MOTHER)
            {
                objParamMOTHER(int.Parse(_ID.Value));
                query = @"INSERT INTO tbl_MOTHER (NUM, MOTHER) VALUES (@NUM, @MOTHER);";
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
            }

            query = "DELETE FROM tbl_FATHER WHERE (NUM = " + _tblKart.NUM + ")";
            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query);
            foreach (cmbItems _ID in _tblKart.FATHER)
            {
                objParamFATHER(int.Parse(_ID.Value));
                query = @"INSERT INTO tbl_FATHER (NUM, FATHER) VALUES (@NUM, @FATHER);";
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
            }

            query = "DELETE FROM tbl_TUVZ WHERE (NUM = " + _tblKart.NUM + ")";
            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query);
            foreach (chkItems _ID in _tblKart.Tuvz)
            {
                objParamTUVZ(_ID);
                query = @"INSERT INTO tbl_TUVZ (NUM, TUVZ, idVid) VALUES (@NUM, @TUVZ, @idVid);";
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
            }

            query = "DELETE FROM tbl_DIA WHERE (NUM = " + _tblKart.NUM + ")";
            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query);
            foreach (chkItems _ID in _tblKart.Dia)
            {
                objParamDIA(_ID);
                query = @"INSERT INTO tbl_DIA (NUM, DIA, idSubDIA) VALUES (@NUM, @DIA, @idSubDIA);";
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
            }

            result = retKart != 1 ? "Не получилось отредактировать карточку № " + _tblKart.NUM : "Карточка № " + _tblKart.NUM + " отредактирована в банке данных!";
            return result;
        }

        #endregion

        #region - Метод: для таблицы tbl_KART -

        /// <summary>
        /// Issues a single DELETE on tbl_KART by number and returns the affected-row count: 1 if
        /// the card existed, 0 if not. This method does not touch the linked tables.
        /// </summary>
        public int DeleteKART(int kartNUM)
        {
            ret = -1;

            query = "DELETE FROM tbl_KART WHERE (NUM = " + kartNUM + ")";
            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query);

            return ret;

        }

        #endregion

        #endregion

        #region - Методы для таблицы tbl_UVZNAME -

        #region - Метод: добавления данных в tbl_UVZNAME -

        /// <summary>
        /// Copies every row of the UVZNAME table into tbl_UVZNAME, skipping rows whose four values
        /// already exist. Skipped rows still advance the progress bar.
        /// </summary>
        public String InsertUVZNAME(PrgBar prgBar)
        {
            _prgBar = prgBar;
            _uvzname = new UVZNAME();

            ret = -1;

            _dt = DataGateWay.Instance.OleDbDataTable(@"SELECT KOBL, KRAJON, NNP, NAME FROM UVZNAME ");
            _prgBar.ProgressBarMax = _dt.Rows.Count;

            if (ProgressBarMax != null)
                ProgressBarMax(new Object(), new EventArgs());

            foreach (DataRow item in _dt.Rows)
            {
                int NudKod = 0;

                _uvzname = Reader.UVZNAME(item);
                objParamUVZNAME();
                // Here all four columns take part in the match, so the same codes with a different
                // name are inserted as a new row.
                query = @"SELECT COUNT(NAME) FROM tbl_UVZNAME WHERE (KOBL = @KOBL) AND (KRAJON = @KRAJON) AND (NNP = @NNP) AND (NAME = @NAME)";
                NudKod = int.Parse(DataGateWay.Instance.OleDbExecuteScalar(query, objParams).ToString());
                if (NudKod == 0)
                {
                    objParamUVZNAME();
                    query = @"INSERT INTO tbl_UVZNAME " +
                            " (KOBL, KRAJON, NNP, NAME) " +
                            " VALUES " +
                            " (@KOBL, @KRAJON, @NNP, @NAME);";
                    ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
                }

                if (ProgressBar != null)
                    ProgressBar(new Object(), new EventArgs());
            }
            // Decided by the last insert run. If every row was already present, ret stays -1 and
            // the failure message is returned.
            result = ret != 1 ? "Импорт в таблицу tbl_UVZNAME не осуществлен!" : "Импорт прошел успешно!";
            return result;
        }

        public String InsertUVZNAME(UVZNAME Uvz)
        {
            int NoNum = 0;
            ret = -1;

            _uvzname = Uvz;
            objParamUVZNAME();
            query = @"SELECT COUNT(NAME) FROM tbl_UVZNAME WHERE (KOBL = @KOBL) AND (KRAJON = @KRAJON) AND (@NNP = @NNP) AND (NAME = @NAME)";
            NoNum = int.Parse(DataGateWay.Instance.OleDbExecuteScalar(query, objParams).ToString());
            if (NoNum == 0)
            {
                objParamUVZNAME();
                query = @"INSERT INTO tbl_UVZNAME " +
                        " (KOBL, KRAJON, NNP, NAME) " +
                        " VALUES " +
                        " (@KOBL, @KRAJON, @NNP, @NAME);";
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
            }
            else
            {
                result = "Такое учреждение уже существует!";
                return result;
            }
            result = ret != 1 ? "Не получилось создать новое учреждение!" : "Новое учреждение добавлено в банк данных!";
            return result;
        }

        #endregion

        #region - Метод: для таблицы tbl_UVZNAME -

        /// <summary>
        /// Renames the institution identified by region, district and NNP. If a row with these
        /// codes already carries this exact name, it returns the "already exists" message and
        /// changes nothing. If no row has these codes, the update affects 0 rows and the failure
        /// message comes back.
        /// </summary>
        public String EditUVZNAME(UVZNAME Uvz)
        {
            int NoNum = 0;
            ret = -1;

            _uvzname = Uvz;
            objParamUVZNAME();
            query = @"SELECT COUNT(NAME) FROM tbl_UVZNAME WHERE (KOBL = @KOBL) AND (KRAJON = @KRAJON) AND (NNP = @NNP) AND (NAME = @NAME)";
            NoNum = int.Parse(DataGateWay.Instance.OleDbExecuteScalar(query, objParams).ToString());
            if (NoNum == 0)
            {
                // The array is built in the order NAME, KOBL, KRAJON, NNP, the same order in which
                // the placeholders appear in the UPDATE text below.
                objParams = new OleDbParameter[4];
                objParams[0] = new OleDbParameter("@NAME", _uvzname.NAME);
                objParams[1] = new OleDbParameter("@KOBL", _uvzname.KOBL);
                objParams[2] = new OleDbParameter("@KRAJON", _uvzname.KRAJON);
                objParams[3] = new OleDbParameter("@NNP", _uvzname.NNP);
                query = @"UPDATE tbl_UVZNAME SET NAME = @NAME WHERE (KOBL = @KOBL) AND (KRAJON = @KRAJON) AND (NNP = @NNP)";
                ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);
            }
            else
            {
                result = "Такое учреждение уже существует!";
                return result;
            }
            result = ret != 1 ? "Не получилось отредактировать учреждение!" : "Новое учреждение отредактировано в банке данных!";
            return result;
        }

        #endregion

        #region - Метод: для таблицы tbl_UVZNAME -

        /// <summary>
        /// Deletes only a row whose four values all match the given institution. The message
        /// reports success only when exactly one row was removed.
        /// </summary>
        public String DeleteUVZNAME(UVZNAME Uvz)
        {
            ret = -1;

            _uvzname = Uvz;
            objParamUVZNAME();
            query = @"DELETE FROM tbl_UVZNAME WHERE (KOBL = @KOBL) AND (KRAJON = @KRAJON) AND (NNP = @NNP) AND (NAME = @NAME)";
            ret = DataGateWay.Instance.OleDbExecuteNonQuery(query, objParams);

            result = ret != 1 ? "Не получилось удалить учреждение!" : "Учреждение удалено из банка данных!";
            return result;
        }

        #endregion

        #endregion

        #region - Параметры -

        #region - Параметры для таблицы tbl_KART -

        /// <summary>
        /// Builds the 25 parameters for the duplicate check and the insert in InsertKART(PrgBar),
        /// from _kart and the current NUM. The order matches that insert's column list.
        /// </summary>
        public void objParamKart()
        {
            objParams = new OleDbParameter[25];
            objParams[0] = new OleDbParameter("@NUM", NUM);
            // Dates arrive as text and are converted with Convert.ToDateTime, which throws
            // FormatException on text it cannot parse.
            objParams[1] = new OleDbParameter("@DATE_INB", Convert.ToDateTime(_kart.DATE_INB));
            objParams[2] = new OleDbParameter("@IdOBL_UVZ", _kart.OBL);
            objParams[3] = new OleDbParameter("@IdRAJON_UVZ", _kart.RAJON);
            objParams[4] = new OleDbParameter("@NP_UVZ", _kart.NP);
            objParams[5] = new OleDbParameter("@NUVZ", _kart.NUVZ);
            objParams[6] = new OleDbParameter("@SEX", _kart.SEX);
            objParams[7] = new OleDbParameter("@FIO", _kart.FIO);
            objParams[8] = new OleDbParameter("@DATE_BORN", Convert.ToDateTime(_kart.DATE_BORN));
            objParams[9] = new OleDbParameter("@IdOBL_BORN", _kart.OBL_BORN);
            objParams[10] = new OleDbParameter("@IdRAJON_BORN", _kart.RAJON_BORN);
            objParams[11] = new OleDbParameter("@NP_BORN", _kart.NP_BORN);
            objParams[12] = new OleDbParameter("@CLASS", _kart.CLASS);
            objParams[13] = new OleDbParameter("@KURS", _kart.KURS);
            objParams[14] = new OleDbParameter("@DATE_U", Convert.ToDateTime(_kart.DATE_U));
            objParams[15] = new OleDbParameter("@IdINV", _kart.INV);
            objParams[16] = new OleDbParameter("@NED", _kart.NED);
            objParams[17] = new OleDbParameter("@DATE_RED", Convert.ToDateTime(_kart.DATE_RED));
            objParams[18] = new OleDbParameter("@OSH", _kart.OSH);
            objParams[19] = new OleDbParameter("@IdLEARN_CKRO", _kart.LEARN_CKRO);
            objParams[20] = new OleDbParameter("@IdLOCALITY", _kart.IdLOCALITY);
            objParams[21] = new OleDbParameter("@IdTRANSPORT", _kart.TRANSPORT);
            objParams[22] = new OleDbParameter("@IdCARE", _kart.CARE);
            objParams[23] = new OleDbParameter("@IdFAMILY_TYP", _kart.FAMILY_TYP);
            objParams[24] = new OleDbParameter("@IdLEARN_UVZ", _kart.LEARN_UVZ);
        }

        /// <summary>
        /// Builds the 31 parameters for tbl_KART from _tblKart, in the column order of the insert
        /// texts. It must run after _tblKart has been set and, for an insert, after its NUM has
        /// been assigned.
        /// </summary>
        public void objParam_tblKart()
        {
            objParams = new OleDbParameter[31];
            objParams[0] = new OleDbParameter("@NUM", _tblKart.NUM);
            objParams[1] = new OleDbParameter("@FIO", _tblKart.FIO);
            objParams[2] = new OleDbParameter("@DATE_BORN", Convert.ToDateTime(_tblKart.DATE_BORN));
            objParams[3] = new OleDbParameter("@SEX", _tblKart.SEX);
            objParams[4] = new OleDbParameter("@IdOBL_BORN", _tblKart.IdOBL_BORN);
            objParams[5] = new OleDbParameter("@IdRAJON_BORN", _tblKart.IdRAJON_BORN);
            objParams[6] = new OleDbParameter("@NP_BORN", _tblKart.NP_BORN);
            objParams[7] = new OleDbParameter("@IdLOCALITY", _tblKart.IdLOCALITY);
            objParams[8] = new OleDbParameter("@PHONE_BORN", _tblKart.PHONE_BORN);
            objParams[9] = new OleDbParameter("@FioM", _tblKart.FioM);
            objParams[10] = new OleDbParameter("@FioF", _tblKart.FioF);
            objParams[11] = new OleDbParameter("@IdCARE", _tblKart.IdCARE);
            objParams[12] = new OleDbParameter("@IdFAMILY_TYP", _tblKart.IdFAMILY_TYP);
            objParams[13] = new OleDbParameter("@IdOBL_UVZ", _tblKart.IdOBL_UVZ);
            objParams[14] = new OleDbParameter("@IdRAJON_UVZ", _tblKart.IdRAJON_UVZ);
            objParams[15] = new OleDbParameter("@NUVZ", _tblKart.NUVZ);
            objParams[16] = new OleDbParameter("@CLASS", _tblKart.CLASS);
            objParams[17] = new OleDbParameter("@KURS", _tblKart.KURS);
            objParams[18] = new OleDbParameter("@NP_UVZ", _tblKart.NP_UVZ);
            objParams[19] = new OleDbParameter("@IdLEARN_CKRO", _tblKart.IdLEARN_CKRO);
            objParams[20] = new OleDbParameter("@IdLEARN_UVZ", _tblKart.IdLEARN_UVZ);
            objParams[21] = new OleDbParameter("@IdTRANSPORT", _tblKart.IdTRANSPORT);
            objParams[22] = new OleDbParameter("@IdTEX_SREDSTVA", _tblKart.IdTEX_SREDSTVA);
            objParams[23] = new OleDbParameter("@IdINV", _tblKart.IdINV);
            objParams[24] = new OleDbParameter("@DATE_U", Convert.ToDateTime(_tblKart.DATE_U));
            // An optional date: an empty string or "  .  ." is sent as DBNull, and any other text
            // is converted to a date.
            objParams[25] = (_tblKart.DATE_ReU != "  .  ." && _tblKart.DATE_ReU != "") ? new OleDbParameter("@DATE_ReU", Convert.ToDateTime(_tblKart.DATE_ReU)) : new OleDbParameter("@DATE_ReU", DBNull.Value);
            objParams[26] = new OleDbParameter("@DATE_INB", Convert.ToDateTime(_tblKart.DATE_INB));
            objParams[27] = new OleDbParameter("@NED", _tblKart.NED);
            objParams[28] = new OleDbParameter("@DATE_RED", Convert.ToDateTime(_tblKart.DATE_RED));
            objParams[29] = new OleDbParameter("@OSH", _tblKart.OSH);
            objParams[30] = new OleDbParameter("@Life", _tblKart.Life);
        }

        #endregion

        #region - Параметр: для заполнения таблиц принадлежности - ТОЛЬКО ДЛЯ tbl_KART-ы

        #region - Параметры: для таблицы tbl_FAMILY -

        /// <summary>
        /// Builds the two parameters for one FAMILY row of the card in _tblKart. The MOTHER and
        /// FATHER builders below follow the same pattern.
        /// </summary>
        public void objParamFAMILY(int value)
        {
            objParams = new OleDbParameter[2];
            objParams[0] = new OleDbParameter("@NUM", _tblKart.NUM);
            objParams[1] = new OleDbParameter("@FAMILY", value);
        }

        #endregion

        #region - Параметры: для таблицы tbl_MOTHER -

        public void objParamMOTHER(int value)
        {
            objParams = new OleDbParameter[2];
            objParams[0] = new OleDbParameter("@NUM", _tblKart.NUM);
            objParams[1] = new OleDbParameter("@MOTHER", value);
        }

        #endregion

        #region - Параметры: для таблицы tbl_FATHER -

        public void objParamFATHER(int value)
        {
            objParams = new OleDbParameter[2];
            objParams[0] = new OleDbParameter("@NUM", _tblKart.NUM);
            objParams[1] = new OleDbParameter("@FATHER", value);
        }

        #endregion

        #region - Параметры: для таблицы tbl_TUVZ -

        /// <summary>
        /// Used for screen-entered cards: the pair comes straight from the chkItems Value and
        /// SubValue, and the card number comes from _tblKart.NUM.
        /// </summary>
        public void objParamTUVZ(chkItems itemTuvz)
        {
            objParams = new OleDbParameter[3];
            objParams[0] = new OleDbParameter("@NUM", _tblKart.NUM);
            objParams[1] = new OleDbParameter("@TUVZ", itemTuvz.Value);
            objParams[2] = new OleDbParameter("@idVid", itemTuvz.SubValue);
        }

        /// <summary>
        /// Used by InsertKART(PrgBar): it turns a single KART code into a (TUVZ, idVid) pair, for
        /// example code 4 into TUVZ 2 and idVid 4, or code 39 into TUVZ 15 and idVid 2.
        /// </summary>
        public void objParamTUVZ(int _kartTUVZ)
        {
            switch (_kartTUVZ)
            {
                case 1:
                    TUVZ = 1;
                    idVid = 0;
                    break;
                case 2:
                    TUVZ = 2;
                    idVid = 2;
                    break;
                case 3:
                    TUVZ = 3;
                    idVid = 0;
                    break;
                case 4:
                    TUVZ = 2;
                    idVid = 4;
                    break;
                case 5:
                    TUVZ = 3;
                    idVid = 11;
                    break;
                case 6:
                    TUVZ = 2;
                    idVid = 5;
                    break;
                case 7:
                    TUVZ = 2;
                    idVid = 6;
                    break;
                case 8:
                    TUVZ = 2;
                    idVid = 7;
                    break;
                case 9:
                    TUVZ = 2;
                    idVid = 8;
                    break;
                case 10:
                    TUVZ = 5;
                    idVid = 2;
                    break;
                case 11:
                    TUVZ = 8;
                    idVid = 0;
                    break;
                case 12:
                    TUVZ = 9;
                    idVid = 0;
                    break;
                case 13:
                    TUVZ = 10;
                    idVid = 0;
                    break;
                case 19:
                    TUVZ = 13;
                    idVid = 0;
                    break;
                case 30:
                    TUVZ = 15;
                    idVid = 1;
                    break;
                case 39:
                    TUVZ = 15;
                    idVid = 2;
                    break;
                case 41:
                    TUVZ = 16;
                    idVid = 1;
                    break;
                case 49:
                    TUVZ = 16;
                    idVid = 2;
                    break;
                case 50:
                    TUVZ = 17;
                    idVid = 1;
                    break;
                case 51:
                    TUVZ = 17;
                    idVid = 2;
                    break;
                case 52:
                    TUVZ = 17;
                    idVid = 3;
                    break;
            }

            objParams = new OleDbParameter[3];
            // The card number comes from the NUM field, not from _tblKart, so the caller must
            // already have advanced NUM to the new card.
            objParams[0] = new OleDbParameter("@NUM", NUM);
            objParams[1] = new OleDbParameter("@TUVZ", TUVZ);
            objParams[2] = new OleDbParameter("@idVid", idVid);
        }

        #endregion

        #region - Параметры: для таблицы tbl_DIA -

        /// <summary>
        /// Used for screen-entered cards: DIA and idSubDIA come from the chkItems Value and
        /// SubValue, linked to _tblKart.NUM.
        /// </summary>
        public void objParamDIA(chkItems itemDia)
        {
            objParams = new OleDbParameter[3];
            objParams[0] = new OleDbParameter("@NUM", _tblKart.NUM);
            objParams[1] = new OleDbParameter("@DIA", itemDia.Value);
            objParams[2] = new OleDbParameter("@idSubDIA", itemDia.SubValue);
        }

        /// <summary>
        /// Turns a single KART diagnosis code into a (DIA, idSubDIA) pair, for example 520 into DIA
        /// 6 and idSubDIA 2, or 900 into DIA 10 and idSubDIA 0. Several codes share a pair, such as
        /// 620 and 630.
        /// </summary>
        public void objParamDIA(int _kartDIA)
        {
            switch (_kartDIA)
            {
                case 100:
                    DIA = 1;
                    idSubDIA = 0;
                    break;
                case 110:
                    DIA = 1;
                    idSubDIA = 1;
                    break;
                case 120:
                    DIA = 1;
                    idSubDIA = 2;
                    break;
                case 130:
                    DIA = 1;
                    idSubDIA = 3;
                    break;
                case 140:
                    DIA = 1;
                    idSubDIA = 4;
                    break;
                case 150:
                    DIA = 1;
                    idSubDIA = 5;
                    break;
                case 200:
                    DIA = 2;
                    idSubDIA = 0;
                    break;
                case 210:
                    DIA = 2;
                    idSubDIA = 1;
                    break;
                case 220:
                    DIA = 2;
                    idSubDIA = 2;
                    break;
                case 230:
                    DIA = 2;
                    idSubDIA = 3;
                    break;
                case 240:
                    DIA = 2;
                    idSubDIA = 4;
                    break;
                case 300:
                    DIA = 3;
                    idSubDIA = 0;
                    break;
                case 410:
                    DIA = 4;
                    idSubDIA = 1;
                    break;
                case 420:
                    DIA = 4;
                    idSubDIA = 2;
                    break;
                case 430:
                    DIA = 4;
                    idSubDIA = 3;
                    break;
                case 460:
                    DIA = 5;
                    idSubDIA = 1;
                    break;
                case 470:
                    DIA = 5;
                    idSubDIA = 2;
                    break;
                case 480:
                    DIA = 5;
                    idSubDIA = 3;
                    break;
                case 500:
                    DIA = 6;
                    idSubDIA = 0;
                    break;
                case 510:
                    DIA = 6;
                    idSubDIA = 1;
                    break;
                case 520:
                    DIA = 6;
                    idSubDIA = 2;
                    break;
                case 530:
                    DIA = 6;
                    idSubDIA = 3;
                    break;
                case 540:
                    DIA = 6;
                    idSubDIA = 4;
                    break;
                case 550:
                    DIA = 6;
                    idSubDIA = 6;
                    break;
                case 560:
                    DIA = 6;
                    idSubDIA = 7;
                    break;
                case 570:
                    DIA = 6;
                    idSubDIA = 10;
                    break;
                case 580:
                    DIA = 6;
                    idSubDIA = 11;
                    break;
                case 590:
                    DIA = 6;
                    idSubDIA = 12;
                    break;
                case 599:
                    DIA = 6;
                    idSubDIA = 13;
                    break;
                case 600:
                    DIA = 7;
                    idSubDIA = 0;
                    break;
                case 610:
                    DIA = 7;
                    idSubDIA = 1;
                    break;
                case 620:
                    DIA = 7;
                    idSubDIA = 2;
                    break;
                case 630:
                    DIA = 7;
                    idSubDIA = 2;
                    break;
                case 700:
                    DIA = 8;
                    idSubDIA = 0;
                    break;
                case 710:
                    DIA = 8;
                    idSubDIA = 1;
                    break;
                case 720:
                    DIA = 8;
                    idSubDIA = 2;
                    break;
                case 730:
                    DIA = 8;
                    idSubDIA = 2;
                    break;
                case 740:
                    DIA = 8;
                    idSubDIA = 2;
                    break;
                case 750:
                    DIA = 8;
                    idSubDIA = 3;
                    break;
                case 800:
                    DIA = 9;
                    idSubDIA = 0;
                    break;
                case 900:
                    DIA = 10;
                    idSubDIA = 0;
                    break;
                case 990:
                    DIA = 12;
                    idSubDIA = 0;
                    break;

            }

            objParams = new OleDbParameter[3];
            // As with the TUVZ mapping, the card number comes from the NUM field set by
            // InsertKART(PrgBar).
            objParams[0] = new OleDbParameter("@NUM", NUM);
            objParams[1] = new OleDbParameter("@DIA", DIA);
            objParams[2] = new OleDbParameter("@idSubDIA", idSubDIA);
        }

        #endregion

        #endregion

        #region - Параметры для таблицы tbl_UVZNAME -

        /// <summary>
        /// Builds the four institution parameters from _uvzname in the order KOBL, KRAJON, NNP,
        /// NAME. The duplicate checks, the insert and the delete all use this order.
        /// </summary>
        public void objParamUVZNAME()
        {
            objParams = new OleDbParameter[4];
            objParams[0] = new OleDbParameter("@KOBL", _uvzname.KOBL);
            objParams[1] = new OleDbParameter("@KRAJON", _uvzname.KRAJON);
            objParams[2] = new OleDbParameter("@NNP", _uvzname.NNP);
            objParams[3] = new OleDbParameter("@NAME", _uvzname.NAME);
        }

        #endregion

        #region - Параметры отчетов -

        #region - Параметр: метод для Экспортирования -

        /// <summary>
        /// Builds the filter parameters for ExportKART from the stored filter fields, adding only
        /// those that are set.
        /// </summary>
        public void objParamExport(int _arrLength)
        {
            int i = 0;
            // The array length must equal the number of set filters counted in ExportKART.
            // Otherwise i runs past the end, or trailing slots stay null. With region 3 and only a
            // from-date set, the array is [IdOBL_UVZ, dtFrom].
            objParams = new OleDbParameter[_arrLength];

            if (_IdOBL_UVZ != 0) objParams[i++] = new OleDbParameter("@IdOBL_UVZ", _IdOBL_UVZ);
            if (_IdRAJON_UVZ != 0) objParams[i++] = new OleDbParameter("@IdRAJON_UVZ", _IdRAJON_UVZ);
            if (_NUVZ != 0) objParams[i++] = new OleDbParameter("@NUVZ", _NUVZ);
            if (_dtFrom != "  .  .") objParams[i++] = new OleDbParameter("@dtFrom", Convert.ToDateTime(_dtFrom));
            if (_dtTo != "  .  .") objParams[i++] = new OleDbParameter("@dtTo", Convert.ToDateTime(_dtTo));
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
