/*
 * Holds one row of the list in Report1: an OblUvz string, a ChildAll total and the seven counters
 * Year02, Year3, Year45, Year6, Year78, Year917 and Year18. All values are stored as given, with
 * no validation.
 */
namespace Report.Entities
{
    public class Report1Data
    {
        private string oblUvz;

        public string OblUvz
        {
            get { return oblUvz; }
            set { oblUvz = value; }
        }
        /// <summary>
        /// ChildAll is independent of the Year counters. Nothing here sums them, so the code that
        /// fills the row must set both; with Year02 at 2 and Year3 at 1, ChildAll stays at whatever
        /// was assigned.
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
