/*
 * Row of three ints, NUM, DIA and idSubDIA, used as the element type of ExportData.listDIA; each
 * reads 0 until set.
 */
namespace ZalreNix.Entities
{
    public class tbl_DIA
    {
        int _NUM;
        int _DIA;
        int _idSubDIA;

        public int NUM
        {
            get { return _NUM; }
            set { _NUM = value; }
        }

        public int DIA
        {
            get { return _DIA; }
            set { _DIA = value; }
        }

        public int idSubDIA
        {
            get { return _idSubDIA; }
            set { _idSubDIA = value; }
        }
    }
}
