using System.Collections.Generic;

using System.Data.OleDb;
using Report.Entities;
using Report.Dal;

namespace Report.Core
{
    /// <summary>
    /// Update, Delete and Insert make the same call, so the kind of statement comes only from the
    /// query text, not from the method chosen.
    /// </summary>
    public class ManagerQuery
    {
        #region constructor
        private static ManagerQuery instance = null;
        public static ManagerQuery Instance
        {
            get 
            {
                // The one instance is built on first access and returned on every later call.
                if (instance == null)
                {
                    instance = new ManagerQuery();
                }
                return instance;
            }
        }
        /// <summary>
        /// Private so that callers can reach the class only through Instance.
        /// </summary>
        private ManagerQuery() { }
        #endregion constructor

        #region methodes
        /// <summary>
        /// Lance une requete de mis à jour sur la base de donnée
        /// </summary>
        /// <param name="parameters">Liste des paramètre de la requête</param>
        /// <param name="query">la requête </param>
        /// <returns>Le nomre de ligne modifiées</returns>
        public int Update(List<paramItems> parameters, string query)
        {
            ObjParam objParam = new ObjParam(parameters);
            return DataGateWay.Instance.OleDbExecuteNonQuery(query, objParam.setParameters());
        }
        /// <summary>
        /// Lance une requete de mis à jour vers la base de donnée
        /// </summary>
        /// <param name="query">la requête</param>
        /// <returns>Le nomre de ligne modifiées</returns>
        public int Update(string query)
        {
            // No parameter set is passed, so the query text must be complete as it stands.
            return DataGateWay.Instance.OleDbExecuteNonQuery(query, null);
        }
        /// <summary>
        /// Lance une requete de suppression sur la base de donnée 
        /// </summary>
        /// <param name="parameters">Liste des paramètre de la requête</param>
        /// <param name="query">la requête </param>
        /// <returns>Le nomre de ligne supprimées</returns>
        public int Delete(List<paramItems> parameters, string query)
        {
            ObjParam objParam = new ObjParam(parameters);
            return DataGateWay.Instance.OleDbExecuteNonQuery(query, objParam.setParameters());
        }
        /// <summary>
        /// Lance une requete de suppresion sur la base de donnée
        /// </summary>
        /// <param name="query">la requête</param>
        /// <returns>Le nomre de ligne supprimées</returns>
        public int Delete(string query)
        {
            return DataGateWay.Instance.OleDbExecuteNonQuery(query, null);
        }
        /// <summary>
        /// Lance une requete d'insertion sur la base de donnée
        /// </summary>
        /// <param name="parameters">Liste des paramètre de la requête</param>
        /// <param name="query">la requête</param>
        /// <returns>Le nomre de ligne insérées</returns>
        public int Insert(List<paramItems> parameters, string query)
        {
            ObjParam objParam = new ObjParam(parameters);
            return DataGateWay.Instance.OleDbExecuteNonQuery(query, objParam.setParameters());
        }
        /// <summary>
        /// Lance une requete d'insertion sur la base de donnée
        /// </summary>
        /// <param name="query">la requête</param>
        /// <returns>Le nomre de ligne insérées</returns>
        public int Insert(string query)
        {
            return DataGateWay.Instance.OleDbExecuteNonQuery(query, null);
        }
        /// <summary>
        /// Lance une requete de séléction sur la base de donnée
        /// </summary>
        /// <param name="query">la requête</param>
        /// <returns>Le nombre récupéré</returns>
        public int Select(string query)
        {
            // The scalar result is turned to text and parsed, so it must read as a whole number
            // within int range. Text such as "12.5" or an empty string makes int.Parse throw
            // FormatException, and a larger value throws OverflowException. No row gives 0.
            object objData = DataGateWay.Instance.OleDbExecuteScalar(query, null);
            return objData != null ? int.Parse(objData.ToString()) : 0;
        }
        /// <summary>
        /// Lance une requete de séléction sur la base de donnée
        /// </summary>
        /// <param name="parameters">Liste des paramètre de la requête</param>
        /// <param name="query">la requête</param>
        /// <returns>Le nombre récupéré</returns>
        public int Select(List<paramItems> parameters, string query)
        {
            ObjParam objParam = new ObjParam(parameters);
            // Follows the same parsing rule as the parameterless Select, after the parameter list
            // is wrapped in ObjParam.
            object objData = DataGateWay.Instance.OleDbExecuteScalar(query, objParam.setParameters());
            return objData != null ? int.Parse(objData.ToString()) : 0;
        }

        public void Open()
        {
            DataGateWay.Instance.OleDbConnect();
        }

        public void Close()
        {
            DataGateWay.Instance.OleDbDisconnect();
        }
        #endregion methodes
    }
}
