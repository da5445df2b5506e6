// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: a drop-down list of RadListDataItem texts on a ComboBox. A click raises
// MouseClick first and opens the list after the handlers have run, so a handler may fill
// Items before they are shown. Choosing an entry raises SelectedIndexChanged.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    public class RadDropDownList : Control, ISupportInitialize
    {
        private readonly ClickFirstComboBox comboBox;
        private readonly RadListDataItemCollection items;

        public RadDropDownList()
        {
            comboBox = new ClickFirstComboBox(this);
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Dock = DockStyle.Fill;
            comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            Controls.Add(comboBox);
            items = new RadListDataItemCollection(comboBox);
        }

        public event PositionChangedEventHandler SelectedIndexChanged;

        public RadListDataItemCollection Items
        {
            get { return items; }
        }

        public int SelectedIndex
        {
            get { return comboBox.SelectedIndex; }
            set { comboBox.SelectedIndex = value; }
        }

        public string DisplayMember { get; set; }

        public string NullText { get; set; }

        public AutoCompleteMode AutoCompleteAppend { get; set; }

        public string AutoCompleteDisplayMember { get; set; }

        public bool ShowImageInEditorArea { get; set; }

        public string ThemeName { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PositionChangedEventHandler handler = SelectedIndexChanged;
            if (handler != null)
                handler(this, new PositionChangedEventArgs(comboBox.SelectedIndex));
        }

        // Under Mono a ComboBox opens its list on mouse down and raises no MouseClick. This one
        // skips the mouse-down opening, raises the owner's MouseClick on mouse up and then opens
        // the list.
        private class ClickFirstComboBox : ComboBox
        {
            private readonly RadDropDownList owner;

            public ClickFirstComboBox(RadDropDownList owner)
            {
                this.owner = owner;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button != MouseButtons.Left)
                    return;
                owner.OnMouseClick(e);
                if (!IsDisposed && CanFocus)
                    DroppedDown = true;
            }
        }
    }
}
