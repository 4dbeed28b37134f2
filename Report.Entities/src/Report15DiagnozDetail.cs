/*
 * Holds one detail row of a numbered table: a Num position, a SubDiagnoz string, a ChildAll total,
 * ChildMen and ChildFem counts, and seven counters, Year02, Year3, Year45, Year6, Year78, Year917
 * and Year18. Its counter set matches Report15DiagnozTotal, whose listReport15DiagnozDetail field
 * holds items of this type.
 */
namespace Report.Entities
{
    public class Report15DiagnozDetail
    {
        private int num;

        public int Num
        {
            get { return num; }
            set { num = value; }
        }


        private string subDiagnoz;

        public string SubDiagnoz
        {
            get { return subDiagnoz; }
            set { subDiagnoz = value; }
        }
        /// <summary>
        /// No code links ChildAll to ChildMen plus ChildFem or to the Year counters, so values of
        /// 7, 3 and 3 are stored as they are.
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
        /// <summary>
        /// The Year counters are separate fields with no array behind them, so each one has to be
        /// set and read by name.
        /// </summary>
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
