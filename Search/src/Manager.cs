/*
 * Runs search queries through the shared DataGateWay and turns their results into lists for the
 * search window: result cards, combo items and saved query rows. SearchResult reads the main
 * query, sets the PrgBar maximum and raises ProgressBarMax, then fills each card's linked names
 * with separate lookups and raises ProgressBar once per card. One instance, created on first use,
 * serves every caller. GetTable turns a failed query into a one-cell table instead of throwing.
 */
extern alias Jet;

using System;
using System.Collections.Generic;
using System.Data;
using Jet::System.Data.OleDb;
using Search.Entities;
using ZalreNix.Dal;

namespace Search.BusinessLayer
{
    /// <summary>
    /// Запросы поиска через общий шлюз данных программы
    /// </summary>
    public class Manager
    {
        private static Manager instance = null;

        public event EventHandler ProgressBarMax;
        public event EventHandler ProgressBar;

        public static Manager Instance
        {
            get
            {
                if (instance == null)
                    instance = new Manager();
                return instance;
            }
        }

        private Manager()
        {
        }

        /// <summary>
        /// Таблица по запросу; при ошибке - таблица с колонкой "Error" и текстом ошибки
        /// </summary>
        public DataTable GetTable(string sql)
        {
            try
            {
                return DataGateWay.Instance.OleDbDataTable(sql);
            }
            catch (Exception ex)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Error");
                dt.Rows.Add(ex.Message);
                return dt;
            }
        }

        public int CountRecords(string sql)
        {
            // A query returning no value makes Convert.ToInt32 throw on DBNull, while a null
            // result gives 0.
            return Convert.ToInt32(DataGateWay.Instance.OleDbExecuteScalar(sql));
        }

        public List<DataSearch> SearchResult(sqlQuery sqlQuery, PrgBar prgBar)
        {
            List<DataSearch> list = new List<DataSearch>();
            DataTable dt = DataGateWay.Instance.OleDbDataTable(sqlQuery.Query);
            // The maximum is set before ProgressBarMax is raised, so handlers can read the final
            // row count.
            prgBar.ProgressBarMax = dt.Rows.Count;
            if (ProgressBarMax != null)
                ProgressBarMax(new object(), new EventArgs());

            foreach (DataRow row in dt.Rows)
            {
                DataSearch ds = new DataSearch();
                // The cast needs NUM to be a non-null 32-bit integer, or it throws
                // InvalidCastException. In the loop below, a column with no matching DataSearch
                // property makes GetProperty return null and SetValue throw. Dates are stored as
                // short date strings, and other values, DBNull included, as ToString text.
                ds.NUM = (int)row["NUM"];
                // Остальные колонки запроса названы как свойства DataSearch
                foreach (DataColumn col in dt.Columns)
                    if (col.ColumnName != "NUM")
                        typeof(DataSearch).GetProperty(col.ColumnName).SetValue(ds, row[col] is DateTime ? ((DateTime)row[col]).ToShortDateString() : row[col].ToString(), null);

                // Each card runs seven more queries, one per linked field.
                ds.FAMILY = Names("SELECT s.NAME FROM tbl_FAMILY AS t, FAMILY AS s WHERE (s.NUM=t.FAMILY) AND (t.NUM=@NUM)", ds.NUM);
                ds.MOTHER = Names("SELECT s.NAME FROM tbl_MOTHER AS t, PARENTS AS s WHERE (s.NUM=t.MOTHER) AND (t.NUM=@NUM)", ds.NUM);
                ds.FATHER = Names("SELECT s.NAME FROM tbl_FATHER AS t, PARENTS AS s WHERE (s.NUM=t.FATHER) AND (t.NUM=@NUM)", ds.NUM);
                // TUVZ takes only top-level names (idVid=0), while VUVZ takes the subtype whose
                // idVid matches the linked row. DIA and SubDIA split the same way on idSubDIA.
                ds.TUVZ = Names("SELECT DISTINCT s.NAME FROM tbl_TUVZ AS t, TIPUVZ AS s WHERE (s.NUM=t.TUVZ) AND (s.idVid=0) AND (t.NUM=@NUM)", ds.NUM);
                ds.VUVZ = Names("SELECT s.NAME FROM tbl_TUVZ AS t, TIPUVZ AS s WHERE (s.NUM=t.TUVZ) AND (s.idVid=t.idVid) AND (s.idVid<>0) AND (t.NUM=@NUM)", ds.NUM);
                ds.DIA = Names("SELECT DISTINCT s.NAME FROM tbl_DIA AS t, DIAGNOZ AS s WHERE (s.NUM=t.DIA) AND (s.idSubDIA=0) AND (t.NUM=@NUM)", ds.NUM);
                ds.SubDIA = Names("SELECT s.NAME FROM tbl_DIA AS t, DIAGNOZ AS s WHERE (s.NUM=t.DIA) AND (s.idSubDIA=t.idSubDIA) AND (s.idSubDIA<>0) AND (t.NUM=@NUM)", ds.NUM);
                list.Add(ds);

                // Raised once per card, after it is added, so the count of events equals the
                // maximum set above.
                if (ProgressBar != null)
                    ProgressBar(new object(), new EventArgs());
            }
            return list;
        }

