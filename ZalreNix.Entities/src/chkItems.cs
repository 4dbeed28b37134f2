/*
 * Holds an int pair fixed at construction: Value and SubValue have getters only, so a different
 * pair needs a new instance.
 */
namespace ZalreNix.Entities
{
    public class chkItems
    {
        int _Value;
        int _SubValue;

        public chkItems(int Value, int SubValue)
        {
            this._Value = Value;
            this._SubValue = SubValue;
        }

        public int Value
        {
            get { return _Value; }
        }

        public int SubValue
        {
            get { return _SubValue; }
        }
    }
}
