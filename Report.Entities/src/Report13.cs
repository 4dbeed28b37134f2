/*
 * Has the same header-and-summary shape as Report12 without the Diagnoz value: four header
 * strings, ItogoChildAll with twelve ItogoChildClass counts, and a list of Report13Data rows.
 * Properties only read and write their fields, so this class never derives totals from the rows.
 */
namespace Report.Entities
{
	public class Report13
	{
		/// <summary>
		/// Stored as raw text. No parsing, trimming or null check is done on set.
		/// </summary>
		private string dateK;
		private string sex;
		private string oblUvz;
		private string rnUvz;
		/// <summary>
		/// Summing the rows is left to whoever fills the object. Setting the list alone leaves this
		/// at its default 0.
		/// </summary>
		private int itogoChildAll;
		private int itogoChildClass1;
		private int itogoChildClass2;
		private int itogoChildClass3;
		private int itogoChildClass4;
		private int itogoChildClass5;
		private int itogoChildClass6;
		private int itogoChildClass7;
		private int itogoChildClass8;
		private int itogoChildClass9;
		private int itogoChildClass10;
		private int itogoChildClass11;
		private int itogoChildClass12;

		/// <summary>
		/// Null until assigned, so readers must handle a missing list. Nothing here checks that its
		/// rows agree with the Itogo counts above.
		/// </summary>
		public System.Collections.Generic.List<Report13Data> listReport13Data;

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

		/// <summary>
		/// ItogoChildClass1 through ItogoChildClass12 are twelve independent slots. The setters
		/// accept any int, negatives included, and nothing checks that the slots add up to
		/// ItogoChildAll.
		/// </summary>
		public int ItogoChildClass1
		{
			get { return this.itogoChildClass1; }
			set { this.itogoChildClass1 = value; }
		}

		public int ItogoChildClass2
		{
			get { return this.itogoChildClass2; }
			set { this.itogoChildClass2 = value; }
		}

		public int ItogoChildClass3
		{
			get { return this.itogoChildClass3; }
			set { this.itogoChildClass3 = value; }
		}

		public int ItogoChildClass4
		{
			get { return this.itogoChildClass4; }
			set { this.itogoChildClass4 = value; }
		}

		public int ItogoChildClass5
		{
			get { return this.itogoChildClass5; }
			set { this.itogoChildClass5 = value; }
		}

		public int ItogoChildClass6
		{
			get { return this.itogoChildClass6; }
			set { this.itogoChildClass6 = value; }
		}

		public int ItogoChildClass7
		{
			get { return this.itogoChildClass7; }
			set { this.itogoChildClass7 = value; }
		}

		public int ItogoChildClass8
		{
			get { return this.itogoChildClass8; }
			set { this.itogoChildClass8 = value; }
		}

		public int ItogoChildClass9
		{
			get { return this.itogoChildClass9; }
			set { this.itogoChildClass9 = value; }
		}

		public int ItogoChildClass10
		{
			get { return this.itogoChildClass10; }
			set { this.itogoChildClass10 = value; }
		}

		public int ItogoChildClass11
		{
			get { return this.itogoChildClass11; }
			set { this.itogoChildClass11 = value; }
		}

		public int ItogoChildClass12
		{
			get { return this.itogoChildClass12; }
			set { this.itogoChildClass12 = value; }
		}
	}
}
