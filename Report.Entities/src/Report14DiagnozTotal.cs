/*
 * Holds one total row of a numbered table. It has a Num position, a Diagnoz string, a ChildAll
 * total, twelve counters ChildClass1 through ChildClass12, and a list of Report14DiagnozDetail
 * items. The scalar members are private fields behind plain properties, while the detail list is a
 * public field. The row values and the list are therefore filled independently by the code that
 * builds the report.
 */
using System.Collections.Generic;

namespace Report.Entities
{
    public class Report14DiagnozTotal
    {
        /// <summary>
        /// Num is a plain integer with no uniqueness or ordering check, so two rows with the same
        /// Num are both kept as given.
        /// </summary>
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
        /// ChildAll is not derived from the ChildClass counters; keeping it equal to their sum, if
        /// that is required, is up to the caller.
        /// </summary>
        private int childAll;

        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
        }
        private int childClass1;

        public int ChildClass1
        {
            get { return childClass1; }
            set { childClass1 = value; }
        }
        private int childClass2;

        public int ChildClass2
        {
            get { return childClass2; }
            set { childClass2 = value; }
        }
        private int childClass3;

        public int ChildClass3
        {
            get { return childClass3; }
            set { childClass3 = value; }
        }
        private int childClass4;

        public int ChildClass4
        {
            get { return childClass4; }
            set { childClass4 = value; }
        }
        private int childClass5;

        public int ChildClass5
        {
            get { return childClass5; }
            set { childClass5 = value; }
        }
        private int childClass6;

        public int ChildClass6
        {
            get { return childClass6; }
            set { childClass6 = value; }
        }
        private int childClass7;

        public int ChildClass7
        {
            get { return childClass7; }
            set { childClass7 = value; }
        }
        private int childClass8;

        public int ChildClass8
        {
            get { return childClass8; }
            set { childClass8 = value; }
        }
        private int childClass9;

        public int ChildClass9
        {
            get { return childClass9; }
            set { childClass9 = value; }
        }
        private int childClass10;

        public int ChildClass10
        {
            get { return childClass10; }
            set { childClass10 = value; }
        }
        private int childClass11;

        public int ChildClass11
        {
            get { return childClass11; }
            set { childClass11 = value; }
        }
        private int childClass12;

        public int ChildClass12
        {
            get { return childClass12; }
            set { childClass12 = value; }
        }
        /// <summary>
        /// This is a public field rather than a property, so it stays null until assigned. Adding
        /// details first needs something like listReport14DiagnozDetail = new
        /// List&lt;Report14DiagnozDetail&gt;(), or the call to Add throws NullReferenceException.
        /// </summary>
        public List<Report14DiagnozDetail> listReport14DiagnozDetail;
    }
}
