/*
 * Pairs a date string and a sex label with a public list of Report3Data rows; the list starts null
 * until assigned.
 */
using System.Collections.Generic;

namespace Report.Entities
{
    public class Report3
    {
        private string dateK;
        // На 1 декабря (дата)  
        public string DateK
        {
            get { return dateK; }
            set { dateK = value; }
        }

        private string sex;
        // мальчики/девочки  
        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        public List<Report3Data> listReport3Data;
    }
}
