/*
 * Holds one row of integer counts keyed by a RegionUvz string: ChildAll, ChildYear06All and eleven
 * Year06 counters from Year06Inv to Year06School. The counter set and order match Report4Data,
 * which keys its rows by OblUvz, so values can be carried between the two by property name. The
 * class only stores values and neither derives nor validates anything.
 */
namespace Report.Entities
{
    public class Report5Data
    {
        private string regionUvz;

        public string RegionUvz
        {
            get { return regionUvz; }
            set { regionUvz = value; }
        }
        /// <summary>
        /// ChildAll is independent of ChildYear06All, and nothing checks that one is at least as
        /// large as the other.
        /// </summary>
        private int childAll;

        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
        }
        /// <summary>
        /// ChildYear06All is not recomputed from the eleven Year06 counters. If Year06Dom is 2,
        /// Year06School is 4 and the rest are zero, it keeps its assigned value rather than 6.
        /// </summary>
        private int childYear06All;

        public int ChildYear06All
        {
            get { return childYear06All; }
            set { childYear06All = value; }
        }
        private int year06Inv;

        public int Year06Inv
        {
            get { return year06Inv; }
            set { year06Inv = value; }
        }
        private int year06GrDu;

        public int Year06GrDu
        {
            get { return year06GrDu; }
            set { year06GrDu = value; }
        }
        private int year06SpecGrDu;

        public int Year06SpecGrDu
        {
            get { return year06SpecGrDu; }
            set { year06SpecGrDu = value; }
        }
        private int year06IntGrDu;

        public int Year06IntGrDu
        {
            get { return year06IntGrDu; }
            set { year06IntGrDu = value; }
        }
        private int year06SpecDu;

        public int Year06SpecDu
        {
            get { return year06SpecDu; }
            set { year06SpecDu = value; }
        }
        private int year06DetDom;

        public int Year06DetDom
        {
            get { return year06DetDom; }
            set { year06DetDom = value; }
        }
        private int year06Kpp;

        public int Year06Kpp
        {
            get { return year06Kpp; }
            set { year06Kpp = value; }
        }
        private int year06CKRO;

        public int Year06CKRO
        {
            get { return year06CKRO; }
            set { year06CKRO = value; }
        }
        private int year06Dom;

        public int Year06Dom
        {
            get { return year06Dom; }
            set { year06Dom = value; }
        }
        private int year06NoLearn;

        public int Year06NoLearn
        {
            get { return year06NoLearn; }
            set { year06NoLearn = value; }
        }
        private int year06School;

        public int Year06School
        {
            get { return year06School; }
            set { year06School = value; }
        }
    }
}
