/*
 * Groups a list of Report1Data rows under two string values, DateK and Sex, which are stored as
 * given with no formatting or validation.
 */
using System.Collections.Generic;

namespace Report.Entities
{
    public class Report1
    {
        private string dateK;

        public string DateK
        {
            get { return dateK; }
            set { dateK = value; }
        }
        private string sex;

        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }
        /// <summary>
        /// Stays null until a list is assigned, so callers must set it before adding rows.
        /// </summary>
        private List<Report1Data> listReport1Data;

        public List<Report1Data> ListReport1Data
        {
            get { return listReport1Data; }
            set { listReport1Data = value; }
        }
    }
}
