/*
 * Carries one int, ProgressBarMax, which reads 0 until a caller sets it.
 */
namespace ZalreNix.Entities
{
    public class PrgBar
    {
        int _ProgressBarMax;

        public int ProgressBarMax
        {
            get { return _ProgressBarMax; }
            set { _ProgressBarMax = value; }
        }
    }
}
