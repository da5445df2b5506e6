using System;
using System.Windows.Forms;

namespace RestoreClient
{
    static class Program
    {
        /// <summary>
        /// Shows the plain connecting window, then runs the main form, which connects while it loads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            WaitingForm_NoGfx.ShowWaitingForm();
            Application.Run(new Form1());
        }
    }
}
