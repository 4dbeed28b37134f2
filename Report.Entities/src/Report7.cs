/*
 * Holds a DateK string, a Sex string and a public list of Report7Data rows that is null until
 * assigned.
 */
namespace Report.Entities
{
	public class Report7
	{
		private string dateK;
		private string sex;

		public System.Collections.Generic.List<Report7Data> listReport7Data;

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
