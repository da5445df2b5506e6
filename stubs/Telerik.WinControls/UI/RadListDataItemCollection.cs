// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: RadDropDownList.Items, kept in step with the list's ComboBox.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadListDataItemCollection
    {
        private readonly List<RadListDataItem> items = new List<RadListDataItem>();
        private readonly ComboBox comboBox;

        internal RadListDataItemCollection(ComboBox comboBox)
        {
            this.comboBox = comboBox;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public RadListDataItem this[int index]
        {
            get { return items[index]; }
        }

        public void Add(RadListDataItem item)
        {
            items.Add(item);
            comboBox.Items.Add(item.Text);
        }

        public void Clear()
        {
            items.Clear();
            comboBox.Items.Clear();
        }
    }
}
