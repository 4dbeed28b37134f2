namespace ZalreNix.Properties
{
    /// <summary>
    /// Blank placeholders for the program's images.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap excel
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }
    }
}
