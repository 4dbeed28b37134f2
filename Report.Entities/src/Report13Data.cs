/*
 * Holds one row of district counts: a district name and thirteen integer counters, each kept in a
 * private field behind a get/set property that stores and returns the value unchanged. Nothing
 * here validates or derives values, so totals and sub-counts are only as consistent as the code
 * that fills them.
 */
namespace Report.Entities
{
    public class Report13Data
    {
        // Наименование РУО  
        private string regionUvz;
        /// <summary>
        /// Starts null until assigned; the setter accepts any string, null or empty included.
        /// </summary>
        public string RegionUvz
        {
            get { return regionUvz; }
            set { regionUvz = value; }
        }

        // всего воспитанников на 1 января  
        private int childAll;
        /// <summary>
        /// Like every counter in this class it starts at 0, and negative values are stored as given
        /// because no setter checks range.
        /// </summary>
        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
        }

        // дети-сироты и дети, оставшиеся без попечения родителей, всего  
        private int childClass1;
        /// <summary>
        /// No code here sums the category counts below into this total or compares them with it.
        /// </summary>
        public int ChildClass1
        {
            get { return childClass1; }
            set { childClass1 = value; }
        }

        // дети-сироты при живых родителях  
        private int childClass2;
        public int ChildClass2
        {
            get { return childClass2; }
            set { childClass2 = value; }
        }

        // дети, оставшиеся без попечения родителей  
        private int childClass3;
        public int ChildClass3
        {
            get { return childClass3; }
            set { childClass3 = value; }
        }

        // проживающих в учреждениях социальной защиты населения  
        private int childClass4;
        public int ChildClass4
        {
            get { return childClass4; }
            set { childClass4 = value; }
        }

        // опекунов  
        private int childClass5;
        public int ChildClass5
        {
            get { return childClass5; }
            set { childClass5 = value; }
        }

        // попечителей  
        private int childClass6;
        public int ChildClass6
        {
            get { return childClass6; }
            set { childClass6 = value; }
        }

        // приемных родителей  
        private int childClass7;
        public int ChildClass7
        {
            get { return childClass7; }
            set { childClass7 = value; }
        }

        // усыновители  
        private int childClass8;
        public int ChildClass8
        {
            get { return childClass8; }
            set { childClass8 = value; }
        }

        // детей с ограниченными физическими возможностями  
        private int childClass9;
        public int ChildClass9
        {
            get { return childClass9; }
            set { childClass9 = value; }
        }

        // дети, лишенные родительских прав  
        private int childClass10;
        /// <summary>
        /// Each setter touches only its own field, so changing one count never adjusts ChildAll or
        /// any other counter.
        /// </summary>
        public int ChildClass10
        {
            get { return childClass10; }
            set { childClass10 = value; }
        }

        // дети, ищущие родителей  
        private int childClass11;
        public int ChildClass11
        {
            get { return childClass11; }
            set { childClass11 = value; }
        }

        // из семей, нуждающихся в социальной поддержке  
        private int childClass12;
        /// <summary>
        /// The last counter; a new category would need its own field and property in the same
        /// pattern.
        /// </summary>
        public int ChildClass12
        {
            get { return childClass12; }
            set { childClass12 = value; }
        }

	
    }
}
