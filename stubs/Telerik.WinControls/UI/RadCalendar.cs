// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: a MonthCalendar whose selected date is FocusedDate; choosing a date raises
// FocusedDateChanged, and a click on the calendar raises Click (from its MouseUp, since a
// MonthCalendar raises no Click).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadCalendar : UserControl, ISupportInitialize
    {
        private readonly MonthCalendar monthCalendar;
        private readonly RadCalendarElement calendarElement;
        private readonly RootRadElement rootElement;

        public RadCalendar()
        {
            monthCalendar = new MonthCalendar();
            monthCalendar.MaxSelectionCount = 1;
            monthCalendar.BackColor = SystemColors.Window;
            monthCalendar.DateChanged += MonthCalendar_DateChanged;
            monthCalendar.MouseUp += MonthCalendar_MouseUp;
            Controls.Add(monthCalendar);
            calendarElement = new RadCalendarElement(monthCalendar);
            rootElement = new RootRadElement(this);
        }

        public event FocusedDateChangedEventHandler FocusedDateChanged;

        public DateTime FocusedDate
        {
            get { return monthCalendar.SelectionStart; }
            set { monthCalendar.SetDate(value); }
        }

        public RadCalendarElement CalendarElement
        {
            get { return calendarElement; }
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

        private void MonthCalendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            FocusedDateChangedEventHandler handler = FocusedDateChanged;
            if (handler != null)
                handler(this, new FocusedDateChangedEventArgs());
        }

        private void MonthCalendar_MouseUp(object sender, MouseEventArgs e)
        {
            OnClick(e);
        }
    }
}
