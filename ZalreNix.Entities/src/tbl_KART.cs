/*
 * Describes one card record as a set of independent read-write properties, each stored in its own
 * private field with no validation, conversion or cross-field logic. Many attributes appear twice,
 * as an Id int and a string text, and the setters never keep the two in step, so a caller that
 * changes one must set the other itself. Five members hold untyped ArrayList collections, and all
 * dates are kept as strings. Ints read 0, and strings and lists read null, on a fresh instance.
 */
namespace ZalreNix.Entities
{
    /// <summary>
    /// КАРТА РЕЕСТРА ДЕТЕЙ-ИНВАЛИДОВ И ДЕТЕЙ С ОГРАНИЧЕННЫМИ ВОЗМОЖНОСТЯМИ ЗДОРОВЬЯ
    /// </summary>
    public class tbl_KART
    {
        /// <summary>
        /// SA is a string while SerNum is an int, so leading zeros or letters can be kept only in
        /// SA.
        /// </summary>
        string _SA;
        int serNum;
        int _NUM;
        string _DATE_INB;
        /// <summary>
        /// The Id/text pairs start here, _IdOBL_UVZ with _OBL_UVZ and then the RAJON pair; each
        /// pair is two unrelated fields, so an Id of 0 beside a non-null text is possible.
        /// </summary>
        int _IdOBL_UVZ;
        string _OBL_UVZ;
        int _IdRAJON_UVZ;
        string _RAJON_UVZ;
        string _NP_UVZ;
        /// <summary>
        /// NUVZ and NameUVZ follow the same split into an int code and a text, with nothing linking
        /// them.
        /// </summary>
        int _NUVZ;
        string _NameUVZ;
        string _SEX;
        string _FIO;
        /// <summary>
        /// Held as a string, so the value is never parsed here and any sorting on this property
        /// compares text, not calendar dates.
        /// </summary>
        string _DATE_BORN;
        int _IdOBL_BORN;
        string _OBL_BORN;
        int _IdRAJON_BORN;
        string _RAJON_BORN;
        string _NP_BORN;
        string _PHONE_BORN;
        /// <summary>
        /// FioM and FioF are single strings kept apart from the MOTHER and FATHER lists; writing
        /// one does not change the other.
        /// </summary>
        string _FioM;
        string _FioF;
        /// <summary>
        /// Both are ints that read 0 when unset, so by the field alone a 0 cannot be told apart
        /// from a missing value.
        /// </summary>
        int _CLASS;
        int _KURS;
        /// <summary>
        /// DATE_U and DATE_ReU are two independent strings; nothing here orders or compares them.
        /// </summary>
        string _DATE_U;
        string _DATE_ReU;
        /// <summary>
        /// IdINV and the remaining Id fields, for LEARN_CKRO, LOCALITY, TRANSPORT, TEX_SREDSTVA,
        /// CARE, FAMILY_TYP and LEARN_UVZ, each sit beside a string of the same name with no link
        /// between them.
        /// </summary>
        int _IdINV;
        string _INV;
        string _Life;
        string _NED;
        string _DATE_RED;
        string _OSH;
        int _IdLEARN_CKRO;
        string _LEARN_CKRO;
        int _IdLOCALITY;
        string _LOCALITY;
        int _IdTRANSPORT;
        string _TRANSPORT;
        int _IdTEX_SREDSTVA;
        string _TEX_SREDSTVA;
        int _IdCARE;
        string _CARE;
        int _IdFAMILY_TYP;
        string _FAMILY_TYP;
        /// <summary>
        /// The five ArrayList fields start null and accept elements of any type, so readers must
        /// check for null and cast each element to the type the writer stored.
        /// </summary>
        System.Collections.ArrayList _FAMILY;
        System.Collections.ArrayList _MOTHER;
        System.Collections.ArrayList _FATHER;
        /// <summary>
        /// Tuvz and Dia are lists here, so one record can carry any number of entries rather than a
        /// fixed count of slots.
        /// </summary>
        System.Collections.ArrayList _Tuvz;
        System.Collections.ArrayList _Dia;
        int _IdLEARN_UVZ;
        string _LEARN_UVZ;

        /// <summary>
        /// Номер в серии
        /// </summary>
        public string SA
        {
            get { return _SA; }
            set { _SA = value; }
        }

        /// <summary>
        /// Серия
        /// </summary>
        public int SerNum
        {
            get { return serNum; }
            set { serNum = value; }
        }

