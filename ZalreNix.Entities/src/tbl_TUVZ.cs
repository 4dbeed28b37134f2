/*
 * Row of three ints, NUM, TUVZ and idVid, used as the element type of ExportData.listTUVZ; all
 * three read 0 until set.
 */
namespace ZalreNix.Entities
{
    public class tbl_TUVZ
    {
        int _NUM;
        int _TUVZ;
        int _idVid;

        public int NUM
        {
            get { return _NUM; }
            set { _NUM = value; }
        }

        public int TUVZ
        {
            get { return _TUVZ; }
            set { _TUVZ = value; }
        }

        public int idVid
        {
            get { return _idVid; }
            set { _idVid = value; }
        }
    }
}
