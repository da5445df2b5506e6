// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: an entry of RadDropDownList.Items.
namespace Telerik.WinControls.UI
{
    public class RadListDataItem
    {
        public RadListDataItem(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
