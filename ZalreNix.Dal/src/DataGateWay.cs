/*
 * Wraps one shared OLE DB connection behind a lazily created instance and offers helpers that run
 * SQL text or a stored procedure and return a scalar, a row count, a reader, a filled DataTable or
 * the list of database tables. The caller sets ConnectionString first. Each helper except
 * OleDbExecuteObjectDataQuery opens the static connection through OleDbConnect, binds the given
 * parameters in array order and runs the command; all of them except the reader close the
 * connection again. Provider failures inside the try blocks surface as ApplicationException, whose
 * message holds the full text of the original exception.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace ZalreNix.Dal
{
    /// <summary>
    /// Класс-одиночка доступа к данным.
    /// </summary>
    public class DataGateWay
    {
        /// <summary>
        /// Created on the first read of Instance and returned on every later read.
        /// </summary>
        private static DataGateWay _instance = null;
        /// <summary>
        /// Static and used by every helper; OleDbDisconnect clears it only when it is open, so a
        /// closed connection object can stay here and be reopened later.
        /// </summary>
        private static OleDbConnection _OleDbConn;
        /// <summary>
        /// Read by OleDbConnect when it builds a new connection, so it must be set before the first
        /// helper call.
        /// </summary>
        string connectionString;

        public static DataGateWay Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DataGateWay();
                return _instance;
            }
        }

        /// <summary>
        /// Private, so instances come only from Instance; closes any shared connection left open.
        /// </summary>
        DataGateWay()
        {            
            OleDbDisconnect();
        }

        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set { connectionString = value; }
        }

        /// <summary>
        /// Leaves the shared connection open: an open one is closed and dropped first, then a new
        /// one is built from ConnectionString and opened.
        /// </summary>
        public void OleDbConnect()
        {
            // На случай, если забыли закрыть предыдущее подключение
            OleDbDisconnect();
            if (_OleDbConn == null)
            {
                _OleDbConn = new OleDbConnection(connectionString);
                _OleDbConn.Open();
            }
            // Reached with a non-null closed connection, for example after a reader opened with
            // CloseConnection was closed: OleDbDisconnect skipped it because it was not Open, the
            // null branch above skipped it too, and this line reopens the same object.
            if ((_OleDbConn != null) && (_OleDbConn.State == System.Data.ConnectionState.Closed))
            {
                _OleDbConn.Open();
            }
        }

        public void OleDbDisconnect()
        {
            // A connection in any state other than Open is left alone and keeps its reference.
            if ((_OleDbConn != null) && (_OleDbConn.State == System.Data.ConnectionState.Open))
            {
                _OleDbConn.Close();
                _OleDbConn = null;
            }
        }


        /// <summary>
        /// По запросу возвращает одно значение
        /// </summary>
        /// <param name="query">SQL-запрос</param>
        /// <returns>Первый объект datarow</returns>
        public object OleDbExecuteScalar(string query, params OleDbParameter[] parameters)
        {
            // Stays null when the query yields no rows; otherwise ExecuteScalar gives the first
            // column of the first row. The finally block closes the connection whether or not the
            // call succeeds.
            object returnValue = null;

            try
            {
                OleDbConnect();   // Установка подключения           

                OleDbCommand cmd = new OleDbCommand(query, _OleDbConn);
                cmd.CommandType = CommandType.Text;

                if (parameters != null)
                {
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        // OLE DB binds parameters of a text command by position, so the array
                        // order must match the placeholders in the query.
                        cmd.Parameters.Add(parameters[i]);
                    }
                }

                returnValue = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                OleDbDisconnect();
            }
            return returnValue;
        }

        public int OleDbExecuteObjectDataQuery(string query, params OleDbParameter[] parameters)
        {
            // Neither opens nor closes the connection and runs on whatever _OleDbConn holds, so
            // the caller must call OleDbConnect before and OleDbDisconnect after.
            int returnValue = -1;

            try
            {
                OleDbCommand cmd = new OleDbCommand(query, _OleDbConn);
                cmd.CommandType = CommandType.Text;

                if (parameters != null)
                {
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        cmd.Parameters.Add(parameters[i]);
                    }
                }

                returnValue = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            return returnValue;
        }


        public int OleDbExecuteNonQuery(string query, params OleDbParameter[] parameters)
        {
            // Unlike OleDbExecuteObjectDataQuery, opens and closes the connection around the call;
            // the result is the number of affected rows, or -1 for statements that do not change
            // rows.
            int returnValue = -1;

            try
            {
                OleDbConnect();   // Установка подключения           

                OleDbCommand cmd = new OleDbCommand(query, _OleDbConn);
                cmd.CommandType = CommandType.Text;

                if (parameters != null)
                {
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        cmd.Parameters.Add(parameters[i]);
                    }
                }

                returnValue = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                OleDbDisconnect();
            }
            return returnValue;
        }


        /// <summary>
        /// Возвращает OleDbDataReader, соответствующий выполнению определённого SQL-запроса
        /// </summary>
        /// <param name="query">SQL-запрос</param>
        /// <returns>OleDbDataReader</returns>
        public OleDbDataReader OleDbExecuteReader(string query, params OleDbParameter[] parameters)
        {
            try
            {
                OleDbConnect();

                OleDbCommand cmd = new OleDbCommand(query, _OleDbConn);
                // Only a query that starts with exactly "SELECT" or "select" runs as text; "Select
                // …", a query with leading spaces, or "GetOrders" all run as a stored procedure
                // name.
                cmd.CommandType = query.StartsWith("SELECT") || query.StartsWith("select")
                  ? CommandType.Text : CommandType.StoredProcedure;

                if (parameters != null)
                {
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        cmd.Parameters.Add(parameters[i]);
                    }
                }

                // No disconnect here, because the reader needs the open connection;
                // CloseConnection closes it when the caller closes the reader and leaves the
                // closed object in _OleDbConn for OleDbConnect to reopen.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
        }


        /// <summary>
        /// Заполняет Datatable 
        /// </summary>
        /// <param name="query">SQL-запрос</param>
        /// <returns>DataTable</returns>
        public DataTable OleDbDataTable(string query, params OleDbParameter[] parameters)
        {
            // Called outside any try, so a failure to connect escapes as the provider's own
            // exception rather than as ApplicationException.
            OleDbConnect();
            DataTable dt = new DataTable();
            OleDbCommand cmd = new OleDbCommand(query, _OleDbConn);
            cmd.CommandType = query.StartsWith("SELECT") || query.StartsWith("select")
              ? CommandType.Text : CommandType.StoredProcedure;

            if (parameters != null)
            {
                for (int i = 0; i <= parameters.Length - 1; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
            }
            
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmd))
            {
                try
                {
                    // Fill finds the connection already open and leaves it open, so the finally
                    // block is what closes it.
                    adapter.Fill(dt);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Ошибка данных, " + ex.ToString());
                }
                finally
                {
                    OleDbDisconnect();
                }
            }

            return dt;
        }

        /// <summary>
        /// Возвращает список таблиц базы данных
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable OleDbSchemaTable()
        {
            OleDbConnect();

            DataTable dt = new DataTable();
            
                try
                {
                    // The restriction values filter by catalog, schema, table name and table type;
                    // only the type is set, to "TABLE", so every table of that type is listed, and
                    // the result replaces the empty table made above.
                    dt = _OleDbConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Ошибка данных, " + ex.ToString());
                }
                finally
                {
                    OleDbDisconnect();
                }
            

            return dt;
        }
    }
}
