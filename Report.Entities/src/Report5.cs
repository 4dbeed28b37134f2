/*
 * Holds four header strings, ItogoChildAll, ItogoChildYear06All and eleven further ItogoYear06
 * counts, plus a public list of Report5Data rows. The properties only store and return field
 * values, so no count is computed from another or from the list.
 */
namespace Report.Entities
{
	public class Report5
	{
		private string dateK;
		private string sex;
		private string oblUvz;
		private string rnUvz;
		/// <summary>
		/// ItogoChildAll and ItogoChildYear06All are separate ints, and nothing requires the second
		/// to be no larger than the first.
		/// </summary>
		private int itogoChildAll;
		private int itogoChildYear06All;
		/// <summary>
		/// The eleven ItogoYear06 breakdown slots are not summed into ItogoChildYear06All. With
		/// ItogoYear06Inv at 2 and ItogoYear06School at 5, ItogoChildYear06All stays 0 unless the
		/// caller sets it.
		/// </summary>
		private int itogoYear06Inv;
		private int itogoYear06GrDu;
		private int itogoYear06SpecGrDu;
		private int itogoYear06IntGrDu;
		private int itogoYear06SpecDu;
		private int itogoYear06DetDom;
		private int itogoYear06Kpp;
		private int itogoYear06CKRO;
		private int itogoYear06Dom;
		private int itogoYear06NoLearn;
		private int itogoYear06School;

		/// <summary>
		/// Null until assigned, so code that reads rows must allow for a missing list.
		/// </summary>
		public System.Collections.Generic.List<Report5Data> listReport5Data;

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

		public int ItogoChildYear06All
		{
			get { return this.itogoChildYear06All; }
			set { this.itogoChildYear06All = value; }
		}

		public int ItogoYear06Inv
		{
			get { return this.itogoYear06Inv; }
			set { this.itogoYear06Inv = value; }
		}

		public int ItogoYear06GrDu
		{
			get { return this.itogoYear06GrDu; }
			set { this.itogoYear06GrDu = value; }
		}

		public int ItogoYear06SpecGrDu
		{
			get { return this.itogoYear06SpecGrDu; }
			set { this.itogoYear06SpecGrDu = value; }
		}

		public int ItogoYear06IntGrDu
		{
			get { return this.itogoYear06IntGrDu; }
			set { this.itogoYear06IntGrDu = value; }
		}

		public int ItogoYear06SpecDu
		{
			get { return this.itogoYear06SpecDu; }
			set { this.itogoYear06SpecDu = value; }
		}

		public int ItogoYear06DetDom
		{
			get { return this.itogoYear06DetDom; }
			set { this.itogoYear06DetDom = value; }
		}

		public int ItogoYear06Kpp
		{
			get { return this.itogoYear06Kpp; }
			set { this.itogoYear06Kpp = value; }
		}

		public int ItogoYear06CKRO
		{
			get { return this.itogoYear06CKRO; }
			set { this.itogoYear06CKRO = value; }
		}

		public int ItogoYear06Dom
		{
			get { return this.itogoYear06Dom; }
			set { this.itogoYear06Dom = value; }
		}

		public int ItogoYear06NoLearn
		{
			get { return this.itogoYear06NoLearn; }
			set { this.itogoYear06NoLearn = value; }
		}

		/// <summary>
		/// The last breakdown slot. Like the others it defaults to 0, so an unset value cannot be
		/// told apart from zero.
		/// </summary>
		public int ItogoYear06School
		{
			get { return this.itogoYear06School; }
			set { this.itogoYear06School = value; }
		}
	}
}
