/*
 * Holds the header and summary counts for one set of Report12Data rows: five header strings,
 * ItogoChildAll plus twelve numbered ItogoChildClass counts, and the row list. Every property
 * passes straight through to its private field, so the object computes nothing. The caller fills
 * the header, the list and the Itogo fields separately and must keep them in step itself.
 */
namespace Report.Entities
{
	public class Report12
	{
		/// <summary>
		/// Kept as a string, so no date parsing or format check happens here, and it stays null
		/// unless set.
		/// </summary>
		private string dateK;
		private string sex;
		private string diagnoz;
		private string oblUvz;
		private string rnUvz;
		/// <summary>
		/// Each int field starts at 0, so any reader sees an unset count and a real zero as the
		/// same value.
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
		/// A public field with no initializer, so it is null until a caller assigns a list.
		/// Assigning stores the reference, so later edits to that list show through this object.
		/// </summary>
		public System.Collections.Generic.List<Report12Data> listReport12Data;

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

		public string Diagnoz
		{
			get { return this.diagnoz; }
			set { this.diagnoz = value; }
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
