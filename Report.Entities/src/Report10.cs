using System.Collections.Generic;

namespace Report.Entities
{
    /// <summary>
    /// Report header for children placed in families, split into full and single-parent families.
    /// Each total is a settable int that starts at 0, and none is derived from another.
    /// </summary>
    public class Report10
    {
        // На 1 января (дата)  
        private string dateK;
	  /// <summary>
	  /// The date is stored as free text, so no format is enforced.
	  /// </summary>
	  public string DateK
	  {
	  get {return dateK;}
	  set {dateK =value;}
	  }

      // Наименование облУО  
      private string oblUvz;
	  public string OblUvz
	  {
	  get {return oblUvz;}
	  set {oblUvz =value;}
	  }

      // Наименование РУО  
      private string rnUvz;
	  public string RnUvz
	  {
	  get {return rnUvz;}
	  set {rnUvz =value;}
	  }

      // Всего     
      private int itogoChildAll;
	  public int ItogoChildAll
	  {
	  get {return itogoChildAll;}
	  set {itogoChildAll =value;}
	  }
      
      // Всего, переданных на воспитание в семьи    
      private int itogoChildFamily;
	  /// <summary>
	  /// Not computed from ItogoChildFamilyFull and ItogoChildFamilyNotFull. Callers must keep
	  /// these in step if the report needs them to match.
	  /// </summary>
	  public int ItogoChildFamily
	  {
	  get {return itogoChildFamily;}
	  set {itogoChildFamily =value;}
	  }

      // Всего, переданных на воспитание в семьи гражданам, состоящим в полных семьях     
      private int itogoChildFamilyFull;
	  public int ItogoChildFamilyFull
	  {
	  get {return itogoChildFamilyFull;}
	  set {itogoChildFamilyFull =value;}
	  }

      // Всего из них коренной национальности в многодетных полных семьях  
      private int itogoChildFamilyFullLarge;
	  /// <summary>
	  /// A sub-count of ItogoChildFamilyFull, but stored separately with no bound checked against
	  /// it.
	  /// </summary>
	  public int ItogoChildFamilyFullLarge
	  {
	  get {return itogoChildFamilyFullLarge;}
	  set {itogoChildFamilyFullLarge =value;}
	  }

      // Всего из них коренной национальности в многодетных неполных семьях  
      private int itogoChildFamilyFullNeed;
	  public int ItogoChildFamilyFullNeed
	  {
	  get {return itogoChildFamilyFullNeed;}
	  set {itogoChildFamilyFullNeed =value;}
	  }

      // Всего, переданных на воспитание в семьи гражданам, состоящим в неполных семьях  
      private int itogoChildFamilyNotFull;
	  public int ItogoChildFamilyNotFull
	  {
	  get {return itogoChildFamilyNotFull;}
	  set {itogoChildFamilyNotFull =value;}
	  }

      // Всего из них коренной национальности в многодетных полных семьях  
      private int itogoChildFamilyNotFullLarge;
	  /// <summary>
	  /// A sub-count of ItogoChildFamilyNotFull, also unchecked against it.
	  /// </summary>
	  public int ItogoChildFamilyNotFullLarge
	  {
	  get {return itogoChildFamilyNotFullLarge;}
	  set {itogoChildFamilyNotFullLarge =value;}
	  }

      // Всего из них коренной национальности в многодетных неполных семьях  
      private int itogoChildFamilyNotFullNeed;
	  public int ItogoChildFamilyNotFullNeed
	  {
	  get {return itogoChildFamilyNotFullNeed;}
	  set {itogoChildFamilyNotFullNeed =value;}
	  }

      // Всего переданных на воспитание в семьи гражданам, состоящим в полных семьях  
      private int itogoChildPrivatOpeka;
	  public int ItogoChildPrivatOpeka
	  {
	  get {return itogoChildPrivatOpeka;}
	  set {itogoChildPrivatOpeka =value;}
	  }

      // Всего переданных на воспитание в семьи гражданам, состоящим в неполных семьях  
      private int itogoChildStateOpeka;
	  public int ItogoChildStateOpeka
	  {
	  get {return itogoChildStateOpeka;}
	  set {itogoChildStateOpeka =value;}
	  }

	/// <summary>
	/// A public field holding the detail rows. It is null until assigned, so guard against null
	/// before use.
	/// </summary>
	public List<Report10Data> listReport10Data;
    }
}
