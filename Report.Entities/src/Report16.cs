/*
 * Top level of a three-level structure in which Report16 holds a list of Report16Tip items, and
 * each Report16Tip holds a list of Report16Vid items. Alongside that list it stores the DateK,
 * Sex, OblUvz and RnUvz strings. It also stores Itogo totals for ChildAll, ChildMen, ChildFem and
 * the seven Year counters. Every value is simply stored; the Itogo fields are never recomputed
 * from the Tip rows.
 */
using System.Collections.Generic;

namespace Report.Entities
{
    public class Report16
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
        /// The Itogo counters match the ChildAll, ChildMen, ChildFem and Year properties of
        /// Report16Tip by name. They are not linked, though: setting a Tip row's ChildAll to 4
        /// leaves ItogoChildAll unchanged.
        /// </summary>
        private int itogoChildAll;

        public int ItogoChildAll
        {
            get { return itogoChildAll; }
            set { itogoChildAll = value; }
        }
        private int itogoChildMen;

        public int ItogoChildMen
        {
            get { return itogoChildMen; }
            set { itogoChildMen = value; }
        }
        private int itogoChildFem;

        public int ItogoChildFem
        {
            get { return itogoChildFem; }
            set { itogoChildFem = value; }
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
        /// A public field with no initializer, so it is null for a new Report16. A
        /// List&lt;Report16Tip&gt; must be assigned before adding items, and each item's
        /// listReport16Vid needs the same.
        /// </summary>
        public List<Report16Tip> listReport16Tip;
    }
}
