/*
 * Holds one row of integer counts keyed by a RegionUvz string: ChildAll, ChildYear6All and twelve
 * Year6 counters from Year6Inv to Year6Ddu, in the same order as Report7Data, which keys its rows
 * by OblUvz. The class has no behaviour. Values are stored exactly as assigned, including negative
 * numbers, since no setter checks its input.
 */
namespace Report.Entities
{
    public class Report8Data
    {
        private string regionUvz;

        public string RegionUvz
        {
            get { return regionUvz; }
            set { regionUvz = value; }
        }
        private int childAll;

        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
        }
        /// <summary>
        /// Nothing links ChildYear6All to the Year6 counters. A row with Year6UsualClass 4,
        /// Year6SpecClass 1 and the rest zero keeps whatever ChildYear6All was given, not 5.
        /// </summary>
        private int childYear6All;

        public int ChildYear6All
        {
            get { return childYear6All; }
            set { childYear6All = value; }
        }
        private int year6Inv;

        public int Year6Inv
        {
            get { return year6Inv; }
            set { year6Inv = value; }
        }
        private int year6UsualClass;

        public int Year6UsualClass
        {
            get { return year6UsualClass; }
            set { year6UsualClass = value; }
        }
        private int year6SpecClass;

        public int Year6SpecClass
        {
            get { return year6SpecClass; }
            set { year6SpecClass = value; }
        }
        private int year6IntClass;

        public int Year6IntClass
        {
            get { return year6IntClass; }
            set { year6IntClass = value; }
        }
        private int year6SpecSchool;

        public int Year6SpecSchool
        {
            get { return year6SpecSchool; }
            set { year6SpecSchool = value; }
        }
        private int year6PtuzSsuzVuz;

        public int Year6PtuzSsuzVuz
        {
            get { return year6PtuzSsuzVuz; }
            set { year6PtuzSsuzVuz = value; }
        }
        private int year6Dom;

        public int Year6Dom
        {
            get { return year6Dom; }
            set { year6Dom = value; }
        }
        private int year6DetDom;

        public int Year6DetDom
        {
            get { return year6DetDom; }
            set { year6DetDom = value; }
        }
        private int year6Kpp;

        public int Year6Kpp
        {
            get { return year6Kpp; }
            set { year6Kpp = value; }
        }
        private int year6CKRO;

        public int Year6CKRO
        {
            get { return year6CKRO; }
            set { year6CKRO = value; }
        }
        private int year6NoLearn;

        public int Year6NoLearn
        {
            get { return year6NoLearn; }
            set { year6NoLearn = value; }
        }
        /// <summary>
        /// Year6Ddu is the last of the twelve counters and is declared after Year6NoLearn, here and
        /// in Report7Data alike.
        /// </summary>
        private int year6Ddu;

        public int Year6Ddu
        {
            get { return year6Ddu; }
            set { year6Ddu = value; }
        }
    }
}
