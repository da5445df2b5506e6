// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: RadCalendar.CalendarElement, whose layout calls go to the calendar's
// MonthCalendar.
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadCalendarElement
    {
        private readonly MonthCalendar monthCalendar;

        internal RadCalendarElement(MonthCalendar monthCalendar)
        {
            this.monthCalendar = monthCalendar;
        }

        public void SuspendLayout()
        {
            monthCalendar.SuspendLayout();
        }

        public void ResumeLayout(bool performLayout)
        {
            monthCalendar.ResumeLayout(performLayout);
        }

        public void PerformLayout()
        {
            monthCalendar.PerformLayout();
        }
    }
}
