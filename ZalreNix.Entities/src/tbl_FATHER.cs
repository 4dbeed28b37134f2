/*
 * Row of two ints, NUM and FATHER, the element type of ExportData.listFATHER; both read 0 until
 * set.
 */
namespace ZalreNix.Entities
{
    public class tbl_FATHER
    {
        int _NUM;
        int _FATHER;

        public int NUM
        {
            get { return _NUM; }
            set { _NUM = value; }
        }

        public int FATHER
        {
            get { return _FATHER; }
            set { _FATHER = value; }
        }
    }
}
