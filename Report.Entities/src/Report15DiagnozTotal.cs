/*
 * Holds one total row keyed by Num and a Diagnoz string. It carries ChildAll, ChildMen, ChildFem
 * and the same seven Year counters as Report15DiagnozDetail, plus a list of Report15DiagnozDetail
 * items. Nothing here sums the detail rows into the totals, so the code that builds the report has
 * to set both sides.
 */
using System.Collections.Generic;

namespace Report.Entities
{
    public class Report15DiagnozTotal
    {
        private int num;

        public int Num
        {
            get { return num; }
            set { num = value; }
        }
        private string diagnoz;

        public string Diagnoz
        {
            get { return diagnoz; }
            set { diagnoz = value; }
        }
        /// <summary>
        /// Setting this value does not touch the detail rows, and adding detail rows does not
        /// change it. For example, details with ChildAll 2 and 5 leave this at its assigned value,
        /// zero by default, not 7.
        /// </summary>
        private int childAll;

        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
        }
        private int childMen;

        public int ChildMen
        {
            get { return childMen; }
            set { childMen = value; }
        }
        private int childFem;

        public int ChildFem
        {
            get { return childFem; }
            set { childFem = value; }
        }
        private int year02;

        public int Year02
        {
            get { return year02; }
            set { year02 = value; }
        }
        private int year3;

        public int Year3
        {
            get { return year3; }
            set { year3 = value; }
        }
        private int year45;

        public int Year45
        {
            get { return year45; }
            set { year45 = value; }
        }
        private int year6;

        public int Year6
        {
            get { return year6; }
            set { year6 = value; }
        }
        private int year78;

        public int Year78
        {
            get { return year78; }
            set { year78 = value; }
        }
        private int year917;

        public int Year917
        {
            get { return year917; }
            set { year917 = value; }
        }
        private int year18;

        public int Year18
        {
            get { return year18; }
            set { year18 = value; }
        }

        /// <summary>
        /// A public field with no initializer, so it is null until a
        /// List&lt;Report15DiagnozDetail&gt; is assigned.
        /// </summary>
        public List<Report15DiagnozDetail> listReport15DiagnozDetail;
    }
}
