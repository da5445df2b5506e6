/*
 * Asks a yes-or-no question in a rounded window. Callers set HeaderText, LabelText, the button
 * texts and Image, show the form, and then read Result. Each button stores its answer in Result
 * before closing. Result starts as No, so closing the window any other way counts as No. The
 * property wrappers write straight to the controls, so they must be set on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RestoreSystem.RestoreClient
{
    /// <summary>
    /// Question box with a header, a text, an icon and two buttons; Result is Yes or No.
    /// </summary>
    public class YesNoForm : Telerik.WinControls.UI.ShapedForm
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private GarbeLix.Dk_HeaderLabel dk_HeaderLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private PictureBox pictureBox1;
        private GarbeLix.DK_Button buttonYes;
        private GarbeLix.DK_Button buttonNo;
        /// <summary>
        /// Backing field for Image, which returns the number exactly as set, even when that number
        /// selects the warning icon.
        /// </summary>
        private int image;

        public YesNoForm()
        {
            InitializeComponent();
            Result = DialogResult.No;
            // Setting Image to 0 here puts the warning icon in place, so a form whose Image is
            // never set still shows an icon.
            Image = 0;
        }

        public DialogResult Result { get; set; }

        public string LabelText { get { return radLabel1.Text; } set { radLabel1.Text = value; } }

        public string HeaderText { get { return dk_HeaderLabel1.Text; } set { dk_HeaderLabel1.Text = value; } }

        public string YesButtonText { get { return buttonYes.Text_; } set { buttonYes.Text_ = value; } }

        public string NoButtonText { get { return buttonNo.Text_; } set { buttonNo.Text_ = value; } }

        /// <summary>
        /// 1 information, 2 question, anything else a warning.
        /// </summary>
        public int Image
        {
            get { return image; }
            set
            {
                image = value;
                // Example: 1 gives Information and 2 gives Question, while 0, 3 or -1 all give
                // Warning.
                Icon icon = value == 1 ? SystemIcons.Information : value == 2 ? SystemIcons.Question : SystemIcons.Warning;
                // The number and the picture are updated together, so the getter always matches
                // the icon on screen.
                pictureBox1.Image = icon.ToBitmap();
            }
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Yes;
            this.Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            Result = DialogResult.No;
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
            this.dk_HeaderLabel1 = new GarbeLix.Dk_HeaderLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonYes = new GarbeLix.DK_Button();
            this.buttonNo = new GarbeLix.DK_Button();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // dk_HeaderLabel1
            // 
            this.dk_HeaderLabel1.Location = new System.Drawing.Point(20, 16);
            this.dk_HeaderLabel1.Name = "dk_HeaderLabel1";
            this.dk_HeaderLabel1.Size = new System.Drawing.Size(380, 26);
            this.dk_HeaderLabel1.TabIndex = 0;
            this.dk_HeaderLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(20, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radLabel1.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
            this.radLabel1.Location = new System.Drawing.Point(64, 50);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(336, 56);
            this.radLabel1.TabIndex = 2;
            // 
            // buttonYes
            // 
            this.buttonYes.Location = new System.Drawing.Point(150, 118);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size_ = new System.Drawing.Size(120, 28);
            this.buttonYes.TabIndex = 3;
            this.buttonYes.Text_ = "Yes";
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.CancelButton = true;
            this.buttonNo.Location = new System.Drawing.Point(280, 118);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size_ = new System.Drawing.Size(120, 28);
            this.buttonNo.TabIndex = 4;
            this.buttonNo.Text_ = "No";
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // YesNoForm
            // 
            this.AllowResize = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(122, 203, 234);
            this.BorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(420, 162);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dk_HeaderLabel1);
            this.Name = "YesNoForm";
            this.Shape = this.roundRectShapeForm;
            this.ShowInTaskbar = false;
            this.Text = "YesNoForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
