namespace ZalreNix.Entities
{
    public class cmbItems
    {
        private string _Value;
        private string _Name;

        public cmbItems(string Value, string Name)
        {
            _Value = Value;
            _Name = Name;
        }

        /// <summary>
        /// Leaves _Name unset, so Name returns null for items built this way.
        /// </summary>
        public cmbItems(string Value)
        {
            _Value = Value;
        }

        /// <summary>
        /// Defaults give Value "0" and an empty, non-null Name.
        /// </summary>
        public cmbItems()
        {
            _Value = "0";
            _Name = string.Empty;
        }

        /// <summary>
        /// Value and Name have no setters, so only the constructors assign them.
        /// </summary>
        public string Value
        {
            get { return _Value; }
        }

        public string Name
        {
           get { return _Name; }
        }
    }
}
