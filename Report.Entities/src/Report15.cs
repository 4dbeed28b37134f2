/*
 * Holds header strings, two parallel blocks of counts and a list of Report15DiagnozTotal rows.
 * Each block, Itogo and Inv, has the same ten slots: ChildAll, ChildMen, ChildFem and seven Year
 * slots whose suffixes match the Year properties of Report3Data. Properties simply pass values to
 * and from their fields, so neither block is derived from the other or from the list.
 */
namespace Report.Entities
{
	public class Report15
	{
		private string dateK;
		/// <summary>
		/// A free string that is not tied to the Men and Fem counts, which each block stores
		/// separately.
		/// </summary>
		private string sex;
		private string oblUvz;
		private string rnUvz;
		private int itogoChildAll;
		/// <summary>
		/// Nothing checks that ItogoChildMen plus ItogoChildFem equals ItogoChildAll, or that the
		/// seven Year slots add up to it. Setting Men and Fem to 6 and 4 while leaving
		/// ItogoChildAll unset leaves it at 0.
		/// </summary>
		private int itogoChildMen;
		private int itogoChildFem;
		private int itogoYear02;
		private int itogoYear3;
		private int itogoYear45;
		private int itogoYear6;
		private int itogoYear78;
		private int itogoYear917;
		private int itogoYear18;
		/// <summary>
		/// The Inv block is set independently of the Itogo block, so an Inv value above its Itogo
		/// counterpart is accepted as is.
		/// </summary>
		private int invChildAll;
		private int invChildMen;
		private int invChildFem;
		private int invYear02;
		private int invYear3;
		private int invYear45;
		private int invYear6;
		private int invYear78;
		private int invYear917;
		private int invYear18;

		/// <summary>
		/// Null until assigned. It stores the given list reference, not a copy of the list.
		/// </summary>
		public System.Collections.Generic.List<Report15DiagnozTotal> listReport15DiagnozTotal;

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

		public int ItogoChildMen
		{
			get { return this.itogoChildMen; }
			set { this.itogoChildMen = value; }
		}

		public int ItogoChildFem
		{
			get { return this.itogoChildFem; }
			set { this.itogoChildFem = value; }
		}

		public int ItogoYear02
		{
			get { return this.itogoYear02; }
			set { this.itogoYear02 = value; }
		}

		public int ItogoYear3
		{
			get { return this.itogoYear3; }
			set { this.itogoYear3 = value; }
		}

		public int ItogoYear45
		{
			get { return this.itogoYear45; }
			set { this.itogoYear45 = value; }
		}

		public int ItogoYear6
		{
			get { return this.itogoYear6; }
			set { this.itogoYear6 = value; }
		}

		public int ItogoYear78
		{
			get { return this.itogoYear78; }
			set { this.itogoYear78 = value; }
		}

		public int ItogoYear917
		{
			get { return this.itogoYear917; }
			set { this.itogoYear917 = value; }
		}

		public int ItogoYear18
		{
			get { return this.itogoYear18; }
			set { this.itogoYear18 = value; }
		}

		public int InvChildAll
		{
			get { return this.invChildAll; }
			set { this.invChildAll = value; }
		}

		public int InvChildMen
		{
			get { return this.invChildMen; }
			set { this.invChildMen = value; }
		}

		public int InvChildFem
		{
			get { return this.invChildFem; }
			set { this.invChildFem = value; }
		}

		public int InvYear02
		{
			get { return this.invYear02; }
			set { this.invYear02 = value; }
		}

		public int InvYear3
		{
			get { return this.invYear3; }
			set { this.invYear3 = value; }
		}

		public int InvYear45
		{
			get { return this.invYear45; }
			set { this.invYear45 = value; }
		}

		public int InvYear6
		{
			get { return this.invYear6; }
			set { this.invYear6 = value; }
		}

		public int InvYear78
		{
			get { return this.invYear78; }
			set { this.invYear78 = value; }
		}

		public int InvYear917
		{
			get { return this.invYear917; }
			set { this.invYear917 = value; }
		}

		public int InvYear18
		{
			get { return this.invYear18; }
			set { this.invYear18 = value; }
		}
	}
}
