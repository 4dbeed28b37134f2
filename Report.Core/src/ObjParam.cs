/*
 * Wraps either one value or a list of name/value pairs and turns it into an OleDbParameter array.
 * Each set method rebuilds the array it returns.
 */
using System.Collections.Generic;
using Report.Entities;
using System.Data.OleDb;

namespace Report.Core
{
    class ObjParam
    {
        private string parameter;
        private List<paramItems> parameters;
        private OleDbParameter[] objParams;


        public ObjParam(string _parameter)
        {
            this.parameter = _parameter;
        }

        public ObjParam(List<paramItems> _parameters)
        {
            this.parameters = _parameters;
        }

        public OleDbParameter[] setParameter()
        {
            objParams = new OleDbParameter[1];
            objParams[0] = new OleDbParameter("@Value", parameter);
            return objParams;
        }

        /// <summary>
        /// Requires the list constructor, because Count is read. An empty list gives an empty
        /// array, and element i of the list becomes element i of the array.
        /// </summary>
        public OleDbParameter[] setParameters()
        {
            int i = 0;
            objParams = new OleDbParameter[parameters.Count];
            foreach (paramItems item in parameters)
            {
                objParams[i] = new OleDbParameter(item.Name, item.Value);
                i++;
            }
            return objParams;
        }



    }
}
