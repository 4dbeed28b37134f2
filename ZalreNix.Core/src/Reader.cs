/*
 * Turns rows from an ADO.NET DataTable or an OleDb data reader into the program's record objects:
 * one method per target type, each reading named columns and returning a newly filled instance.
 * The DataRow methods (KART, the second UVZNAME) use 0 or -1 when a column is empty. The
 * OleDbDataReader methods call int.Parse directly, so they expect their numeric columns to be
 * filled. Dates are re-rendered through ToShortDateString, so their text follows the current
 * culture. The methods share no state and can be called in any order.
 */
using System;
using ZalreNix.Dal;
using ZalreNix.Entities;
using System.Text.RegularExpressions;

namespace ZalreNix.Core
{
    /// <summary>
    /// Static-only mapper; each method depends only on its argument, and a failed parse throws out
    /// of the method with no partial object returned.
    /// </summary>
    class Reader
    {
        /// <summary>
        /// Схема распознавания карт
        /// </summary>
        /// <param name="dr">Строка с данными заполнения</param>
        public static KART KART(System.Data.DataRow dr)
        {
            // Every numeric field follows one pattern: an empty cell (including DBNull, whose
            // ToString gives an empty string) becomes a default, and any other text must be a
            // valid integer or int.Parse throws FormatException.
            KART k = new KART();

            // NUM defaults to -1 rather than 0, so an empty number stays distinguishable from a
            // real card number of 0.
            k.NUM =         dr["NUM"].ToString() != string.Empty ? int.Parse(dr["NUM"].ToString()) : -1;
            // Empty dates leave DATE_INB unassigned; filled ones are parsed by Convert.ToDateTime
            // and rewritten in the culture's short date form.
            if (dr["DATE_INB"].ToString() != string.Empty)
                k.DATE_INB = Convert.ToDateTime(dr["DATE_INB"]).ToShortDateString();
            k.OBL       = dr["OBL"].ToString() != string.Empty ? int.Parse(dr["OBL"].ToString()) : 0;
            k.RAJON     = dr["RAJON"].ToString() != string.Empty ? int.Parse(dr["RAJON"].ToString()) : 0;
            k.NP =          dr["NP"].ToString();
            // Only characters 5 to 7 of NUVZ are parsed, so the value must be at least 8
            // characters long; for example "ABCDE123" gives 123, while a shorter value throws
            // ArgumentOutOfRangeException.
            k.NUVZ =        dr["NUVZ"].ToString() != string.Empty ? int.Parse(dr["NUVZ"].ToString().Substring(5, 3)) : 0;
            k.SEX =         dr["SEX"].ToString();
            k.FIO =         dr["FIO"].ToString();
            if (dr["DATE_BORN"].ToString() != string.Empty)
                k.DATE_BORN = Convert.ToDateTime(dr["DATE_BORN"]).ToShortDateString();
            k.AREA_BORN =   dr["AREA_BORN"].ToString();
            // AREA_BORN must be at least 5 characters: the first two digits give OBL_BORN and the
            // next three give RAJON_BORN; for example "15123" gives 15, remapped below to 3, and
            // 123.
            k.OBL_BORN =    k.AREA_BORN != string.Empty ? int.Parse(k.AREA_BORN.Substring(0, 2)) : 0;
            // Seven specific codes are renumbered 1 to 7; any other code, including the 0 from an
            // empty AREA_BORN, stays as parsed.
            switch (k.OBL_BORN)
            {
                case 5: 
                    k.OBL_BORN = 1; 
                    break;
                case 8: 
                    k.OBL_BORN = 2; 
                    break;
                case 15: 
                    k.OBL_BORN = 3; 
                    break;
                case 21: 
                    k.OBL_BORN = 4; 
                    break;
                case 30: 
                    k.OBL_BORN = 5; 
                    break;
                case 33: 
                    k.OBL_BORN = 6; 
                    break;
                case 38: 
                    k.OBL_BORN = 7; 
                    break;
            }
            // Reads AREA_BORN again instead of OBL_BORN, so the remap above does not affect
            // RAJON_BORN.
            k.RAJON_BORN = k.AREA_BORN != string.Empty ? int.Parse(k.AREA_BORN.Substring(2, 3)) : 0;
            k.NP_BORN = dr["NP_BORN"].ToString();
            k.TUVZ1 =       dr["TUVZ1"].ToString() != string.Empty  ? int.Parse(dr["TUVZ1"].ToString()) : 0;
            k.TUVZ2 =       dr["TUVZ2"].ToString() != string.Empty  ? int.Parse(dr["TUVZ2"].ToString()) : 0;
            k.CLASS =       dr["CLASS"].ToString() != string.Empty  ? int.Parse(dr["CLASS"].ToString()) : 0;
            k.KURS =        dr["KURS"].ToString() != string.Empty   ? int.Parse(dr["KURS"].ToString()) : 0;
            k.DIA1 =        dr["DIA1"].ToString() != string.Empty   ? int.Parse(dr["DIA1"].ToString()) : 0;
            k.DIA2 =        dr["DIA2"].ToString() != string.Empty   ? int.Parse(dr["DIA2"].ToString()) : 0;
            if (dr["DATE_U"].ToString() != string.Empty)
                k.DATE_U = Convert.ToDateTime(dr["DATE_U"]).ToShortDateString();
            k.INV =         dr["INV"].ToString() != string.Empty    ? int.Parse(dr["INV"].ToString()) : 0;
            // Joins the two NED columns: "a" and "b" give "a; b;", only "a" gives "a; ", and only
            // "b" gives "b;".
            k.NED =         dr["NED1"].ToString() != string.Empty   ? dr["NED1"].ToString() + "; " : string.Empty;
            if (dr["NED2"].ToString() != string.Empty)
                k.NED += dr["NED2"].ToString() + ";";
            if (dr["DATE_RED"].ToString() != string.Empty)
                k.DATE_RED = Convert.ToDateTime(dr["DATE_RED"]).ToShortDateString();
            k.OSH =         dr["OSH"].ToString();
            k.LEARN_CKRO =  dr["LEARN_CKRO"].ToString() != string.Empty ? int.Parse(dr["LEARN_CKRO"].ToString()) : 0;
            k.LOCALITY = dr["LOCALITY"].ToString();
            // Both the Latin "C" and the Cyrillic "С" map to 2. A non-empty value other than "Г"
            // or "C"/"С" matches none of these checks and leaves IdLOCALITY at whatever default
            // the KART type gives it.
            if (k.LOCALITY == string.Empty) k.IdLOCALITY = 0;
            if (k.LOCALITY == "Г") k.IdLOCALITY = 1;
            if (k.LOCALITY == "C" || k.LOCALITY == "С") k.IdLOCALITY = 2;
            k.TRANSPORT =   dr["TRANSPORT"].ToString() != string.Empty ? int.Parse(dr["TRANSPORT"].ToString()) : 0;
            k.CARE =        dr["CARE"].ToString() != string.Empty ? int.Parse(dr["CARE"].ToString()) : 0;
            k.FAMILY_TYP =  dr["FAMILY_TYP"].ToString() != string.Empty ? int.Parse(dr["FAMILY_TYP"].ToString()) : 0;

            // Keeps only the digits, so "1, 2" becomes "12"; each remaining digit is then one code
            // in IdFAMILY.
            k.FAMILY = Regex.Replace(dr["FAMILY"].ToString(), @"[^\d]", "", RegexOptions.Compiled);
            if (k.FAMILY != string.Empty)
            {
                // temp holds the last value stored; it starts at -1 so the first digit is always
                // stored.
                int temp = -1;
                k.IdFAMILY = new int[k.FAMILY.Length];
                for (int i = 0; i < k.FAMILY.Length; i++)
                {
                    // A digit equal to the value just stored is left as 0, and temp then becomes
                    // 0. For example, "1123" gives [1, 0, 2, 3] and "111" gives [1, 0, 1].
                    if (int.Parse(k.FAMILY.Substring(i, 1)) != temp)
                        k.IdFAMILY[i] = int.Parse(k.FAMILY.Substring(i, 1));
                    temp = k.IdFAMILY[i];
                }
            }

            // Same digit extraction and repeat handling as FAMILY, filling IdMOTHER.
            k.MOTHER = Regex.Replace(dr["MOTHER"].ToString(), @"[^\d]", "", RegexOptions.Compiled);            
            if (k.MOTHER != string.Empty)
            {
                int temp = -1;
                k.IdMOTHER = new int[k.MOTHER.Length];
                for (int i = 0; i < k.MOTHER.Length; i++)
                {
                    if (int.Parse(k.MOTHER.Substring(i, 1)) != temp)
                        k.IdMOTHER[i] = int.Parse(k.MOTHER.Substring(i, 1));
                    temp = k.IdMOTHER[i];
                }
            }

            // Same digit extraction and repeat handling as FAMILY, filling IdFATHER.
            k.FATHER = Regex.Replace(dr["FATHER"].ToString(), @"[^\d]", "", RegexOptions.Compiled);
            if (k.FATHER != string.Empty)
            {
                int temp = -1;
                k.IdFATHER = new int[k.FATHER.Length];
                for (int i = 0; i < k.FATHER.Length; i++)
                {
                    if (int.Parse(k.FATHER.Substring(i, 1)) != temp)
                        k.IdFATHER[i] = int.Parse(k.FATHER.Substring(i, 1));
                    temp = k.IdFATHER[i];
                }
            }
            k.LEARN_UVZ = dr["LEARN_UVZ"].ToString() != string.Empty  ? int.Parse(dr["LEARN_UVZ"].ToString()) : 0;

            return k;
        }

