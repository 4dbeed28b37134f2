/*
 * Groups seven public list fields, one per record type, in a single object; each list stays null
 * until a caller assigns it.
 */
using System.Collections.Generic;

namespace ZalreNix.Entities
{
    public class ExportData
    {
        public List<tbl_KART> listKart;
        public List<tbl_FAMILY> listFAMILY;
        public List<tbl_MOTHER> listMOTHER;
        public List<tbl_FATHER> listFATHER;
        public List<tbl_TUVZ> listTUVZ;
        public List<tbl_DIA> listDIA;
        public List<UVZNAME> listUVZNAME;
    }
}
