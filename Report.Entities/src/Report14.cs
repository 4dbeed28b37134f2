/*
 * Extends the Report13 header-and-summary shape with a second, parallel block of Inv counts. The
 * object therefore carries two groups, each made of an All count and twelve ClassN counts. Rows
 * come as Report14DiagnozTotal items in a public list. Each property reads and writes one field,
 * and no value is derived, checked or cross-linked, so the caller fills the two blocks and the
 * list independently.
 */
namespace Report.Entities
{
	public class Report14
	{
		private string dateK;
		private string sex;
		private string oblUvz;
		private string rnUvz;
		/// <summary>
		/// The Itogo block is ItogoChildAll plus ItogoChildClass1 to ItogoChildClass12. Each starts
		/// at 0 and accepts any int.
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
		/// The Inv block mirrors the Itogo block slot for slot, with ClassN here pairing ClassN
		/// there by name only. Nothing relates an Inv value to its Itogo value, so InvChildClass3
		/// larger than ItogoChildClass3 is stored without complaint.
		/// </summary>
		private int invChildAll;
		private int invChildClass1;
		private int invChildClass2;
		private int invChildClass3;
		private int invChildClass4;
		private int invChildClass5;
		private int invChildClass6;
		private int invChildClass7;
		private int invChildClass8;
		private int invChildClass9;
		private int invChildClass10;
		private int invChildClass11;
		private int invChildClass12;

		/// <summary>
		/// A public, uninitialised field. It is null until assigned and holds whatever list
		/// reference it is given, so changes made to that list are visible here.
		/// </summary>
		public System.Collections.Generic.List<Report14DiagnozTotal> listReport14DiagnozTotal;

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

		/// <summary>
		/// Not summed from the twelve class properties below. Setting ItogoChildClass1 to 2 and
		/// ItogoChildClass2 to 3 leaves this at 0 until 5 is assigned explicitly.
		/// </summary>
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

		/// <summary>
		/// Likewise independent of InvChildClass1 to InvChildClass12 and of ItogoChildAll. A
		/// consumer that needs them consistent must check that itself.
		/// </summary>
		public int InvChildAll
		{
			get { return this.invChildAll; }
			set { this.invChildAll = value; }
		}

		public int InvChildClass1
		{
			get { return this.invChildClass1; }
			set { this.invChildClass1 = value; }
		}

		public int InvChildClass2
		{
			get { return this.invChildClass2; }
			set { this.invChildClass2 = value; }
		}

		public int InvChildClass3
		{
			get { return this.invChildClass3; }
			set { this.invChildClass3 = value; }
		}

		public int InvChildClass4
		{
			get { return this.invChildClass4; }
			set { this.invChildClass4 = value; }
		}

		public int InvChildClass5
		{
			get { return this.invChildClass5; }
			set { this.invChildClass5 = value; }
		}

		public int InvChildClass6
		{
			get { return this.invChildClass6; }
			set { this.invChildClass6 = value; }
		}

		public int InvChildClass7
		{
			get { return this.invChildClass7; }
			set { this.invChildClass7 = value; }
		}

		public int InvChildClass8
		{
			get { return this.invChildClass8; }
			set { this.invChildClass8 = value; }
		}

		public int InvChildClass9
		{
			get { return this.invChildClass9; }
			set { this.invChildClass9 = value; }
		}

		public int InvChildClass10
		{
			get { return this.invChildClass10; }
			set { this.invChildClass10 = value; }
		}

		public int InvChildClass11
		{
			get { return this.invChildClass11; }
			set { this.invChildClass11 = value; }
		}

		public int InvChildClass12
		{
			get { return this.invChildClass12; }
			set { this.invChildClass12 = value; }
		}
	}
}