        /// <summary>
        /// Builds one error-report line. NUM must be a valid integer. The text columns are copied
        /// only when they are not empty, so otherwise the properties keep their defaults.
        /// </summary>
        public static Report.Entities.KartError KartError(System.Data.OleDb.OleDbDataReader reader)
        {
            Report.Entities.KartError k = new Report.Entities.KartError();

            k.NUM = int.Parse(reader["NUM"].ToString());
            k.FIO = reader["FIO"].ToString();
            if (reader["DATE_BORN"].ToString() != string.Empty)
                k.DATE_BORN = Convert.ToDateTime(reader["DATE_BORN"]).ToShortDateString();
            k.SEX = reader["SEX"].ToString();
            if (reader["OBL_UVZ"].ToString() != string.Empty)
                k.OBL_UVZ = reader["OBL_UVZ"].ToString();
            if (reader["RAJON_UVZ"].ToString() != string.Empty)
                k.RAJON_UVZ = reader["RAJON_UVZ"].ToString();
            if (reader["NameUVZ"].ToString() != string.Empty)
                k.NameUVZ = reader["NameUVZ"].ToString(); 
                 
            // Takes the first of OSH_Fill, OSH_Data and OSH_Double whose text is not "0". For
            // example, "0", "7", "3" gives "7". If all three are "0" the result is an empty
            // string. An empty OSH_Fill is not "0", so it is chosen and yields an empty string.
            k.OSH = reader["OSH_Fill"].ToString() != "0" ? reader["OSH_Fill"].ToString() : 
                    (reader["OSH_Data"].ToString() != "0" ? reader["OSH_Data"].ToString() : 
                    (reader["OSH_Double"].ToString() != "0" ? reader["OSH_Double"].ToString() : ""));

            return k;
        }       

