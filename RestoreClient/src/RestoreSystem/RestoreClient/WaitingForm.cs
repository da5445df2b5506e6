/*
 * Shows a progress window whose label and bar can be changed from any thread. lableText,
 * ReportProgress and InvokeClose all go through RunOnFormThread, which hands the work to the
 * thread that created the handle. The handle is created in the constructor, so these calls work
 * even before the window is shown.
 */
using System;
using System.Windows.Forms;

namespace RestoreSystem.RestoreClient
{
    /// <summary>
    /// Window shown while folder headers and versions are fetched. Its handle is created at once,
    /// so other threads can Invoke on it right after construction.
    /// </summary>
    public class WaitingForm : Telerik.WinControls.UI.ShapedForm
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private GarbeLix.Dk_SimpleProgressBar dk_SimpleProgressBar1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;

        public WaitingForm()
        {
            InitializeComponent();
            CreateHandle();
            radWaitingBar1.StartWaiting();
        }

        public string lableText
        {
            get { return radLabel1.Text; }
            // The setter is marshalled to the form's thread, but the getter reads the label
            // directly from the calling thread.
            set { RunOnFormThread(() => radLabel1.Text = value); }
        }

        public int X { get { return Left; } set { Left = value; } }

        public int Y { get { return Top; } set { Top = value; } }

        public void ReportProgress(string text, int percent)
        {
            RunOnFormThread(() =>
            {
                radLabel1.Text = text;
                // The percent is clamped to the range 0 to 100, so 150 shows 100 and -5 shows 0.
                dk_SimpleProgressBar1.Value1 = Math.Max(0, Math.Min(100, percent));
            });
        }

        public void InvokeClose()
        {
            RunOnFormThread(Close);
        }

        private void RunOnFormThread(MethodInvoker action)
        {
            // Once the form is closed and disposed, late updates from worker threads are dropped
            // instead of being invoked on a destroyed handle.
            if (IsDisposed)
                return;
            // Invoke blocks the calling thread until the action has run on the form's thread.
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.roundRectShapeForm = new Telerik.WinControls.RoundRectShape(this.components);
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.dk_SimpleProgressBar1 = new GarbeLix.Dk_SimpleProgressBar();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radLabel1.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
            this.radLabel1.Location = new System.Drawing.Point(20, 18);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(380, 22);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Please wait...";
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(110, 48);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(200, 10);
            this.radWaitingBar1.TabIndex = 1;
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(50, 30);
            // 
            // dk_SimpleProgressBar1
            // 
            this.dk_SimpleProgressBar1.Location = new System.Drawing.Point(20, 68);
            this.dk_SimpleProgressBar1.Name = "dk_SimpleProgressBar1";
            this.dk_SimpleProgressBar1.Size = new System.Drawing.Size(380, 12);
            this.dk_SimpleProgressBar1.TabIndex = 2;
            // 
            // WaitingForm
            // 
            this.AllowResize = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(122, 203, 234);
            this.BorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(420, 100);
            this.Controls.Add(this.dk_SimpleProgressBar1);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.radLabel1);
            this.Name = "WaitingForm";
            this.Shape = this.roundRectShapeForm;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WaitingForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
