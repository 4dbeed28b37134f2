/*
 * Top-level record holding the DateK, Sex, OblUvz and RnUvz strings and Itogo totals for ChildAll
 * and the seven Year counters. It also holds a list of Report2Data rows that carry the same
 * counters for each RegionUvz. Unlike Report16, it has no ChildMen or ChildFem split. The totals
 * and the rows are filled separately, and nothing here recomputes one from the other.
 */
using System.Collections.Generic;

namespace Report.Entities
{
    public class Report2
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
        /// <summary>
        /// If two Report2Data rows have ChildAll 3 and 4, ItogoChildAll still reads whatever was
        /// assigned, zero by default, not 7.
        /// </summary>
        private int itogoChildAll;

        public int ItogoChildAll
        {
            get { return itogoChildAll; }
            set { itogoChildAll = value; }
        }
        private int itogoYear02;

        public int ItogoYear02
        {
            get { return itogoYear02; }
            set { itogoYear02 = value; }
        }
        private int itogoYear3;

        public int ItogoYear3
        {
            get { return itogoYear3; }
            set { itogoYear3 = value; }
        }
        private int itogoYear45;

        public int ItogoYear45
        {
            get { return itogoYear45; }
            set { itogoYear45 = value; }
        }
        private int itogoYear6;

        public int ItogoYear6
        {
            get { return itogoYear6; }
            set { itogoYear6 = value; }
        }
        private int itogoYear78;

        public int ItogoYear78
        {
            get { return itogoYear78; }
            set { itogoYear78 = value; }
        }
        private int itogoYear917;

        public int ItogoYear917
        {
            get { return itogoYear917; }
            set { itogoYear917 = value; }
        }
        private int itogoYear18;

        public int ItogoYear18
        {
            get { return itogoYear18; }
            set { itogoYear18 = value; }
        }
        /// <summary>
        /// A public field without an initializer, so it is null until a List&lt;Report2Data&gt; is
        /// assigned.
        /// </summary>
        public List<Report2Data> listReport2Data;
    }
}
