/*
 * Carries a single string, DoubleInfo, which is null until assigned.
 */
namespace ZalreNix.Entities
{
    public class Message
    {
        string _DoubleInfo;

        public string DoubleInfo
        {
            get { return _DoubleInfo; }
            set { _DoubleInfo = value; }
        }
    }
}
