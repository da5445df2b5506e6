/*
 * Shows a modal OK/Cancel message box sized to its text. ShowMsg works out a line count, fills a
 * new form's label and button texts, shows it modally, disposes it and returns the chosen
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RestoreSystem.RestoreClient
{
    public partial class FormOkCancelMsg : Telerik.WinControls.UI.ShapedForm
    {
        public FormOkCancelMsg()
        {
            InitializeComponent();
        }
        public static DialogResult ShowMsg(string msg, int lableLines = 1, string OkText = "Ok", string CancelText = "Cancel")
        {
            // Only the default of 1 is replaced by an estimate of 28 characters per line, so a
            // 60-character message gets 60/28+1 = 3 lines.
            if (lableLines == 1)
                lableLines = (msg.Length / 28) + 1;
            // An explicit zero is raised to one line so the label keeps a visible height.
            if (lableLines == 0)
                lableLines = 1;

            FormOkCancelMsg frmMsg = new FormOkCancelMsg();
            frmMsg.MsgText = msg;
            frmMsg.LableLines = lableLines;
            frmMsg.OkBtnText = OkText;
            frmMsg.CancelBtnText = CancelText;
            frmMsg.StartPosition = FormStartPosition.CenterScreen;
            DialogResult result = frmMsg.ShowDialog();
            frmMsg.Dispose();
            return result;
        }
        public string OkBtnText { get { return this.dK_Button1.Text_; } set { dK_Button1.Text_ = value; } }
        public string CancelBtnText { get { return this.dK_ButtonCancel.Text_; } set { dK_ButtonCancel.Text_ = value; } }
        public string MsgText { get { return this.radLabel1.Text; } set { radLabel1.Text = value; } }
        private int _lblLines = 0;
        /// <summary>
        /// Every assignment resizes the form and label through setSize.
        /// </summary>
        public int LableLines { get { return _lblLines; } set { _lblLines = value; setSize(); } }
        private void dK_Button1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult makes the ShowDialog call in ShowMsg return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FormOkCancelMsg_Load(object sender, EventArgs e)
        {

        }

        private void setSize()
        {
            // Height is a fixed 80 pixels plus 19 per line, so 3 lines give a 400 by 137 form.
            this.Size = new Size(400, 80 + (this.LableLines * 19));
            this.radLabel1.Size = new Size(this.radLabel1.Size.Width, this.LableLines * 19);
        }

        private void dK_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
