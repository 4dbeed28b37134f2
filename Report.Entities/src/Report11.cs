using System.Collections.Generic;

namespace Report.Entities
{
    /// <summary>
    /// Report header with region and district names, plus urban/rural totals. Detail rows are held
    /// in listReport11Data.
    /// </summary>
    public class Report11
    {
        // На начало учебного года (дата)  
        private string dateK;
        /// <summary>
        /// Holds the start-of-year date as a string. No date format or parsing is applied here.
        /// </summary>
        public string DateK
        {
            get { return dateK; }
            set { dateK = value; }
        }

        // Наименование облУО  
        private string oblUvz;
        public string OblUvz
        {
            get { return oblUvz; }
            set { oblUvz = value; }
        }

        // Наименование РУО  
        private string rnUvz;
        public string RnUvz
        {
            get { return rnUvz; }
            set { rnUvz = value; }
        }

        //Всего    
        private int itogoChildAll;
        /// <summary>
        /// Grand total for the report. It is set directly rather than derived from the city and
        /// village figures or from the detail rows.
        /// </summary>
        public int ItogoChildAll
        {
            get { return itogoChildAll; }
            set { itogoChildAll = value; }
        }

        // Всего в городах  
        private int itogoChildCity;
        public int ItogoChildCity
        {
            get { return itogoChildCity; }
            set { itogoChildCity = value; }
        }

        // Всего в городах Из них в транспортабельном   состоянии  
        private int itogoChildCityTransport;
        public int ItogoChildCityTransport
        {
            get { return itogoChildCityTransport; }
            set { itogoChildCityTransport = value; }
        }

        // Всего в городах Из них в нетранспортабельном состоянии  
        private int itogoChildCityNotTransport;
        public int ItogoChildCityNotTransport
        {
            get { return itogoChildCityNotTransport; }
            set { itogoChildCityNotTransport = value; }
        }

        //Всего в сельской местности  
        private int itogoChildVillage;
        public int ItogoChildVillage
        {
            get { return itogoChildVillage; }
            set { itogoChildVillage = value; }
        }

        // Всего в сельской местности Из них в транспортабельном состоянии  
        private int itogoChildVillageTransport; 
        public int ItogoChildVillageTransport
        {
            get { return itogoChildVillageTransport; }
            set { itogoChildVillageTransport = value; }
        }

        // Всего в сельской местности Из них в нетранспортабельном состоянии  
        private int itogoChildVillageNotTransport;
        public int ItogoChildVillageNotTransport
        {
            get { return itogoChildVillageNotTransport; }
            set { itogoChildVillageNotTransport = value; }
        }

	/// <summary>
	/// A public field, not a property, and null until assigned. Check for null before iterating or
	/// adding to it.
	/// </summary>
	public List<Report11Data> listReport11Data;
    }
   
}
