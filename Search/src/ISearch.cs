using System.Collections;
using System.Collections.Generic;
using Search.Entities;

namespace Search
{
    /// <summary>
    /// Условия и текст запроса для окна результата
    /// </summary>
    public interface ISearch
    {
        List<sqlItems> Parameter { get; }
        sqlQuery SqlQuery { get; }
    }

    /// <summary>
    /// Заголовки колонок, выбранные для просмотра и печати
    /// </summary>
    public interface ITable
    {
        ArrayList ColumnHeaderText { get; set; }
    }
}