        /// <summary>
        /// Номер в ЦКРОИР
        /// </summary>
        public int NUM
        {
            // Returns the int as stored; a new record reports 0 here until set.
            get { return _NUM; }
            set { _NUM = value; }
        }

        /// <summary>
        /// Дата регистрации в ЦКРОИР
        /// </summary>
        public string DATE_INB
        {
            get { return _DATE_INB; }
            set { _DATE_INB = value; }
        }

        /// <summary>
        /// Область проживания
        /// </summary>
        public int IdOBL_UVZ
        {
            get { return _IdOBL_UVZ; }
            set { _IdOBL_UVZ = value; }
        }

        public string OBL_UVZ
        {
            get { return _OBL_UVZ; }
            set { _OBL_UVZ = value; }
        }

        /// <summary>
        /// Район проживания
        /// </summary>
        public int IdRAJON_UVZ
        {
            get { return _IdRAJON_UVZ; }
            set { _IdRAJON_UVZ = value; }
        }

        public string RAJON_UVZ
        {
            get { return _RAJON_UVZ; }
            set { _RAJON_UVZ = value; }
        }

        /// <summary>
        /// Населенный пункт проживания
        /// </summary>
        public string NP_UVZ
        {
            get { return _NP_UVZ; }
            set { _NP_UVZ = value; }
        }

        /// <summary>
        /// Код организации
        /// </summary>
        public int NUVZ
        {
            get { return _NUVZ; }
            set { _NUVZ = value; }
        }

        /// <summary>
        /// Имя и фамилия организации
        /// </summary>
        public string NameUVZ
        {
            get { return _NameUVZ; }
            set { _NameUVZ = value; }
        }

        /// <summary>
        /// Пол
        /// </summary>
        public string SEX
        {
            get { return _SEX; }
            set { _SEX = value; }
        }

        /// <summary>
        /// Имя и фамилия
        /// </summary>
        public string FIO
        {
            get { return _FIO; }
            set { _FIO = value; }
        }

        /// <summary>
        /// Дата рождения
        /// </summary>
        public string DATE_BORN
        {
            get { return _DATE_BORN; }
            set { _DATE_BORN = value; }
        }

        /// <summary>
        /// Место рождения (Область)
        /// </summary>
        public int IdOBL_BORN
        {
            get { return _IdOBL_BORN; }
            set { _IdOBL_BORN = value; }
        }

        public string OBL_BORN
        {
            get { return _OBL_BORN; }
            set { _OBL_BORN = value; }
        }

        /// <summary>
        /// Место рождения (Район)
        /// </summary>
        public int IdRAJON_BORN
        {
            get { return _IdRAJON_BORN; }
            set { _IdRAJON_BORN = value; }
        }

        public string RAJON_BORN
        {
            get { return _RAJON_BORN; }
            set { _RAJON_BORN = value; }
        }

        /// <summary>
        /// Местре рождения (населенный пункт)
        /// </summary>
        public string NP_BORN
        {
            get { return _NP_BORN; }
            set { _NP_BORN = value; }
        }

        /// <summary>
        /// Телефон
        /// </summary>
        public string PHONE_BORN
        {
            // Kept as a free-form string, so formatting characters and leading zeros survive
            // unchanged.
            get { return _PHONE_BORN; }
            set { _PHONE_BORN = value; }
        }

        /// <summary>
        /// ФИО матери
        /// </summary>
        public string FioM
        {
            get { return _FioM; }
            set { _FioM = value; }
        }

        /// <summary>
        /// ФИО отца
        /// </summary>
        public string FioF
        {
            get { return _FioF; }
            set { _FioF = value; }
        }

        /// <summary>
        /// Класс(в арабских)
        /// </summary>
        public int CLASS
        {
            get { return _CLASS; }
            set { _CLASS = value; }
        }

        /// <summary>
        /// Курс
        /// </summary>
        public int KURS
        {
            get { return _KURS; }
            set { _KURS = value; }
        }

        public string DATE_U
        {
            get { return _DATE_U; }
            set { _DATE_U = value; }
        }

        public string DATE_ReU
        {
            get { return _DATE_ReU; }
            set { _DATE_ReU = value; }
        }

        /// <summary>
        /// Дата и причина оформления карты учета
        /// основание
        /// </summary>
        public int IdINV
        {
            get { return _IdINV; }
            set { _IdINV = value; }
        }

        public string INV
        {
            get { return _INV; }
            set { _INV = value; }
        }

        /// <summary>
        /// Дата наступления инвалидности
        /// </summary>
        public string Life
        {
            get { return _Life; }
            set { _Life = value; }
        }

