/*
 * Holds four independent integer values, I1, J1, I2 and J2, behind plain get and set accessors
 * with no checks, so each reads zero until it is assigned.
 */
namespace Report.Entities
{
    public class DiagramItems
    {
        private int i1;

        public int I1
        {
            get { return i1; }
            set { i1 = value; }
        }
        private int j1;

        public int J1
        {
            get { return j1; }
            set { j1 = value; }
        }
        private int i2;

        public int I2
        {
            get { return i2; }
            set { i2 = value; }
        }
        private int j2;

        public int J2
        {
            get { return j2; }
            set { j2 = value; }
        }
    }
}
