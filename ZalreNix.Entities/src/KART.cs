/*
 * Holds one flat record as a mutable set of properties, each backed by a private field with a
 * plain getter and setter that neither validates nor converts. Dates are kept as strings, so no
 * format is checked here, and integer codes read 0 until set. Beside the single strings FAMILY,
 * MOTHER and FATHER it keeps int arrays of ids. DIA and TUVZ codes each have two fixed int slots,
 * unlike the list-valued members of tbl_KART.
 */
namespace ZalreNix.Entities
{
    public class KART
    {
        /// <summary>
        /// Defaults to 0, so a record whose NUM was never set cannot be told apart, by this value
        /// alone, from one set to 0.
        /// </summary>
        int _NUM;
        /// <summary>
        /// DATE_INB, DATE_BORN, DATE_U and DATE_RED are strings, so any text is accepted as given
        /// and an unset date is null.
        /// </summary>
        string _DATE_INB;
        int _OBL;
        int _RAJON;
        string _NP;
        int _NUVZ;
        string _SEX;
        string _FIO;
        string _DATE_BORN;
        string _AREA_BORN;
        int _OBL_BORN;
        int _RAJON_BORN;
        string _NP_BORN;
        /// <summary>
        /// Two separate int slots mean at most two TUVZ codes fit in one record, and an unused slot
        /// holds 0 unless a caller writes another value.
        /// </summary>
        int _TUVZ1;
        int _TUVZ2;
        int _CLASS;
        int _KURS;
        /// <summary>
        /// DIA1 and DIA2 follow the same two-slot layout as TUVZ1 and TUVZ2.
        /// </summary>
        int _DIA1;
        int _DIA2;
        string _DATE_U;
        int _INV;
        string _NED;
        string _DATE_RED;
        string _OSH;
        int _LEARN_CKRO;
        string _LOCALITY;
        int _IdLOCALITY;
        int _TRANSPORT;
        int _CARE;
        int _FAMILY_TYP;
        string _FAMILY;
        /// <summary>
        /// The array fields start null, so reading IdFAMILY before it is assigned returns null and
        /// callers must check before indexing.
        /// </summary>
        int[] _IdFAMILY;
        string _MOTHER;
        int[] _IdMOTHER;
        string _FATHER;
        int[] _IdFATHER;
        int _LEARN_UVZ;

        public int NUM
        {
            get { return _NUM; }
            set { _NUM = value; }
        }

        public string DATE_INB
        {
            get { return _DATE_INB; }
            set { _DATE_INB = value; }
        }

        public int OBL
        {
            get { return _OBL; }
            set { _OBL = value; }
        }

        public int RAJON
        {
            get { return _RAJON; }
            set { _RAJON = value; }
        }

        public string NP
        {
            get { return _NP; }
            set { _NP = value; }
        }

        public int NUVZ
        {
            get { return _NUVZ; }
            set { _NUVZ = value; }
        }

        public string SEX
        {
            get { return _SEX; }
            set { _SEX = value; }
        }

        public string FIO
        {
            get { return _FIO; }
            set { _FIO = value; }
        }

        public string DATE_BORN
        {
            get { return _DATE_BORN; }
            set { _DATE_BORN = value; }
        }

        public string AREA_BORN
        {
            get { return _AREA_BORN; }
            set { _AREA_BORN = value; }
        }

        public int OBL_BORN
        {
            get { return _OBL_BORN; }
            set { _OBL_BORN = value; }
        }

        public int RAJON_BORN
        {
            get { return _RAJON_BORN; }
            set { _RAJON_BORN = value; }
        }

        public string NP_BORN
        {
            get { return _NP_BORN; }
            set { _NP_BORN = value; }
        }

        public int TUVZ1
        {
            get { return _TUVZ1; }
            set { _TUVZ1 = value; }
        }

        public int TUVZ2
        {
            get { return _TUVZ2; }
            set { _TUVZ2 = value; }
        }

        public int CLASS
        {
            get { return _CLASS; }
            set { _CLASS = value; }
        }

        public int KURS
        {
            get { return _KURS; }
            set { _KURS = value; }
        }

        public int DIA1
        {
            get { return _DIA1; }
            set { _DIA1 = value; }
        }

        public int DIA2
        {
            get { return _DIA2; }
            set { _DIA2 = value; }
        }

        public string DATE_U
        {
            get { return _DATE_U; }
            set { _DATE_U = value; }
        }

        public int INV
        {
            get { return _INV; }
            set { _INV = value; }
        }

        public string NED
        {
            get { return _NED; }
            set { _NED = value; }
        }

        public string DATE_RED
        {
            get { return _DATE_RED; }
            set { _DATE_RED = value; }
        }

        public string OSH
        {
            get { return _OSH; }
            set { _OSH = value; }
        }

        public int LEARN_CKRO
        {
            get { return _LEARN_CKRO; }
            set { _LEARN_CKRO = value; }
        }

        public string LOCALITY
        {
            get { return _LOCALITY; }
            set { _LOCALITY = value; }
        }

        public int IdLOCALITY
        {
            get { return _IdLOCALITY; }
            set { _IdLOCALITY = value; }
        }

        public int TRANSPORT
        {
            get { return _TRANSPORT; }
            set { _TRANSPORT = value; }
        }

        public int CARE
        {
            get { return _CARE; }
            set { _CARE = value; }
        }

        public int FAMILY_TYP
        {
            get { return _FAMILY_TYP; }
            set { _FAMILY_TYP = value; }
        }

        public string FAMILY
        {
            get { return _FAMILY; }
            set { _FAMILY = value; }
        }

        /// <summary>
        /// The getter hands out the stored array itself and the setter keeps the caller's array, so
        /// changing an element through either reference changes this record.
        /// </summary>
        public int[] IdFAMILY
        {
            get { return _IdFAMILY; }
            set { _IdFAMILY = value; }
        }
        
        public string MOTHER
        {
            get { return _MOTHER; }
            set { _MOTHER = value; }
        }

        /// <summary>
        /// IdMOTHER behaves the same way: the array reference passes through unchanged in both
        /// directions.
        /// </summary>
        public int[] IdMOTHER
        {
            get { return _IdMOTHER; }
            set { _IdMOTHER = value; }
        }

        public string FATHER
        {
            get { return _FATHER; }
            set { _FATHER = value; }
        }

        /// <summary>
        /// IdFATHER is likewise stored and returned by reference, and stays null until a caller
        /// assigns an array.
        /// </summary>
        public int[] IdFATHER
        {
            get { return _IdFATHER; }
            set { _IdFATHER = value; }
        }
       
        /// <summary>
        /// LEARN_UVZ, like every int member here, reads 0 on a new instance because its field has
        /// no initializer.
        /// </summary>
        public int LEARN_UVZ
        {
            get { return _LEARN_UVZ; }
            set { _LEARN_UVZ = value; }
        }
    }
}
