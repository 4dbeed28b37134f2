/*
 * Holds one row of counts keyed by an OblUvz string: ChildInvAll and seven Year slots with the
 * same suffixes that Report15 uses in its Itogo and Inv blocks.
 */
namespace Report.Entities
{
	public class Report3Data
	{
		private string oblUvz;
		/// <summary>
		/// Each setter stores any int. Nothing sums Year02 through Year18 into ChildInvAll or
		/// checks that they match it.
		/// </summary>
		private int childInvAll;
		private int year02;
		private int year3;
		private int year45;
		private int year6;
		private int year78;
		private int year917;
		private int year18;

		public string OblUvz
		{
			get { return this.oblUvz; }
			set { this.oblUvz = value; }
		}

		public int ChildInvAll
		{
			get { return this.childInvAll; }
			set { this.childInvAll = value; }
		}

		public int Year02
		{
			get { return this.year02; }
			set { this.year02 = value; }
		}

		public int Year3
		{
			get { return this.year3; }
			set { this.year3 = value; }
		}

		public int Year45
		{
			get { return this.year45; }
			set { this.year45 = value; }
		}

		public int Year6
		{
			get { return this.year6; }
			set { this.year6 = value; }
		}

		public int Year78
		{
			get { return this.year78; }
			set { this.year78 = value; }
		}

		public int Year917
		{
			get { return this.year917; }
			set { this.year917 = value; }
		}

		public int Year18
		{
			get { return this.year18; }
			set { this.year18 = value; }
		}
	}
}
