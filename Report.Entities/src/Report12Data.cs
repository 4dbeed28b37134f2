/*
 * Holds one row of counts keyed by a RegionUvz string: a ChildAll total and twelve separate
 * counters, ChildClass1 through ChildClass12. Every member is a private field behind a plain
 * property, so the object is a passive container filled by whatever code builds the report.
 * Integer members start at zero and RegionUvz starts at null, so an unfilled counter reads as zero
 * rather than as missing.
 */
namespace Report.Entities
{
    public class Report12Data
    {
        private string regionUvz;

        public string RegionUvz
        {
            get { return regionUvz; }
            set { regionUvz = value; }
        }
        /// <summary>
        /// ChildAll is stored independently, and nothing recomputes it from the twelve ChildClass
        /// counters. If ChildClass1 is 4, ChildClass2 is 5 and the rest are zero, ChildAll still
        /// holds whatever was assigned, not 9.
        /// </summary>
        private int childAll;

        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
        }
        /// <summary>
        /// The twelve counters run from 1 to 12 with no gap, and there is no indexer or array
        /// behind them, so code that fills or reads them by number has to name each property.
        /// </summary>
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
    }
}
