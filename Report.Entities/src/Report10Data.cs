/*
 * Carries one row of counts keyed by a RegionUvz string. It is a plain mutable holder: each public
 * getter and setter reads or writes one private field, and there is no other logic. Nothing here
 * relates the counts to each other or to any total.
 */
namespace Report.Entities
{
	public class Report10Data
	{
		/// <summary>
		/// Null until assigned. The setter stores any string as given, empty included.
		/// </summary>
		private string regionUvz;
		private int childAll;
		/// <summary>
		/// The setters accept any int, negatives included. Nothing checks that the Full and NotFull
		/// groups or the two Opeka counts stay within ChildAll or ChildFamily.
		/// </summary>
		private int childFamily;
		private int childFamilyFull;
		private int childFamilyFullLarge;
		private int childFamilyFullNeed;
		private int childFamilyNotFull;
		private int childFamilyNotFullLarge;
		private int childFamilyNotFullNeed;
		private int childPrivatOpeka;
		private int childStateOpeka;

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

		public int ChildFamily
		{
			get { return this.childFamily; }
			set { this.childFamily = value; }
		}

		public int ChildFamilyFull
		{
			get { return this.childFamilyFull; }
			set { this.childFamilyFull = value; }
		}

		public int ChildFamilyFullLarge
		{
			get { return this.childFamilyFullLarge; }
			set { this.childFamilyFullLarge = value; }
		}

		public int ChildFamilyFullNeed
		{
			get { return this.childFamilyFullNeed; }
			set { this.childFamilyFullNeed = value; }
		}

		public int ChildFamilyNotFull
		{
			get { return this.childFamilyNotFull; }
			set { this.childFamilyNotFull = value; }
		}

		public int ChildFamilyNotFullLarge
		{
			get { return this.childFamilyNotFullLarge; }
			set { this.childFamilyNotFullLarge = value; }
		}

		public int ChildFamilyNotFullNeed
		{
			get { return this.childFamilyNotFullNeed; }
			set { this.childFamilyNotFullNeed = value; }
		}

		public int ChildPrivatOpeka
		{
			get { return this.childPrivatOpeka; }
			set { this.childPrivatOpeka = value; }
		}

		public int ChildStateOpeka
		{
			get { return this.childStateOpeka; }
			set { this.childStateOpeka = value; }
		}
	}
}
