/*
 * Collects client name, password, station name, encryption key and server address in a rounded
 * form. OK parses the key text into bytes and passes everything to
 * ClientSettings.LoadClientSettings. Cancel calls ClientSettings.Reset instead, and both paths set
 * DialogResult before closing so the caller can branch on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RestoreSystem.RestoreClient
{
    /// <summary>
    /// Asks for the settings the configuration file could not give. OK hands them to
    /// ClientSettings; Cancel leaves no settings, so the caller closes.
    /// </summary>
    public class SettingsForm : Telerik.WinControls.UI.ShapedForm
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private GarbeLix.Dk_HeaderLabel dk_HeaderLabel1;
        private Telerik.WinControls.UI.RadLabel labelClientName;
        private Telerik.WinControls.UI.RadLabel labelPassword;
        private Telerik.WinControls.UI.RadLabel labelStationName;
        private Telerik.WinControls.UI.RadLabel labelEncryptionKey;
        private Telerik.WinControls.UI.RadLabel labelServerAddress;
        private GarbeLix.Dk_TextBox_new textBoxClientName;
        private GarbeLix.Dk_TextBox_new textBoxPassword;
        private GarbeLix.Dk_TextBox_new textBoxStationName;
        private GarbeLix.Dk_TextBox_new textBoxEncryptionKey;
        private GarbeLix.Dk_TextBox_new textBoxServerAddress;
        private GarbeLix.DK_Button buttonOk;
        private GarbeLix.DK_Button buttonCancel;

        public SettingsForm()
        {
            InitializeComponent();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The key is written as in the configuration file: byte values separated by spaces.
            List<byte> key = new List<byte>();
            // RemoveEmptyEntries drops runs of spaces, so "1  2 3" gives three tokens; only spaces
            // split, so a token holding a newline from the multiline box fails to parse.
            foreach (string value in textBoxEncryptionKey.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                byte b;
                // Tokens that are not whole numbers from 0 to 255 are skipped without notice, so
                // "12 300 x 7" yields { 12, 7 }. The key can therefore be shorter than typed, or
                // empty.
                if (byte.TryParse(value, out b))
                    key.Add(b);
            }
            // The text fields are passed exactly as typed, with no check for blanks, so an empty
            // box reaches ClientSettings as an empty string.
            ClientSettings.LoadClientSettings(textBoxClientName.Text, textBoxPassword.Text, textBoxStationName.Text,
                string.Empty, key.ToArray(), textBoxServerAddress.Text);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Reset runs before the result is set, so ClientSettings is already reset when
            // ShowDialog returns Cancel.
            ClientSettings.Reset();
            this.DialogResult = DialogResult.Cancel;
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
            this.labelClientName = new Telerik.WinControls.UI.RadLabel();
            this.labelPassword = new Telerik.WinControls.UI.RadLabel();
            this.labelStationName = new Telerik.WinControls.UI.RadLabel();
            this.labelEncryptionKey = new Telerik.WinControls.UI.RadLabel();
            this.labelServerAddress = new Telerik.WinControls.UI.RadLabel();
            this.textBoxClientName = new GarbeLix.Dk_TextBox_new();
            this.textBoxPassword = new GarbeLix.Dk_TextBox_new();
            this.textBoxStationName = new GarbeLix.Dk_TextBox_new();
            this.textBoxEncryptionKey = new GarbeLix.Dk_TextBox_new();
            this.textBoxServerAddress = new GarbeLix.Dk_TextBox_new();
            this.buttonOk = new GarbeLix.DK_Button();
            this.buttonCancel = new GarbeLix.DK_Button();
            this.SuspendLayout();
            // 
            // dk_HeaderLabel1
            // 
            this.dk_HeaderLabel1.Location = new System.Drawing.Point(20, 16);
            this.dk_HeaderLabel1.Name = "dk_HeaderLabel1";
            this.dk_HeaderLabel1.Size = new System.Drawing.Size(400, 26);
            this.dk_HeaderLabel1.TabIndex = 0;
            this.dk_HeaderLabel1.Text = "Restore Client Settings";
            this.dk_HeaderLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labels
            // 
            this.labelClientName.Location = new System.Drawing.Point(20, 58);
            this.labelClientName.Text = "Client Name :";
            this.labelPassword.Location = new System.Drawing.Point(20, 90);
            this.labelPassword.Text = "Password :";
            this.labelStationName.Location = new System.Drawing.Point(20, 122);
            this.labelStationName.Text = "Station Name :";
            this.labelEncryptionKey.Location = new System.Drawing.Point(20, 154);
            this.labelEncryptionKey.Text = "Encryption Key :";
            this.labelServerAddress.Location = new System.Drawing.Point(20, 226);
            this.labelServerAddress.Text = "Server Address :";
            // 
            // text boxes
            // 
            this.textBoxClientName.Location = new System.Drawing.Point(140, 54);
            this.textBoxClientName.Size = new System.Drawing.Size(280, 26);
            this.textBoxClientName.TabIndex = 1;
            this.textBoxPassword.Location = new System.Drawing.Point(140, 86);
            this.textBoxPassword.Size = new System.Drawing.Size(280, 26);
            this.textBoxPassword.TabIndex = 2;
            this.textBoxStationName.Location = new System.Drawing.Point(140, 118);
            this.textBoxStationName.Size = new System.Drawing.Size(280, 26);
            this.textBoxStationName.TabIndex = 3;
            this.textBoxEncryptionKey.Location = new System.Drawing.Point(140, 150);
            this.textBoxEncryptionKey.Multiline = true;
            this.textBoxEncryptionKey.Size = new System.Drawing.Size(280, 64);
            this.textBoxEncryptionKey.TabIndex = 4;
            this.textBoxServerAddress.Location = new System.Drawing.Point(140, 222);
            this.textBoxServerAddress.Size = new System.Drawing.Size(280, 26);
            this.textBoxServerAddress.TabIndex = 5;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(200, 268);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size_ = new System.Drawing.Size(105, 28);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text_ = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.CancelButton = true;
            this.buttonCancel.Location = new System.Drawing.Point(315, 268);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size_ = new System.Drawing.Size(105, 28);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text_ = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SettingsForm
            // 
            this.AllowResize = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(122, 203, 234);
            this.BorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(440, 312);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxServerAddress);
            this.Controls.Add(this.textBoxEncryptionKey);
            this.Controls.Add(this.textBoxStationName);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.textBoxClientName);
            this.Controls.Add(this.labelServerAddress);
            this.Controls.Add(this.labelEncryptionKey);
            this.Controls.Add(this.labelStationName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelClientName);
            this.Controls.Add(this.dk_HeaderLabel1);
            this.Name = "SettingsForm";
            this.Shape = this.roundRectShapeForm;
            this.ShowInTaskbar = false;
            this.Text = "Settings";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
