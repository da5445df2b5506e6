/*
 * Shows a modal rounded message box with one OK button, sized from the number of text lines it is
 * expected to need. ShowMsg builds a fresh form on each call, sets the label text and the label
 * and form heights, then blocks in ShowDialog until the button handler sets OK and closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RestoreSystem.RestoreClient
{
    /// <summary>
    /// Message box with a single OK button, in the look of FormOkCancelMsg.
    /// </summary>
    public class FormOkMsg : Telerik.WinControls.UI.ShapedForm
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private GarbeLix.DK_Button dK_Button1;

        public FormOkMsg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A lableLines of 1 is replaced by an estimate of 28 characters per line, as in
        /// FormOkCancelMsg.ShowMsg.
        /// </summary>
        public static DialogResult ShowMsg(string msg, int lableLines, FormStartPosition startPosition)
        {
            // msg must not be null on this path. Example: a 60-character message gives 60 / 28 + 1
            // = 3 lines, so the form is 80 + 3 * 19 = 137 pixels high and the label 57.
            if (lableLines == 1)
                lableLines = (msg.Length / 28) + 1;
            // Zero becomes one line; any value above one is taken as the caller's own line count.
            if (lableLines == 0)
                lableLines = 1;

            FormOkMsg frmMsg = new FormOkMsg();
            frmMsg.radLabel1.Text = msg;
            frmMsg.Size = new Size(400, 80 + (lableLines * 19));
            frmMsg.radLabel1.Size = new Size(frmMsg.radLabel1.Size.Width, lableLines * 19);
            frmMsg.StartPosition = startPosition;
            frmMsg.ShowDialog();
            // Closing the modal form other than by the OK button leaves the WinForms default of
            // Cancel here.
            return frmMsg.DialogResult;
        }

        private void dK_Button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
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
            this.dK_Button1 = new GarbeLix.DK_Button();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radLabel1.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
            this.radLabel1.Location = new System.Drawing.Point(12, 19);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(376, 19);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dK_Button1
            // 
            this.dK_Button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.dK_Button1.Location = new System.Drawing.Point(154, 52);
            this.dK_Button1.Name = "dK_Button1";
            this.dK_Button1.Size_ = new System.Drawing.Size(92, 26);
            this.dK_Button1.TabIndex = 0;
            this.dK_Button1.Text_ = "OK";
            this.dK_Button1.Click += new System.EventHandler(this.dK_Button1_Click);
            // 
            // FormOkMsg
            // 
            this.AllowResize = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(122, 203, 234);
            this.BorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(400, 100);
            this.Controls.Add(this.dK_Button1);
            this.Controls.Add(this.radLabel1);
            this.Name = "FormOkMsg";
            this.Shape = this.roundRectShapeForm;
            this.ShowInTaskbar = false;
            this.Text = "FormOkMsg";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
