/*
 * Pairs three int codes, KOBL, KRAJON and NNP, with a NAME string and serves as the element type
 * of ExportData.listUVZNAME; the codes read 0 and NAME null until set.
 */
namespace ZalreNix.Entities
{
    public class UVZNAME
    {
        int _KOBL;
        int _KRAJON;
        int _NNP;
        string _NAME;

        public int KOBL
        {
            get { return _KOBL; }
            set { _KOBL=value; }
        }

        public int KRAJON
        {
            get { return _KRAJON; }
            set { _KRAJON = value; }
        }

        public int NNP
        {
            get { return _NNP; }
            set { _NNP = value; }
        }

        public string NAME
        {
            get { return _NAME; }
            set { _NAME = value; }
        }
    }
}
