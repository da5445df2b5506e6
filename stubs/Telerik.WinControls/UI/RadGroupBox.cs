// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: a GroupBox whose HeaderText is its caption.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        private readonly RootRadElement rootElement;

        public RadGroupBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            rootElement = new RootRadElement(this);
        }

        public string HeaderText
        {
            get { return Text; }
            set { Text = value; }
        }

        public RootRadElement RootElement
        {
            get { return rootElement; }
        }

        public RadElement GetChildAt(int index)
        {
            return rootElement.GetChildAt(index);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
