/*
 * Holds one row keyed by a RegionUvz string. Its ten counts are named like the Itogo properties of
 * Report6 without the Itogo prefix.
 */
namespace Report.Entities
{
	public class Report6Data
	{
		/// <summary>
		/// Null until assigned. No format or emptiness check happens on set.
		/// </summary>
		private string regionUvz;
		/// <summary>
		/// Every count is an int that starts at 0 and accepts any value, negatives included.
		/// Nothing checks that the CKRO, Home or other counts stay within ChildAll or LearnAll.
		/// </summary>
		private int childAll;
		private int learnAll;
		private int beginHelpCKRO;
		private int doshkCKRO;
		private int doshkHome;
		private int specCKRO;
		private int specHome;
		private int correctCKRO;
		private int individCKRO;
		private int consultCKRO;

		public string RegionUvz
		{
			get { return this.regionUvz; }
			set { this.regionUvz = value; }
		}

		public int ChildAll
		{
			get { return this.childAll; }
			set { this.childAll = value; }
		}

		public int LearnAll
		{
			get { return this.learnAll; }
			set { this.learnAll = value; }
		}

		public int BeginHelpCKRO
		{
			get { return this.beginHelpCKRO; }
			set { this.beginHelpCKRO = value; }
		}

		public int DoshkCKRO
		{
			get { return this.doshkCKRO; }
			set { this.doshkCKRO = value; }
		}

		public int DoshkHome
		{
			get { return this.doshkHome; }
			set { this.doshkHome = value; }
		}

		public int SpecCKRO
		{
			get { return this.specCKRO; }
			set { this.specCKRO = value; }
		}

		public int SpecHome
		{
			get { return this.specHome; }
			set { this.specHome = value; }
		}

		public int CorrectCKRO
		{
			get { return this.correctCKRO; }
			set { this.correctCKRO = value; }
		}

		public int IndividCKRO
		{
			get { return this.individCKRO; }
			set { this.individCKRO = value; }
		}

		public int ConsultCKRO
		{
			get { return this.consultCKRO; }
			set { this.consultCKRO = value; }
		}
	}
}
