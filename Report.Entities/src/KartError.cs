/*
 * Holds one card record together with an error text: the card's ID and number, the person's name,
 * birth year, sex, region, district, institution name and the error. Each property reads and
 * writes only its own backing field, with no checks.
 */
namespace Report.Entities
{
    public class KartError
    {
        // ID карты
        private int id;
        /// <summary>
        /// ID and NUM are separate ints and both stay 0 until they are set.
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        // Номер карты
        private int _NUM;
        public int NUM
        {
            get { return _NUM; }
            set { _NUM = value; }
        }

        // ФИО
        private string _FIO;
        public string FIO
        {
            get { return _FIO;}
            set { _FIO = value; }
        }

        // Год рождения
        private string _DATE_BORN;
        /// <summary>
        /// The birth year is kept as a string, so it is never parsed or checked and keeps whatever
        /// format the caller gives.
        /// </summary>
        public string DATE_BORN
        {
            get { return _DATE_BORN; }
            set { _DATE_BORN = value; }
        }

        // Пол
        private string _SEX;
        public string SEX
        {
            get { return _SEX; }
            set { _SEX = value; }
        }

        // Область
        private string _OBL_UVZ;
        public string OBL_UVZ
        {
            get { return _OBL_UVZ; }
            set { _OBL_UVZ = value; }
        }

        // Район
        private string _RAJON_UVZ;
        public string RAJON_UVZ
        {
            get { return _RAJON_UVZ; }
            set { _RAJON_UVZ = value; }
        }

        // Название учреждения
        private string _NameUVZ;
        public string NameUVZ
        {
            get { return _NameUVZ; }
            set { _NameUVZ = value; }
        }

        // Ошибка
        private string _OSH;
        /// <summary>
        /// There is no constructor, so the error text stays null until it is assigned.
        /// </summary>
        public string OSH
        {
            get { return _OSH;}
            set { _OSH = value; }
        }
    }
}
