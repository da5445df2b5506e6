// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the arguments of RadCalendar.FocusedDateChanged.
using System;

namespace Telerik.WinControls.UI
{
    public delegate void FocusedDateChangedEventHandler(object sender, FocusedDateChangedEventArgs e);

    public class FocusedDateChangedEventArgs : EventArgs
    {
    }
}
