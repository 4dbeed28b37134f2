using System;
using System.Data;
using System.Data.OleDb;
using System.Configuration;


namespace Report.Dal
{
    /// <summary>
    /// Шлюз для БД
    /// </summary>
    public class DataGateWay
    {
        /// <summary>
        /// Транзакция в OleDB
        /// </summary>
        private OleDbTransaction _tran;

        /// <summary>
        /// Соединение с OleDB
        /// </summary>
        private static OleDbConnection _OleDbConn;

        /// <summary>
        /// Строка соединения
        /// </summary>
        private string connectionString = null;
        /// <summary>
        /// Строка соединения
        /// </summary>
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }


        /// <summary>
        /// Единственный экземпляр шлюза базы данных
        /// </summary>
        private static DataGateWay _instance = null;
        public static DataGateWay Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The null check is repeated inside the lock, so only the first of two
                    // threads creates the instance.
                    lock (typeof(DataGateWay))
                    {
                        if (_instance == null)
                            _instance = new DataGateWay();
                    }
                }
                return _instance;
            }

        }


        /// <summary>
        /// Конструктор объекта шлюза базы данных
        /// </summary>
        private DataGateWay()
        {
            // The connection field is static, so resetting it here affects every instance of the
            // class.
            _OleDbConn = null;
            _tran = null;
        }


        /// <summary>
        /// Процедура подключения к БД
        /// </summary>
        public void OleDbConnect()
        {
            // Отключение от БД в случае необходимости
            OleDbDisconnect();

            // Установка соединения с БД
            if (_OleDbConn == null)
            {
                if (connectionString != null)
                    _OleDbConn = new OleDbConnection(connectionString);
                else
                {
                    string path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    // Prepends the application-data folder to the path after "Data Source=", so
                    // the configured value must be relative to that folder. Throws if no "conn"
                    // entry exists.
                    string appPath = ConfigurationManager.ConnectionStrings["conn"].ConnectionString.Replace("Data Source=", "Data Source=" + path);
                    _OleDbConn = new OleDbConnection(appPath);
                }

                _OleDbConn.Open();
            }

            // Reached only when the connection was kept from an earlier call but is closed; it is
            // then reopened.
            if (_OleDbConn != null && _OleDbConn.State == ConnectionState.Closed)
            {
                _OleDbConn.Open();
            }
        }


        /// <summary>
        /// Процедура отключения от БД
        /// </summary>
        public void OleDbDisconnect()
        {
            // Only an open connection is closed and released; a closed one stays in the field and
            // is reopened by OleDbConnect.
            if (_OleDbConn != null && _OleDbConn.State == ConnectionState.Open)
            {
                _OleDbConn.Close();
                _OleDbConn = null;
            }
        }


        /// <summary>
        /// Процедура выполнения запроса к базе данных
        /// (возвращает одно значение)
        /// </summary>
        /// <param name="query">Запрос</param>
        /// <param name="parameters">Параметр запроса</param>
        /// <returns>Первое значение первой строки результата</returns>
        public object OleDbExecuteScalar(string query, params OleDbParameter[] parameters)
        {
            object returnValue = null;
            try
            {
                OleDbConnect();

                // Создание объекта с типом доступа к данным
                OleDbCommand cmd = new OleDbCommand(query, _OleDbConn);
                cmd.CommandType = CommandType.Text;

                if (parameters != null)
                {
                    // Each parameter object is added to this command; OLE DB binds parameters by
                    // position, so the array order must match the placeholders in the query.
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        cmd.Parameters.Add(parameters[i]);
                    }
                }

                returnValue = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                // Wraps every failure, including a null or empty query, into ApplicationException
                // whose message carries the full text of the original exception.
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                OleDbDisconnect();
            }
            return returnValue;
        }


        /// <summary>
        /// Поцедура выполнения запроса к базе данных без возвращения данных
        /// </summary>
        /// <param name="query">Запрос</param>
        /// <param name="parameters">Параметр запроса</param>
        /// <returns>Число обработанных строк в таблице</returns>
        public int OleDbExecuteNonQuery(string query, params OleDbParameter[] parameters)
        {
            // Stays -1 only if an exception occurs, but then the method throws, so callers never
            // see it.
            int returnValue = -1;
            try
            {

                OleDbConnect();

                // Создание объекта с типом доступа к данным
                OleDbCommand cmd = new OleDbCommand(query, _OleDbConn);
                cmd.CommandType = CommandType.Text;

                if (parameters != null)
                {
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        cmd.Parameters.Add(parameters[i]);
                    }
                }

                // The transaction is started after the parameters are added and covers only this
                // one statement, committed right away.
                _tran = _OleDbConn.BeginTransaction();
                cmd.Transaction = _tran;
                returnValue = cmd.ExecuteNonQuery();
                _tran.Commit();
            }
            catch (Exception ex)
            {
                // The field may still hold a transaction from an earlier call; after a commit its
                // Connection is null, so the check skips rolling it back.
                if (_tran != null && _tran.Connection != null)
                    _tran.Rollback();
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
            finally
            {
                OleDbDisconnect();
            }
            return returnValue;
        }


        /// <summary>
        /// Процедура выполнения запроса к базе данных
        /// (возвращает объект чтения - таблица)
        /// </summary>
        /// <param name="query">Запрос</param>
        /// <param name="parameters">Параметр запроса</param>
        /// <returns>Таблица данных</returns>
        public OleDbDataReader OleDbExecuteReader(string query, params OleDbParameter[] parameters)
        {
            OleDbConnection conn = null;
            try
            {
                OleDbConnect();
                // The reader keeps this connection to itself, so a query run while it is still
                // being read opens its own instead of closing this one.
                conn = _OleDbConn;
                _OleDbConn = null;

                // Создание объекта с типом доступа к данным

                OleDbCommand cmd = new OleDbCommand(query, conn);
                cmd.CommandType = CommandType.Text;

                if (parameters != null)
                {
                    for (int i = 0; i <= parameters.Length - 1; i++)
                    {
                        cmd.Parameters.Add(parameters[i]);
                    }
                }

                // The connection closes when the reader is closed, so the caller must close or
                // dispose the reader. No finally block disconnects here, because that would close
                // the reader before the caller reads it.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                if (conn != null)
                    conn.Close();
                throw new ApplicationException("Ошибка данных, " + ex.ToString());
            }
        }
    }
}
