/*
 * Holds four header strings, ItogoChildAll, ItogoChildYear6All and twelve further ItogoYear6
 * counts, plus a public list of Report8Data rows. Each property simply reads or writes its field,
 * so nothing here sums, checks or derives the breakdown.
 */
namespace Report.Entities
{
	public class Report8
	{
		private string dateK;
		private string sex;
		/// <summary>
		/// Header strings are stored as given and are null until set.
		/// </summary>
		private string oblUvz;
		private string rnUvz;

		/// <summary>
		/// ItogoChildAll and ItogoChildYear6All are filled separately, and nothing keeps the second
		/// within the first.
		/// </summary>
		private int itogoChildAll;
		private int itogoChildYear6All;
		/// <summary>
		/// The twelve breakdown slots from ItogoYear6Inv to ItogoYear6Ddu are independent. Setting
		/// ItogoYear6UsualClass to 8 and ItogoYear6Kpp to 1 leaves ItogoChildYear6All at 0 until 9
		/// is assigned.
		/// </summary>
		private int itogoYear6Inv;
		private int itogoYear6UsualClass;
		private int itogoYear6SpecClass;
		private int itogoYear6IntClass;
		private int itogoYear6SpecSchool;
		private int itogoYear6PtuzSsuzVuz;
		private int itogoYear6Dom;
		private int itogoYear6DetDom;
		private int itogoYear6Kpp;
		private int itogoYear6CKRO;
		private int itogoYear6NoLearn;
		private int itogoYear6Ddu;

		/// <summary>
		/// A public field with no initializer, so it is null until assigned. The stored reference
		/// also sees later changes made to that list.
		/// </summary>
		public System.Collections.Generic.List<Report8Data> listReport8Data;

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

		public int ItogoChildYear6All
		{
			get { return this.itogoChildYear6All; }
			set { this.itogoChildYear6All = value; }
		}

		public int ItogoYear6Inv
		{
			get { return this.itogoYear6Inv; }
			set { this.itogoYear6Inv = value; }
		}

		public int ItogoYear6UsualClass
		{
			get { return this.itogoYear6UsualClass; }
			set { this.itogoYear6UsualClass = value; }
		}

		public int ItogoYear6SpecClass
		{
			get { return this.itogoYear6SpecClass; }
			set { this.itogoYear6SpecClass = value; }
		}

		public int ItogoYear6IntClass
		{
			get { return this.itogoYear6IntClass; }
			set { this.itogoYear6IntClass = value; }
		}

		public int ItogoYear6SpecSchool
		{
			get { return this.itogoYear6SpecSchool; }
			set { this.itogoYear6SpecSchool = value; }
		}

		public int ItogoYear6PtuzSsuzVuz
		{
			get { return this.itogoYear6PtuzSsuzVuz; }
			set { this.itogoYear6PtuzSsuzVuz = value; }
		}

		public int ItogoYear6Dom
		{
			get { return this.itogoYear6Dom; }
			set { this.itogoYear6Dom = value; }
		}

		public int ItogoYear6DetDom
		{
			get { return this.itogoYear6DetDom; }
			set { this.itogoYear6DetDom = value; }
		}

		public int ItogoYear6Kpp
		{
			get { return this.itogoYear6Kpp; }
			set { this.itogoYear6Kpp = value; }
		}

		public int ItogoYear6CKRO
		{
			get { return this.itogoYear6CKRO; }
			set { this.itogoYear6CKRO = value; }
		}

		public int ItogoYear6NoLearn
		{
			get { return this.itogoYear6NoLearn; }
			set { this.itogoYear6NoLearn = value; }
		}

		/// <summary>
		/// Like every count here it defaults to 0, so an unset slot reads as zero.
		/// </summary>
		public int ItogoYear6Ddu
		{
			get { return this.itogoYear6Ddu; }
			set { this.itogoYear6Ddu = value; }
		}
	}
}