        /// <summary>
        /// Названия из справочника для карточки, через запятую
        /// </summary>
        private string Names(string sql, int num)
        {
            List<string> names = new List<string>();
            // Each lookup has exactly one placeholder, which receives the card number.
            foreach (DataRow row in DataGateWay.Instance.OleDbDataTable(sql, new OleDbParameter("@NUM", num)).Rows)
                names.Add(row[0].ToString());
            // No rows give an empty string. For example, rows "A" and "B" give "A, B".
            return string.Join(", ", names.ToArray());
        }

        public List<cmbItems> GetItems(string query)
        {
            List<cmbItems> items = new List<cmbItems>();
            foreach (DataRow row in DataGateWay.Instance.OleDbDataTable(query).Rows)
                items.Add(new cmbItems(row[0].ToString(), row[1].ToString()));
            return items;
        }

        /// <summary>
        /// Список из заданных строк; значение элемента - его номер в списке
        /// </summary>
        public List<cmbItems> GetItems(params string[] names)
        {
            List<cmbItems> items = new List<cmbItems>();
            for (int i = 0; i < names.Length; i++)
                items.Add(new cmbItems(i.ToString(), names[i]));
            return items;
        }

        public List<ViewItem> GetQuery(string sql)
        {
            List<ViewItem> list = new List<ViewItem>();
            foreach (DataRow row in DataGateWay.Instance.OleDbDataTable(sql).Rows)
            {
                ViewItem item = new ViewItem();
                // The query must alias its columns Item0 to Item8. A missing alias makes the
                // DataRow indexer throw ArgumentException.
                item.Item0 = row["Item0"].ToString();
                item.Item1 = row["Item1"].ToString();
                item.Item2 = row["Item2"].ToString();
                item.Item3 = row["Item3"].ToString();
                item.Item4 = row["Item4"].ToString();
                item.Item5 = row["Item5"].ToString();
                item.Item6 = row["Item6"].ToString();
                item.Item7 = row["Item7"].ToString();
                item.Item8 = row["Item8"].ToString();
                list.Add(item);
            }
            return list;
        }

        public void SaveQuery(string name, List<ViewItem> query)
        {
            DataGateWay.Instance.OleDbExecuteNonQuery("INSERT INTO search_Query (Name) VALUES (@Name)", new OleDbParameter("@Name", name));
            // The new query's id is read as the highest Id in search_Query after the insert. Every
            // item row is then attached to that id.
            object id = DataGateWay.Instance.OleDbExecuteScalar("SELECT Max(Id) FROM search_Query");
            foreach (ViewItem item in query)
                DataGateWay.Instance.OleDbExecuteNonQuery(
                    "INSERT INTO search_Query_Items (QueryId, Item0, Item1, Item2, Item3, Item4, Item5, Item6, Item7, Item8) " +
                    "VALUES (@QueryId, @Item0, @Item1, @Item2, @Item3, @Item4, @Item5, @Item6, @Item7, @Item8)",
                    new OleDbParameter("@QueryId", id), new OleDbParameter("@Item0", item.Item0), new OleDbParameter("@Item1", item.Item1),
                    new OleDbParameter("@Item2", item.Item2), new OleDbParameter("@Item3", item.Item3), new OleDbParameter("@Item4", item.Item4),
                    new OleDbParameter("@Item5", item.Item5), new OleDbParameter("@Item6", item.Item6), new OleDbParameter("@Item7", item.Item7),
                    new OleDbParameter("@Item8", item.Item8));
        }

        public int DeleteQuery(string sql)
        {
            // Returns the number of rows the statement affected.
            return DataGateWay.Instance.OleDbExecuteNonQuery(sql);
        }
    }
}
