// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: a Label that sizes itself to its text unless AutoSize is turned off (then it
// wraps), with TextAlignment and a RootElement.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadLabel : Label, ISupportInitialize
    {
        private readonly RootRadElement rootElement;

        public RadLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AutoSize = true;
            rootElement = new RootRadElement(this);
        }

        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }

        public RootRadElement RootElement
        {
            get { return rootElement; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
