/*
 * Plain row pairing a number and a status text with a count; each property just reads and writes
 * its backing field, with no checks.
 */
namespace Report.Entities
{
    public class Report9Data
    {
        private int num;

        public int Num
        {
            get { return num; }
            set { num = value; }
        }
        private string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        private int countStatus;

        public int CountStatus
        {
            get { return countStatus; }
            set { countStatus = value; }
        }
    }
}
