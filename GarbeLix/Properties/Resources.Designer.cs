using System.Drawing;
using System.Globalization;
using System.Resources;

namespace GarbeLix.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("GarbeLix.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap radio { get { return GetBitmap("radio"); } }

        internal static Bitmap radio2 { get { return GetBitmap("radio2"); } }

        internal static Bitmap radio_mo { get { return GetBitmap("radio_mo"); } }

        internal static Bitmap radio_selected { get { return GetBitmap("radio_selected"); } }

        internal static Bitmap radio_selected_mo { get { return GetBitmap("radio_selected_mo"); } }
    }
}
