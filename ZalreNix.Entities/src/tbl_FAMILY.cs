/*
 * Row of two ints, NUM and FAMILY, the element type of ExportData.listFAMILY; both read 0 until
 * set.
 */
namespace ZalreNix.Entities
{
    public class tbl_FAMILY
    {
        int _NUM;
        int _FAMILY;

        public int NUM
        {
            get { return _NUM; }
            set { _NUM = value; }
        }

        public int FAMILY
        {
            get { return _FAMILY; }
            set { _FAMILY = value; }
        }
    }
}