        /// <summary>
        /// Нозология
        /// </summary>
        public string NED
        {
            get { return _NED; }
            set { _NED = value; }
        }

        /// <summary>
        /// Дата: первое установление нозологии
        /// формат запись: 09.12.1998 или 1998
        /// </summary>
        public string DATE_RED
        {
            // Returned exactly as set; the year-only and full-date forms are not normalised to one
            // shape.
            get { return _DATE_RED; }
            set { _DATE_RED = value; }
        }

        /// <summary>
        /// Начальный диагноз
        /// </summary>
        public string OSH
        {
            get { return _OSH; }
            set { _OSH = value; }
        }

        /// <summary>
        /// Какие ученые заведения как ЦКРОиР закончил
        /// </summary>
        public int IdLEARN_CKRO
        {
            get { return _IdLEARN_CKRO; }
            set { _IdLEARN_CKRO = value; }
        }

        public string LEARN_CKRO
        {
            get { return _LEARN_CKRO; }
            set { _LEARN_CKRO = value; }
        }

        /// <summary>
        /// Образ жизни
        /// </summary>
        public int IdLOCALITY
        {
            get { return _IdLOCALITY; }
            set { _IdLOCALITY = value; }
        }

        public string LOCALITY
        {
            get { return _LOCALITY; }
            set { _LOCALITY = value; }
        }

        public int IdTRANSPORT
        {
            get { return _IdTRANSPORT; }
            set { _IdTRANSPORT = value; }
        }

        public string TRANSPORT
        {
            get { return _TRANSPORT; }
            set { _TRANSPORT = value; }
        }

        public int IdTEX_SREDSTVA
        {
            get { return _IdTEX_SREDSTVA; }
            set { _IdTEX_SREDSTVA = value; }
        }

        public string TEX_SREDSTVA
        {
            get { return _TEX_SREDSTVA; }
            set { _TEX_SREDSTVA = value; }
        }

        /// <summary>
        /// Уход
        /// </summary>
        public int IdCARE
        {
            get { return _IdCARE; }
            set { _IdCARE = value; }
        }

        public string CARE
        {
            get { return _CARE; }
            set { _CARE = value; }
        }

        /// <summary>
        /// IdFAMILY_TYP and FAMILY_TYP are scalar while FAMILY is a list, so setting the type does
        /// not touch FAMILY's entries.
        /// </summary>
        public int IdFAMILY_TYP
        {
            get { return _IdFAMILY_TYP; }
            set { _IdFAMILY_TYP = value; }
        }

        public string FAMILY_TYP
        {
            get { return _FAMILY_TYP; }
            set { _FAMILY_TYP = value; }
        }

        /// <summary>
        /// Характер семьи
        /// </summary>   
        public System.Collections.ArrayList FAMILY
        {
            // Returns the stored list itself, so Add or Remove on the result changes this record.
            get { return _FAMILY; }
            // Keeps the caller's list object rather than a copy, so later changes the caller makes
            // show up here too; assigning null clears it.
            set { _FAMILY = value; }
        }

        /// <summary>
        /// Мать
        /// </summary>
        public System.Collections.ArrayList MOTHER
        {
            // The same sharing as in FAMILY applies to MOTHER, FATHER, Tuvz and Dia.
            get { return _MOTHER; }
            set { _MOTHER = value; }
        }

        /// <summary>
        /// Отец
        /// </summary>
        public System.Collections.ArrayList FATHER
        {
            get { return _FATHER; }
            set { _FATHER = value; }
        }

        /// <summary>
        /// Георгафический вид заболевания
        /// </summary>
        public System.Collections.ArrayList Tuvz
        {
            // A null list here means none was assigned, which differs from an assigned empty list.
            get { return _Tuvz; }
            set { _Tuvz = value; }
        }

        /// <summary>
        /// Категория инвалидности
        /// </summary>
        public System.Collections.ArrayList Dia
        {
            get { return _Dia; }
            set { _Dia = value; }
        }

        /// <summary>
        /// The last Id/text pair: as with the others, assigning IdLEARN_UVZ leaves LEARN_UVZ
        /// untouched.
        /// </summary>
        public int IdLEARN_UVZ
        {
            get { return _IdLEARN_UVZ; }
            set { _IdLEARN_UVZ = value; }
        }

        public string LEARN_UVZ
        {
            get { return _LEARN_UVZ; }
            set { _LEARN_UVZ = value; }
        }  
    }
}
