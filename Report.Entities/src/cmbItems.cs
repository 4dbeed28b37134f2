namespace Report.Entities
{
    /// <summary>
    /// Элементы содержащиеся в комбобоксе
    /// </summary>
    public class paramItems
    {
        /// <summary>
        /// Переменные
        /// </summary>
        private object value;
        private string name;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Выводимая строка</param>
        /// <param name="Value">Значение</param>
        public paramItems(string Name, object Value)
        {
            // Name comes first here, the reverse of the cmbItems constructor. Both fields are
            // read-only after construction.
            this.value = Value;
            this.name = Name;
        }

        /// <summary>
        /// Значение
        /// </summary>
        public object Value
        {
            get { return value; }
        }

        /// <summary>
        /// Выводимая строка
        /// </summary>
        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>
    /// Display item with a string value. Value and Name have no setters, so an item is fixed once
    /// built.
    /// </summary>
    public class cmbItems
    {
        /// <summary>
        /// Значение
        /// </summary>
        private string _Value;
        /// <summary>
        /// Название
        /// </summary>
        private string _Name;

        /// <summary>
        /// Конструктор объекта
        /// </summary>
        /// <param name="Value">Значение</param>
        /// <param name="Name">Выводимая строка</param>
        public cmbItems(string Value, string Name)
        {
            this._Value = Value;
            this._Name = Name;
        }

        /// <summary>
        /// Конструктор объекта
        /// </summary>
        /// <param name="Value">Значение</param>
        public cmbItems(string Value)
        {
            // Name stays null here, unlike the parameterless constructor, which sets it to an
            // empty string.
            this._Value = Value;
        }

        /// <summary>
        /// Конструктор объекта
        /// </summary>
        public cmbItems()
        {
            // The default item always has value "0" and a non-null, empty name.
            this._Value = "0";
            this._Name = string.Empty;
        }

        /// <summary>
        /// Значение
        /// </summary>
        public string Value
        {
            get { return this._Value; }
        }

        /// <summary>
        /// Выводимая строка
        /// </summary>
        public string Name
        {
            get { return this._Name; }
        }
    }
}
