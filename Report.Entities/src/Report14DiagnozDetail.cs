/*
 * Holds one numbered detail row: an int Num, a SubDiagnoz string, and ChildAll with twelve
 * ChildClass counts, laid out like the ItogoChildClass and InvChildClass slots of Report14. It is
 * a plain mutable holder with pass-through properties and no behaviour.
 */
namespace Report.Entities
{
	public class Report14DiagnozDetail
	{
		/// <summary>
		/// An ordinary int defaulting to 0. Nothing assigns it automatically or keeps it unique
		/// across rows, so any ordering by Num depends on the caller setting it.
		/// </summary>
		private int num;
		private string subDiagnoz;
		/// <summary>
		/// Stored apart from ChildClass1 to ChildClass12. With ChildClass1 at 4 and ChildClass2 at
		/// 1, ChildAll still reads 0 unless the caller sets it to 5.
		/// </summary>
		private int childAll;
		private int childClass1;
		private int childClass2;
		private int childClass3;
		private int childClass4;
		private int childClass5;
		private int childClass6;
		private int childClass7;
		private int childClass8;
		private int childClass9;
		private int childClass10;
		private int childClass11;
		private int childClass12;

		public int Num
		{
			get { return this.num; }
			set { this.num = value; }
		}

		public string SubDiagnoz
		{
			get { return this.subDiagnoz; }
			set { this.subDiagnoz = value; }
		}

		public int ChildAll
		{
			get { return this.childAll; }
			set { this.childAll = value; }
		}

		public int ChildClass1
		{
			get { return this.childClass1; }
			set { this.childClass1 = value; }
		}

		public int ChildClass2
		{
			get { return this.childClass2; }
			set { this.childClass2 = value; }
		}

		public int ChildClass3
		{
			get { return this.childClass3; }
			set { this.childClass3 = value; }
		}

		public int ChildClass4
		{
			get { return this.childClass4; }
			set { this.childClass4 = value; }
		}

		public int ChildClass5
		{
			get { return this.childClass5; }
			set { this.childClass5 = value; }
		}

		public int ChildClass6
		{
			get { return this.childClass6; }
			set { this.childClass6 = value; }
		}

		public int ChildClass7
		{
			get { return this.childClass7; }
			set { this.childClass7 = value; }
		}

		public int ChildClass8
		{
			get { return this.childClass8; }
			set { this.childClass8 = value; }
		}

		public int ChildClass9
		{
			get { return this.childClass9; }
			set { this.childClass9 = value; }
		}

		public int ChildClass10
		{
			get { return this.childClass10; }
			set { this.childClass10 = value; }
		}

		public int ChildClass11
		{
			get { return this.childClass11; }
			set { this.childClass11 = value; }
		}

		public int ChildClass12
		{
			get { return this.childClass12; }
			set { this.childClass12 = value; }
		}
	}
}
