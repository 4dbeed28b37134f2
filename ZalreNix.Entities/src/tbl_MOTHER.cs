/*
 * Row of two ints, NUM and MOTHER, the element type of ExportData.listMOTHER; both read 0 until
 * set.
 */
namespace ZalreNix.Entities
{
    public class tbl_MOTHER
    {
        int _NUM;
        int _MOTHER;

        public int NUM
        {
            get { return _NUM; }
            set { _NUM = value; }
        }

        public int MOTHER
        {
            get { return _MOTHER; }
            set { _MOTHER = value; }
        }
    }
}
