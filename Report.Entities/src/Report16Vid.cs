/*
 * Bottom level of the Report16 structure. Each row is keyed by Num and a Vid string and holds
 * ChildAll, ChildMen, ChildFem and the seven counters Year02 through Year18. It has no list of its
 * own and no logic, so it is filled directly and read as is.
 */
namespace Report.Entities
{
    public class Report16Vid
    {
        private int num;

        public int Num
        {
            get { return num; }
            set { num = value; }
        }
        private string vid;

        public string Vid
        {
            get { return vid; }
            set { vid = value; }
        }
        /// <summary>
        /// No rule ties ChildAll to ChildMen plus ChildFem or to the Year counters, so a row with
        /// ChildAll 5, ChildMen 2 and ChildFem 2 is kept exactly like that.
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
        /// The Year properties use the same names and order as in Report16Tip and as the Itogo
        /// counters of Report16, so values can be carried between levels name for name.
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
