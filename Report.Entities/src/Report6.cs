/*
 * Holds four header strings, ten Itogo counts and a list of Report6Data rows. Each Itogo property
 * is named after a matching Report6Data property, for example ItogoDoshkHome and DoshkHome. The
 * properties are plain pass-throughs, so no Itogo value is summed from the rows.
 */
namespace Report.Entities
{
	public class Report6
	{
		private string dateK;
		private string sex;
		private string oblUvz;
		private string rnUvz;
		/// <summary>
		/// With two rows whose ChildAll values are 3 and 4, ItogoChildAll stays 0 until the caller
		/// assigns 7. Keeping these values in step is up to whoever fills the object.
		/// </summary>
		private int itogoChildAll;
		private int itogoLearnAll;
		/// <summary>
		/// Nothing checks ItogoLearnAll against ItogoChildAll, or the CKRO and Home counts against
		/// either of them.
		/// </summary>
		private int itogoBeginHelpCKRO;
		private int itogoDoshkCKRO;
		private int itogoDoshkHome;
		private int itogoSpecCKRO;
		private int itogoSpecHome;
		private int itogoCorrectCKRO;
		private int itogoIndividCKRO;
		private int itogoConsultCKRO;

		/// <summary>
		/// Null until assigned. The list reference is stored as given.
		/// </summary>
		public System.Collections.Generic.List<Report6Data> listReport6Data;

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

		public string OblUvz
		{
			get { return this.oblUvz; }
			set { this.oblUvz = value; }
		}

		public string RnUvz
		{
			get { return this.rnUvz; }
			set { this.rnUvz = value; }
		}

		public int ItogoChildAll
		{
			get { return this.itogoChildAll; }
			set { this.itogoChildAll = value; }
		}

		public int ItogoLearnAll
		{
			get { return this.itogoLearnAll; }
			set { this.itogoLearnAll = value; }
		}

		public int ItogoBeginHelpCKRO
		{
			get { return this.itogoBeginHelpCKRO; }
			set { this.itogoBeginHelpCKRO = value; }
		}

		public int ItogoDoshkCKRO
		{
			get { return this.itogoDoshkCKRO; }
			set { this.itogoDoshkCKRO = value; }
		}

		public int ItogoDoshkHome
		{
			get { return this.itogoDoshkHome; }
			set { this.itogoDoshkHome = value; }
		}

		public int ItogoSpecCKRO
		{
			get { return this.itogoSpecCKRO; }
			set { this.itogoSpecCKRO = value; }
		}

		public int ItogoSpecHome
		{
			get { return this.itogoSpecHome; }
			set { this.itogoSpecHome = value; }
		}

		public int ItogoCorrectCKRO
		{
			get { return this.itogoCorrectCKRO; }
			set { this.itogoCorrectCKRO = value; }
		}

		public int ItogoIndividCKRO
		{
			get { return this.itogoIndividCKRO; }
			set { this.itogoIndividCKRO = value; }
		}

		public int ItogoConsultCKRO
		{
			get { return this.itogoConsultCKRO; }
			set { this.itogoConsultCKRO = value; }
		}
	}
}
