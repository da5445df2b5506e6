// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: a RadioButton; IsChecked is Checked, and checking one unchecks the other
// radio buttons of the same parent control.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadRadioButton : RadioButton, ISupportInitialize
    {
        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
