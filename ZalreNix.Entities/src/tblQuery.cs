/*
 * Holds seven strings named after the seven record types that ExportData lists: KART, FAMILY,
 * MOTHER, FATHER, TUVZ, DIA and UVZNAME. Each is a plain read-write property whose setter stores
 * any value as given, with no checks or trimming. Each string stays null until a caller assigns
 * it, so readers should not assume a value is present.
 */
namespace ZalreNix.Entities
{
    public class tblQuery
    {
        string _tblKART;
        string _tblFAMILY;
        string _tblMOTHER;
        string _tblFATHER;
        string _tblTUVZ;
        string _tblDIA;
        string _tblUVZNAME;

        public string tblKART
        {
            get { return _tblKART; }
            set { _tblKART = value; }
        }

        public string tblFAMILY
        {
            get { return _tblFAMILY; }
            set { _tblFAMILY = value; }
        }

        public string tblMOTHER
        {
            get { return _tblMOTHER; }
            set { _tblMOTHER = value; }
        }

        public string tblFATHER
        {
            get { return _tblFATHER; }
            set { _tblFATHER = value; }
        }

        public string tblTUVZ
        {
            get { return _tblTUVZ; }
            set { _tblTUVZ = value; }
        }

        public string tblDIA
        {
            get { return _tblDIA; }
            set { _tblDIA = value; }
        }

        public string tblUVZNAME
        {
            get { return _tblUVZNAME; }
            set { _tblUVZNAME = value; }
        }
    }
}