        /// <summary>
        /// Reads a full card from the joined query result. Each Id column goes through int.Parse
        /// with no empty check, so a NULL in any of them throws FormatException; name columns are
        /// optional and only assigned when non-empty.
        /// </summary>
        public static tbl_KART tbl_KART(System.Data.OleDb.OleDbDataReader reader)
        {
            var kart = new tbl_KART();

            kart.NUM =         int.Parse(reader["NUM"].ToString());
            if(reader["DATE_INB"].ToString() != string.Empty)
                kart.DATE_INB = Convert.ToDateTime(reader["DATE_INB"]).ToShortDateString();
            kart.IdOBL_UVZ =   int.Parse(reader["IdOBL_UVZ"].ToString());           
            if(reader["OBL_UVZ"].ToString() != string.Empty)
                kart.OBL_UVZ = reader["OBL_UVZ"].ToString();
            kart.IdRAJON_UVZ = int.Parse(reader["IdRAJON_UVZ"].ToString());           
            if(reader["RAJON_UVZ"].ToString() != string.Empty)
                kart.RAJON_UVZ = reader["RAJON_UVZ"].ToString();
            kart.NP_UVZ =      reader["NP_UVZ"].ToString();
            kart.NUVZ =        int.Parse(reader["NUVZ"].ToString());            
            if(reader["NameUVZ"].ToString() != string.Empty)
                kart.NameUVZ = reader["NameUVZ"].ToString();
            kart.SEX =         reader["SEX"].ToString();
            kart.FIO =         reader["FIO"].ToString();            
            if(reader["DATE_BORN"].ToString() != string.Empty)
                kart.DATE_BORN = Convert.ToDateTime(reader["DATE_BORN"]).ToShortDateString();
            kart.IdOBL_BORN =  int.Parse(reader["IdOBL_BORN"].ToString());
            if(reader["OBL_BORN"].ToString() != string.Empty)
                kart.OBL_BORN = reader["OBL_BORN"].ToString();
            kart.IdRAJON_BORN = int.Parse(reader["IdRAJON_BORN"].ToString());            
            if(reader["RAJON_BORN"].ToString() != string.Empty)
                kart.RAJON_BORN = reader["RAJON_BORN"].ToString();
            kart.NP_BORN =     reader["NP_BORN"].ToString();
            kart.PHONE_BORN =  reader["PHONE_BORN"].ToString();
            kart.FioM =        reader["FioM"].ToString();
            kart.FioF =        reader["FioF"].ToString();
            kart.CLASS =       int.Parse(reader["CLASS"].ToString());
            kart.KURS =        int.Parse(reader["KURS"].ToString());
            if(reader["DATE_U"].ToString() != string.Empty)
                kart.DATE_U = Convert.ToDateTime(reader["DATE_U"]).ToShortDateString();
            // The result is compared to "01.01.2001" as text, so the blanking only matches when
            // the culture's short date format produces exactly that string.
            kart.DATE_ReU =    reader["DATE_ReU"].ToString() != string.Empty ? Convert.ToDateTime(reader["DATE_ReU"]).ToShortDateString() : string.Empty;
            if(kart.DATE_ReU == "01.01.2001")
                kart.DATE_ReU = string.Empty;
            kart.IdINV =       int.Parse(reader["IdINV"].ToString());
            kart.Life =        reader["Life"].ToString();
            kart.NED =         reader["NED"].ToString();
            if(reader["DATE_RED"].ToString() != string.Empty)
                kart.DATE_RED = Convert.ToDateTime(reader["DATE_RED"]).ToShortDateString();
            kart.OSH =         reader["OSH"].ToString();
            kart.IdLEARN_CKRO =int.Parse(reader["IdLEARN_CKRO"].ToString());
            kart.IdLOCALITY =  int.Parse(reader["IdLOCALITY"].ToString());
            if(reader["LOCALITY"].ToString() != string.Empty)
                kart.LOCALITY = reader["LOCALITY"].ToString();
            kart.IdTRANSPORT = int.Parse(reader["IdTRANSPORT"].ToString());
            kart.IdTEX_SREDSTVA = int.Parse(reader["IdTEX_SREDSTVA"].ToString());
            kart.IdCARE =      int.Parse(reader["IdCARE"].ToString());
            if(reader["CARE"].ToString() != string.Empty)
                kart.CARE = reader["CARE"].ToString();
            kart.IdFAMILY_TYP = int.Parse(reader["IdFAMILY_TYP"].ToString());
            if(reader["FAMILY_TYP"].ToString() != string.Empty)
                kart.FAMILY_TYP = reader["FAMILY_TYP"].ToString();
            kart.IdLEARN_UVZ = int.Parse(reader["IdLEARN_UVZ"].ToString());
           
            return kart;
        }

