// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the arguments of RadDropDownList.SelectedIndexChanged.
using System;

namespace Telerik.WinControls.UI.Data
{
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }
}
