/*
 * Always-on-top waiting window with an animated busy bar. Other threads close it through
 * CloseFormInvoker, which marshals CloseForm onto the form's own thread with Invoke and swallows
 * any exception, for example when the window is already gone.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using GarbeLix;

namespace RestoreSystem.RestoreClient
{
    public partial class FormLoading : ShapedForm
    {
        public delegate void CloseLoadingForm();

        private static bool _Active = true;

        public CloseLoadingForm CloseFormHandler;      
        public void CloseForm()
        {
                this.Close();   
        }
        public FormLoading()
        {          
            InitializeComponent();
            CloseFormHandler = new CloseLoadingForm(CloseForm);
        }

        private void FormLoading_Load(object sender, EventArgs e)
        {
            // Blocks the UI thread for one second before the busy bar starts animating.
            Thread.Sleep(1000);
            radWaitingBar1.StartWaiting();
        }
        public void CloseFormInvoker()
        {
            try
            {
                base.Invoke(CloseFormHandler);
            }
            catch
            {}
        }

        private void FormLoading_Shown(object sender, EventArgs e)
        {

        }

        private void dK_MinimizeForm1_Load(object sender, EventArgs e)
        {

        }

        private void dK_MinimizeForm1_Click(object sender, EventArgs e)
        {
            // Minimizes this window and, when its Parent is a Form, that form too; if the cast
            // fails, the error is ignored.
            this.WindowState = FormWindowState.Minimized;
            try
            {
                ((Form)this.Parent).WindowState = FormWindowState.Minimized;
            }
            catch { }
            Application.DoEvents();
        }
    }
}
