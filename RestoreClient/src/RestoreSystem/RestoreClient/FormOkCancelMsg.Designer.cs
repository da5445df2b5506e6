namespace RestoreSystem.RestoreClient
{
    partial class FormOkCancelMsg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.roundRectShapeForm = new Telerik.WinControls.RoundRectShape(this.components);
            this.dK_Button1 = new GarbeLix.DK_Button();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.dK_ButtonCancel = new GarbeLix.DK_Button();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // dK_Button1
            // 
            this.dK_Button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.dK_Button1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dK_Button1.Location = new System.Drawing.Point(102, 52);
            this.dK_Button1.Name = "dK_Button1";
            this.dK_Button1.Size = new System.Drawing.Size(92, 26);
            this.dK_Button1.Size_ = new System.Drawing.Size(92, 26);
            this.dK_Button1.TabIndex = 0;
            this.dK_Button1.Text_ = "OK";
            this.dK_Button1.Click += new System.EventHandler(this.dK_Button1_Click);
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radLabel1.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
            this.radLabel1.Location = new System.Drawing.Point(12, 19);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
            this.radLabel1.Size = new System.Drawing.Size(376, 19);
            this.radLabel1.TabIndex = 2;
            this.radLabel1.Text = "radLabel1";
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dK_ButtonCancel
            // 
            this.dK_ButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.dK_ButtonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dK_ButtonCancel.Location = new System.Drawing.Point(207, 52);
            this.dK_ButtonCancel.Name = "dK_ButtonCancel";
            this.dK_ButtonCancel.Size = new System.Drawing.Size(92, 26);
            this.dK_ButtonCancel.Size_ = new System.Drawing.Size(92, 26);
            this.dK_ButtonCancel.TabIndex = 3;
            this.dK_ButtonCancel.Text_ = "Cancel";
            this.dK_ButtonCancel.Click += new System.EventHandler(this.dK_ButtonCancel_Click);
            // 
            // FormOkCancelMsg
            // 
            this.AllowResize = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(122, 203, 234);
            this.BorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(400, 100);
            this.Controls.Add(this.dK_ButtonCancel);
            this.Controls.Add(this.dK_Button1);
            this.Controls.Add(this.radLabel1);
            this.Name = "FormOkCancelMsg";
            this.Shape = this.roundRectShapeForm;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormOkMsg";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormOkCancelMsg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private GarbeLix.DK_Button dK_Button1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private GarbeLix.DK_Button dK_ButtonCancel;
    }
}
