using System.Drawing;

namespace Search.Properties
{
    /// <summary>
    /// Пустые картинки на месте изображений кнопок и меню
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap exit
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap btnMinus
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap Plus
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
