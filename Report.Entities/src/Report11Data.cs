/*
 * Carries one row of integer counts keyed by a RegionUvz string. It has an overall ChildAll plus
 * City and Village counts, and each of those is split into Transport and NotTransport. The setters
 * store values exactly as given, so any relation between the totals and their parts has to be kept
 * by the caller.
 */
namespace Report.Entities
{
    public class Report11Data
    {
        private string regionUvz;

        public string RegionUvz
        {
            get { return regionUvz; }
            set { regionUvz = value; }
        }
        private int childAll;

        public int ChildAll
        {
            get { return childAll; }
            set { childAll = value; }
        }
        /// <summary>
        /// No code here ties ChildCity to ChildCityTransport plus ChildCityNotTransport, so a row
        /// built with 10, 6 and 3 is stored unchanged.
        /// </summary>
        private int childCity;

        public int ChildCity
        {
            get { return childCity; }
            set { childCity = value; }
        }
        private int childCityTransport;

        public int ChildCityTransport
        {
            get { return childCityTransport; }
            set { childCityTransport = value; }
        }
        private int childCityNotTransport;

        public int ChildCityNotTransport
        {
            get { return childCityNotTransport; }
            set { childCityNotTransport = value; }
        }
        private int childVillage;

        public int ChildVillage
        {
            get { return childVillage; }
            set { childVillage = value; }
        }
        private int childVillageTransport;

        public int ChildVillageTransport
        {
            get { return childVillageTransport; }
            set { childVillageTransport = value; }
        }
        private int childVillageNotTransport;

        public int ChildVillageNotTransport
        {
            get { return childVillageNotTransport; }
            set { childVillageNotTransport = value; }
        }
    }
}