        /// <summary>
        /// The five small table readers that follow each map one link row: NUM plus one or two
        /// integer columns, all of which must be non-empty integers.
        /// </summary>
        public static tbl_FAMILY tbl_FAMILY(System.Data.OleDb.OleDbDataReader reader)
        {
            var family = new tbl_FAMILY();
            family.NUM = int.Parse(reader["NUM"].ToString());
            family.FAMILY = int.Parse(reader["FAMILY"].ToString());

            return family;
        }
        public static tbl_MOTHER tbl_MOTHER(System.Data.OleDb.OleDbDataReader reader)
        {
            var mother = new tbl_MOTHER();
            mother.NUM = int.Parse(reader["NUM"].ToString());
            mother.MOTHER = int.Parse(reader["MOTHER"].ToString());

            return mother;
        }
        public static tbl_FATHER tbl_FATHER(System.Data.OleDb.OleDbDataReader reader)
        {
            var father = new tbl_FATHER();
            father.NUM = int.Parse(reader["NUM"].ToString());
            father.FATHER = int.Parse(reader["FATHER"].ToString());

            return father;
        }
        /// <summary>
        /// idVid is stored with each TUVZ value, so one NUM can hold several TUVZ rows that differ
        /// by idVid.
        /// </summary>
        public static tbl_TUVZ tbl_TUVZ(System.Data.OleDb.OleDbDataReader reader)
        {
            var tuvz = new tbl_TUVZ();
            tuvz.NUM = int.Parse(reader["NUM"].ToString());
            tuvz.TUVZ = int.Parse(reader["TUVZ"].ToString());
            tuvz.idVid = int.Parse(reader["idVid"].ToString());

            return tuvz;
        }
        /// <summary>
        /// idSubDIA is stored with each DIA value, alongside NUM.
        /// </summary>
        public static tbl_DIA tbl_DIA(System.Data.OleDb.OleDbDataReader reader)
        {
            var dia = new tbl_DIA();
            dia.NUM = int.Parse(reader["NUM"].ToString());
            dia.DIA = int.Parse(reader["DIA"].ToString());
            dia.idSubDIA = int.Parse(reader["idSubDIA"].ToString());
            
            return dia;
        }

