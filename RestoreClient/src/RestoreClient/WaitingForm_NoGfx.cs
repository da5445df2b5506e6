/*
 * Shows a small fixed-size window with a centred connecting message, kept in a static field so
 * that ShowWaitingForm and a later CloseWaitingForm act on the same instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RestoreClient
{
    /// <summary>
    /// Plain window without the custom graphics, shown while the main form connects to the server.
    /// </summary>
    public class WaitingForm_NoGfx : Form
    {
        private static WaitingForm_NoGfx waitingForm;

        public WaitingForm_NoGfx()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "Connecting to server, please wait...";
            Controls.Add(label);
            ClientSize = new Size(300, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Restore Client";
        }

        public static void ShowWaitingForm()
        {
            waitingForm = new WaitingForm_NoGfx();
            waitingForm.Show();
            // DoEvents processes pending window messages, so the new form is drawn before control
            // returns to the caller.
            Application.DoEvents();
        }

        public static void CloseWaitingForm()
        {
            // Closing when nothing is shown, or closing twice, does nothing because the field is
            // cleared after the first close.
            if (waitingForm == null)
                return;
            waitingForm.Close();
            waitingForm = null;
        }
    }
}
