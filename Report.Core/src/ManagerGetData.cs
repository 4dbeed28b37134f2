/*
 * Runs queries through the shared data gateway and turns their results into strings or lists of
 * combo items. One lazily created instance serves every caller. The overloads without a parameter
 * list pass null parameters, while the others first convert the list to OleDb parameters through
 * ObjParam. The reader field holds an open reader only during a GetItems call, and it is cleared
 * before that call returns normally.
 */
using System.Collections.Generic;
using Report.Dal;
using System.Data.OleDb;
using System.Collections;
using Report.Entities;

namespace Report.Core
{
    public class ManagerGetData
    {
        private static ManagerGetData instance = null;
        private OleDbDataReader reader;
        private string _item;
        private ArrayList _items;

        /// <summary>
        /// Creates the instance on first access and hands back that same object on every later
        /// access.
        /// </summary>
        public static ManagerGetData Instance
        {
            get
            {
                if (ManagerGetData.instance == null)
                {
                    ManagerGetData.instance = new ManagerGetData();
                }
                return instance;
            }
        }
        
        private ManagerGetData()
        {
            if (reader != null) reader.Close();
        }

        /// <summary>
        /// A null scalar result becomes an empty string, and a DBNull value also prints as empty,
        /// so callers cannot tell no value from an empty one.
        /// </summary>
        public string GetItem(string query)
        {
            object objData = null;
            objData = DataGateWay.Instance.OleDbExecuteScalar(query, null);
            _item = (objData != null) ? objData.ToString() : string.Empty;
            return _item;
        }

        /// <summary>
        /// Works like the query-only overload, but the list is first converted into an
        /// OleDbParameter array in list order.
        /// </summary>
        public string GetItem(List<paramItems> parameters, string query)
        {
            object objData = null;
            ObjParam objParam = new ObjParam(parameters);
            objData = DataGateWay.Instance.OleDbExecuteScalar(query, objParam.setParameters());
            _item = (objData != null) ? objData.ToString() : string.Empty;
            return _item;
        }

        public ArrayList GetItems(string query)
        {
            // A fresh list is built on each call, so a list returned earlier is not changed by a
            // later call.
            _items = new ArrayList();
            reader = DataGateWay.Instance.OleDbExecuteReader(query, null);
            try
            {
                while (reader.Read())
                {
                    // Rows map by column count. One column gives a single-value cmbItems and two
                    // columns give a two-value one. Any other width adds nothing, so a
                    // three-column query returns an empty list.
                    if (reader.FieldCount == 1)
                        _items.Add(new cmbItems(reader[0].ToString()));
                    if (reader.FieldCount == 2)
                        _items.Add(new cmbItems(reader[0].ToString(), reader[1].ToString()));
                }
            }
            finally
            {
                // Closing in finally releases the reader even if reading a row throws.
                reader.Close();
            }
            if (reader != null)
                reader = null;
            return _items;
        }
        public ArrayList GetItems(List<paramItems> parameters, string query)
        {
            _items = new ArrayList();
            ObjParam objParam = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, objParam.setParameters());
            try
            {
                while (reader.Read())
                {
                    // Uses the same column-count mapping as the query-only overload, so rows of
                    // any other width are skipped.
                    if (reader.FieldCount == 1)
                        _items.Add(new cmbItems(reader[0].ToString()));
                    if (reader.FieldCount == 2)
                        _items.Add(new cmbItems(reader[0].ToString(), reader[1].ToString()));
                }
            }
            finally
            {
                reader.Close();
            }
            if (reader != null)
                reader = null;
            return _items;
        }
    }
}
