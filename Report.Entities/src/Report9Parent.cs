/*
 * Groups data rows under an Id and Name; listReport9Data is a public field that stays null until a
 * caller assigns a list.
 */
using System.Collections.Generic;

namespace Report.Entities
{
    public class Report9Parent
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<Report9Data> listReport9Data;
    }
}
