/*
 * Hands the given connection string to Manager.Instance.SetConnectionString.
 */
using Report.Core;

namespace Report
{
    public class ReportConnect
    {
        public static void SetConnect(string _conn)
        {
            Manager.Instance.SetConnectionString(_conn);
        }

    }
}
