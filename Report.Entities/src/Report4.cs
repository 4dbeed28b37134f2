/*
 * Holds a DateK string, a Sex string and a public list of Report4Data rows that stays null until
 * assigned.
 */
namespace Report.Entities
{
	public class Report4
	{
		private string dateK;
		private string sex;

		public System.Collections.Generic.List<Report4Data> listReport4Data;

		public string DateK
		{
			get { return this.dateK; }
			set { this.dateK = value; }
		}

		public string Sex
		{
			get { return this.sex; }
			set { this.sex = value; }
		}
	}
}
