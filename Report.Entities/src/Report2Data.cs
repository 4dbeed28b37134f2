/*
 * Holds one row of the list in Report2: a RegionUvz string, a ChildAll total and the seven Year
 * counters, named like the Itogo totals in Report2. It only stores values and contains no logic.
 */
namespace Report.Entities
{
    public class Report2Data
    {
        private string regionUvz;

        public string RegionUvz
        {
            get { return regionUvz; }
            set { regionUvz = value; }
        }
        /// <summary>
        /// ChildAll is set on its own. With Year02 at 1, Year3 at 2 and the rest zero, ChildAll is
        /// still whatever the caller assigned, not 3.
        /// </summary>
        private int childAll;

        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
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

        
    }
}
