/*
 * Declares an empty class with no fields, properties or behavior.
 */
namespace Report.Dal
{
    public class DataAccessPlaceholder
    {
        public DataAccessPlaceholder()
        {

        }
    }
}
