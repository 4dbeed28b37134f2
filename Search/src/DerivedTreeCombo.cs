using AT.STO.UI.Win;

namespace Search
{
    /// <summary>
    /// Выпадающий список с деревом полей поиска
    /// </summary>
    internal class DerivedTreeCombo : DropDownCombo<DropDownTree>
    {
        public new DropDownNode Value
        {
            get { return base.Value as DropDownNode; }
            set { base.Value = value; }
        }
    }
}
