/*
 * Groups a list of Report9Parent items under the DateS, Care, OblUvz and RnUvz strings and a
 * ChildAll count; all values are stored as given.
 */
using System.Collections.Generic;

namespace Report.Entities
{
    public class Report9
    {
        private string dateS;

        public string DateS
        {
            get { return dateS; }
            set { dateS = value; }
        }
        private string care;

        public string Care
        {
            get { return care; }
            set { care = value; }
        }
        private string oblUvz;

        public string OblUvz
        {
            get { return oblUvz; }
            set { oblUvz = value; }
        }
        private string rnUvz;

        public string RnUvz
        {
            get { return rnUvz; }
            set { rnUvz = value; }
        }
        private int childAll;

        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
        }

        /// <summary>
        /// A public field without an initializer, so it is null until a List&lt;Report9Parent&gt;
        /// is assigned.
        /// </summary>
        public List<Report9Parent> listReport9Parent;
    }
}