        /// <summary>
        /// Reader version: all three numeric columns must hold integers, and NULLs throw. The
        /// DataRow overload below treats empty cells as 0 instead.
        /// </summary>
        public static UVZNAME UVZNAME(System.Data.OleDb.OleDbDataReader reader)
        {
            var uvz = new UVZNAME();
            uvz.KOBL = int.Parse(reader["KOBL"].ToString());
            uvz.KRAJON = int.Parse(reader["KRAJON"].ToString());
            uvz.NNP = int.Parse(reader["NNP"].ToString());
            uvz.NAME = reader["NAME"].ToString();

            return uvz;
        }
        /// <summary>
        /// DataRow version of UVZNAME: empty KOBL, KRAJON or NNP becomes 0, and NAME is copied as
        /// its text, empty when the cell is NULL.
        /// </summary>
        public static UVZNAME UVZNAME(System.Data.DataRow dr)
        {
            UVZNAME u = new UVZNAME();
            u.KOBL =    dr["KOBL"].ToString() != string.Empty ? int.Parse(dr["KOBL"].ToString()) : 0;
            u.KRAJON =  dr["KRAJON"].ToString() != string.Empty ? int.Parse(dr["KRAJON"].ToString()) : 0;
            u.NNP =     dr["NNP"].ToString() != string.Empty ? int.Parse(dr["NNP"].ToString()) : 0;
            u.NAME =    dr["NAME"].ToString();
            return u;
        }

    }
}
