using System;
namespace RestoreSystem.RestoreClient
{
    partial class DownloadForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadForm));
            this.labelItemTypeContent = new Telerik.WinControls.UI.RadLabel();
            this.labelItemSizeContent = new Telerik.WinControls.UI.RadLabel();
            this.labelSaveLocation = new Telerik.WinControls.UI.RadLabel();
            this.comboBoxVersion = new Telerik.WinControls.UI.RadDropDownList();
            this.radioButtonSkip = new Telerik.WinControls.UI.RadRadioButton();
            this.radioButtonOverwrite = new Telerik.WinControls.UI.RadRadioButton();
            this.labelSkipOverwrite = new Telerik.WinControls.UI.RadLabel();
            this.labelItemSize = new Telerik.WinControls.UI.RadLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.mynotifyicon = new System.Windows.Forms.NotifyIcon(this.components);
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radGroupBox_Restore = new Telerik.WinControls.UI.RadGroupBox();
            this.radGroupBox7 = new Telerik.WinControls.UI.RadGroupBox();
            this.radRadioButton_restoreToDate = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton_AsCloseAsPossible = new Telerik.WinControls.UI.RadRadioButton();
            this.radCalendar_AsCloseAsPossiblePicker = new Telerik.WinControls.UI.RadCalendar();
            this.dk_SmallHeaderLabel3 = new GarbeLix.Dk_SmallHeaderLabel();
            this.radGroupBox6 = new Telerik.WinControls.UI.RadGroupBox();
            this.dk_SmallHeaderLabel2 = new GarbeLix.Dk_SmallHeaderLabel();
            this.radGroupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.buttonEditSaveLocation = new GarbeLix.DK_Button();
            this.textBoxSaveLocation = new GarbeLix.Dk_TextBox_new();
            this.textBoxItemContent = new GarbeLix.Dk_TextBox_new();
            this.dk_SmallHeaderLabel1 = new GarbeLix.Dk_SmallHeaderLabel();
            this.dk_HeaderLabel1 = new GarbeLix.Dk_HeaderLabel();
            this.radGroupBox_RestoreProgress = new Telerik.WinControls.UI.RadGroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.radLabel_decrypting = new Telerik.WinControls.UI.RadLabel();
            this.labelVersion = new Telerik.WinControls.UI.RadLabel();
            this.label_TotalRestored = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.label_FilesRestored = new Telerik.WinControls.UI.RadLabel();
            this.radLabel_SkippedSize = new Telerik.WinControls.UI.RadLabel();
            this.radRadioButton_RestoreOnlyDeletedFiles = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton_SkipDeletedFiles = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton_RestoreAllFIles = new Telerik.WinControls.UI.RadRadioButton();
            this.labelTotalDownloaded_ = new Telerik.WinControls.UI.RadLabel();
            this.labelTotalDownloaded = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.label_ProgressBarPrecents = new System.Windows.Forms.Label();
            this.dk_SmallHeaderLabel4 = new GarbeLix.Dk_SmallHeaderLabel();
            this.dk_SimpleProgressBar1_Total = new GarbeLix.Dk_SimpleProgressBar();
            this.buttonStartSuspendResume = new GarbeLix.DK_Button();
            this.roundRectShape1 = new Telerik.WinControls.RoundRectShape(this.components);
            this.buttonCancel = new GarbeLix.DK_Button();
            this.dK_CloseForm1 = new GarbeLix.DK_CloseForm();
            this.dK_MinimizeForm1 = new GarbeLix.DK_MinimizeForm();
            ((System.ComponentModel.ISupportInitialize)(this.labelItemTypeContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelItemSizeContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSaveLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonSkip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonOverwrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSkipOverwrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelItemSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            this.radGroupBox_Restore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox7)).BeginInit();
            this.radGroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_restoreToDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_AsCloseAsPossible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCalendar_AsCloseAsPossiblePicker)).BeginInit();
            this.radCalendar_AsCloseAsPossiblePicker.CalendarElement.SuspendLayout();
            this.radCalendar_AsCloseAsPossiblePicker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox6)).BeginInit();
            this.radGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox4)).BeginInit();
            this.radGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox_RestoreProgress)).BeginInit();
            this.radGroupBox_RestoreProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel_decrypting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label_TotalRestored)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label_FilesRestored)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel_SkippedSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_RestoreOnlyDeletedFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_SkipDeletedFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_RestoreAllFIles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelTotalDownloaded_)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelTotalDownloaded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            this.SuspendLayout();
            // 
            // labelItemTypeContent
            // 
            this.labelItemTypeContent.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labelItemTypeContent.BackColor = System.Drawing.Color.Transparent;
            this.labelItemTypeContent.Location = new System.Drawing.Point(9, 83);
            this.labelItemTypeContent.Name = "labelItemTypeContent";
            // 
            // 
            // 
            this.labelItemTypeContent.RootElement.AccessibleDescription = null;
            this.labelItemTypeContent.RootElement.AccessibleName = null;
            this.labelItemTypeContent.Size = new System.Drawing.Size(99, 18);
            this.labelItemTypeContent.TabIndex = 5;
            this.labelItemTypeContent.Text = "Folder in Backup :";
            // 
            // labelItemSizeContent
            // 
            this.labelItemSizeContent.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labelItemSizeContent.BackColor = System.Drawing.Color.Transparent;
            this.labelItemSizeContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(107)))), ((int)(((byte)(123)))));
            this.labelItemSizeContent.Location = new System.Drawing.Point(102, 200);
            this.labelItemSizeContent.Name = "labelItemSizeContent";
            // 
            // 
            // 
            this.labelItemSizeContent.RootElement.AccessibleDescription = null;
            this.labelItemSizeContent.RootElement.AccessibleName = null;
            this.labelItemSizeContent.Size = new System.Drawing.Size(33, 18);
            this.labelItemSizeContent.TabIndex = 9;
            this.labelItemSizeContent.Text = "Size";
            // 
            // labelSaveLocation
            // 
            this.labelSaveLocation.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labelSaveLocation.AutoSize = false;
            this.labelSaveLocation.BackColor = System.Drawing.Color.Transparent;
            this.labelSaveLocation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(107)))), ((int)(((byte)(123)))));
            this.labelSaveLocation.Location = new System.Drawing.Point(9, 495);
            this.labelSaveLocation.Name = "labelSaveLocation";
            // 
            // 
            // 
            this.labelSaveLocation.RootElement.AccessibleDescription = null;
            this.labelSaveLocation.RootElement.AccessibleName = null;
            this.labelSaveLocation.Size = new System.Drawing.Size(380, 37);
            this.labelSaveLocation.TabIndex = 19;
            this.labelSaveLocation.Text = "D:\\Valmeno_Restore\\Desktop";
            // 
            // comboBoxVersion
            // 
            this.comboBoxVersion.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.comboBoxVersion.AutoCompleteAppend = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBoxVersion.AutoCompleteDisplayMember = "Name";
            this.comboBoxVersion.DisplayMember = "Name";
            this.comboBoxVersion.Location = new System.Drawing.Point(123, 111);
            this.comboBoxVersion.Name = "comboBoxVersion";
            this.comboBoxVersion.NullText = "Extract Dates...";
            this.comboBoxVersion.ShowImageInEditorArea = true;
            this.comboBoxVersion.Size = new System.Drawing.Size(197, 20);
            this.comboBoxVersion.TabIndex = 23;
            this.comboBoxVersion.ThemeName = "Office2007Black";
            this.comboBoxVersion.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.comboBoxVersion_SelectedIndexChanged);
            this.comboBoxVersion.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxVersion_MouseClick);
            // 
            // radioButtonSkip
            // 
            this.radioButtonSkip.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.radioButtonSkip.Location = new System.Drawing.Point(136, 26);
            this.radioButtonSkip.Name = "radioButtonSkip";
            this.radioButtonSkip.Size = new System.Drawing.Size(21, 20);
            this.radioButtonSkip.TabIndex = 26;
            this.radioButtonSkip.TabStop = false;
            // 
            // radioButtonOverwrite
            // 
            this.radioButtonOverwrite.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.radioButtonOverwrite.Location = new System.Drawing.Point(243, 26);
            this.radioButtonOverwrite.Name = "radioButtonOverwrite";
            this.radioButtonOverwrite.Size = new System.Drawing.Size(21, 20);
            this.radioButtonOverwrite.TabIndex = 27;
            this.radioButtonOverwrite.TabStop = false;
            // 
            // labelSkipOverwrite
            // 
            this.labelSkipOverwrite.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labelSkipOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.labelSkipOverwrite.Location = new System.Drawing.Point(11, 27);
            this.labelSkipOverwrite.Name = "labelSkipOverwrite";
            // 
            // 
            // 
            this.labelSkipOverwrite.RootElement.AccessibleDescription = null;
            this.labelSkipOverwrite.RootElement.AccessibleName = null;
            this.labelSkipOverwrite.Size = new System.Drawing.Size(120, 18);
            this.labelSkipOverwrite.TabIndex = 28;
            this.labelSkipOverwrite.Text = "When file exists on target :";
            // 
            // labelItemSize
            // 
            this.labelItemSize.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labelItemSize.BackColor = System.Drawing.Color.Transparent;
            this.labelItemSize.Location = new System.Drawing.Point(9, 200);
            this.labelItemSize.Name = "labelItemSize";
            // 
            // 
            // 
            this.labelItemSize.RootElement.AccessibleDescription = null;
            this.labelItemSize.RootElement.AccessibleName = null;
            this.labelItemSize.Size = new System.Drawing.Size(88, 18);
            this.labelItemSize.TabIndex = 29;
            this.labelItemSize.Text = "Calculated Size :";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            this.pictureBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::RestoreClient.Properties.Resources.new_down;
            this.pictureBox1.Location = new System.Drawing.Point(1130, 92);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.AccessibleDescription = null;
            this.pictureBox2.AccessibleName = null;
            this.pictureBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::RestoreClient.Properties.Resources.refresh;
            this.pictureBox2.Location = new System.Drawing.Point(1090, 95);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 33);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 37;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.AccessibleDescription = null;
            this.pictureBox3.AccessibleName = null;
            this.pictureBox3.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = global::RestoreClient.Properties.Resources.upload1;
            this.pictureBox3.Location = new System.Drawing.Point(569, 113);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(38, 44);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 38;
            this.pictureBox3.TabStop = false;
            // 
            // mynotifyicon
            // 
            this.mynotifyicon.Icon = ((System.Drawing.Icon)(resources.GetObject("mynotifyicon.Icon")));
            this.mynotifyicon.Text = "BrilezaRestoreClient";
            this.mynotifyicon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mynotifyicon_MouseDoubleClick);
            this.mynotifyicon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mynotifyicon_MouseDoubleClick);
            // 
            // radLabel2
            // 
            this.radLabel2.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.radLabel2.BackColor = System.Drawing.Color.Transparent;
            this.radLabel2.Location = new System.Drawing.Point(11, 111);
            this.radLabel2.Name = "radLabel2";
            // 
            // 
            // 
            this.radLabel2.RootElement.AccessibleDescription = null;
            this.radLabel2.RootElement.AccessibleName = null;
            this.radLabel2.Size = new System.Drawing.Size(63, 18);
            this.radLabel2.TabIndex = 40;
            this.radLabel2.Text = "Select Date";
            // 
            // radGroupBox_Restore
            // 
            this.radGroupBox_Restore.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox_Restore.Controls.Add(this.radGroupBox7);
            this.radGroupBox_Restore.Controls.Add(this.radGroupBox6);
            this.radGroupBox_Restore.Controls.Add(this.radGroupBox4);
            this.radGroupBox_Restore.HeaderText = "Restore Destination";
            this.radGroupBox_Restore.Location = new System.Drawing.Point(21, 131);
            this.radGroupBox_Restore.Name = "radGroupBox_Restore";
            // 
            // 
            // 
            this.radGroupBox_Restore.RootElement.AccessibleDescription = null;
            this.radGroupBox_Restore.RootElement.AccessibleName = null;
            this.radGroupBox_Restore.Size = new System.Drawing.Size(408, 570);
            this.radGroupBox_Restore.TabIndex = 57;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox_Restore.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.Transparent;
            // 
            // radGroupBox7
            // 
            this.radGroupBox7.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox7.Controls.Add(this.radCalendar_AsCloseAsPossiblePicker);
            this.radGroupBox7.Controls.Add(this.dk_SmallHeaderLabel3);
            this.radGroupBox7.HeaderText = "Time Point";
            this.radGroupBox7.Location = new System.Drawing.Point(11, 141);
            this.radGroupBox7.Name = "radGroupBox7";
            // 
            // 
            // 
            this.radGroupBox7.RootElement.AccessibleDescription = null;
            this.radGroupBox7.RootElement.AccessibleName = null;
            this.radGroupBox7.Size = new System.Drawing.Size(384, 315);
            this.radGroupBox7.TabIndex = 67;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox7.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.Transparent;
            // 
            // radRadioButton_restoreToDate
            // 
            this.radRadioButton_restoreToDate.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.radRadioButton_restoreToDate.Checked = true;
            this.radRadioButton_restoreToDate.Location = new System.Drawing.Point(51, 111);
            this.radRadioButton_restoreToDate.Name = "radRadioButton_restoreToDate";
            this.radRadioButton_restoreToDate.Size = new System.Drawing.Size(22, 20);
            this.radRadioButton_restoreToDate.TabIndex = 53;
            this.radRadioButton_restoreToDate.TabStop = false;
            this.radRadioButton_restoreToDate.Visible = false;
            // 
            // radRadioButton_AsCloseAsPossible
            // 
            this.radRadioButton_AsCloseAsPossible.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.radRadioButton_AsCloseAsPossible.Location = new System.Drawing.Point(24, 110);
            this.radRadioButton_AsCloseAsPossible.Name = "radRadioButton_AsCloseAsPossible";
            this.radRadioButton_AsCloseAsPossible.Size = new System.Drawing.Size(21, 20);
            this.radRadioButton_AsCloseAsPossible.TabIndex = 54;
            this.radRadioButton_AsCloseAsPossible.TabStop = false;
            this.radRadioButton_AsCloseAsPossible.Visible = false;
            // 
            // radCalendar_AsCloseAsPossiblePicker
            // 
            this.radCalendar_AsCloseAsPossiblePicker.Location = new System.Drawing.Point(18, 55);
            this.radCalendar_AsCloseAsPossiblePicker.Name = "radCalendar_AsCloseAsPossiblePicker";
            // 
            // 
            // 
            this.radCalendar_AsCloseAsPossiblePicker.RootElement.AccessibleDescription = null;
            this.radCalendar_AsCloseAsPossiblePicker.RootElement.AccessibleName = null;
            this.radCalendar_AsCloseAsPossiblePicker.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.radCalendar_AsCloseAsPossiblePicker.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.radCalendar_AsCloseAsPossiblePicker.Size = new System.Drawing.Size(350, 227);
            this.radCalendar_AsCloseAsPossiblePicker.TabIndex = 55;
            this.radCalendar_AsCloseAsPossiblePicker.Visible = false;
            this.radCalendar_AsCloseAsPossiblePicker.FocusedDateChanged += new Telerik.WinControls.UI.FocusedDateChangedEventHandler(this.radCalendar_AsCloseAsPossiblePicker_Click);
            this.radCalendar_AsCloseAsPossiblePicker.Click += new System.EventHandler(this.radCalendar_AsCloseAsPossiblePicker_Click);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radCalendar_AsCloseAsPossiblePicker.GetChildAt(0).GetChildAt(0))).BackColorTransparent = true;
            this.radCalendar_AsCloseAsPossiblePicker.CalendarElement.ResumeLayout(false);
            this.radCalendar_AsCloseAsPossiblePicker.ResumeLayout(false);
            this.radCalendar_AsCloseAsPossiblePicker.PerformLayout();
            // 
            // dk_SmallHeaderLabel3
            // 
            this.dk_SmallHeaderLabel3.AccessibleDescription = null;
            this.dk_SmallHeaderLabel3.AccessibleName = null;
            this.dk_SmallHeaderLabel3.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.dk_SmallHeaderLabel3.BackColor = System.Drawing.Color.Transparent;
            this.dk_SmallHeaderLabel3.Location = new System.Drawing.Point(98, 99);
            this.dk_SmallHeaderLabel3.Name = "dk_SmallHeaderLabel3";
            this.dk_SmallHeaderLabel3.Size = new System.Drawing.Size(213, 47);
            this.dk_SmallHeaderLabel3.TabIndex = 14;
            this.dk_SmallHeaderLabel3.Text = "Restore All Changes Up To Selected Date";
            this.dk_SmallHeaderLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radGroupBox6
            // 
            this.radGroupBox6.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox6.Controls.Add(this.dk_SmallHeaderLabel2);
            this.radGroupBox6.HeaderText = "Restore Mode";
            this.radGroupBox6.Location = new System.Drawing.Point(11, 465);
            this.radGroupBox6.Name = "radGroupBox6";
            // 
            // 
            // 
            this.radGroupBox6.RootElement.AccessibleDescription = null;
            this.radGroupBox6.RootElement.AccessibleName = null;
            this.radGroupBox6.Size = new System.Drawing.Size(384, 93);
            this.radGroupBox6.TabIndex = 4;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox6.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.Transparent;
            // 
            // dk_SmallHeaderLabel2
            // 
            this.dk_SmallHeaderLabel2.AccessibleDescription = null;
            this.dk_SmallHeaderLabel2.AccessibleName = null;
            this.dk_SmallHeaderLabel2.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.dk_SmallHeaderLabel2.BackColor = System.Drawing.Color.Transparent;
            this.dk_SmallHeaderLabel2.Location = new System.Drawing.Point(98, 20);
            this.dk_SmallHeaderLabel2.Name = "dk_SmallHeaderLabel2";
            this.dk_SmallHeaderLabel2.Size = new System.Drawing.Size(213, 47);
            this.dk_SmallHeaderLabel2.TabIndex = 14;
            this.dk_SmallHeaderLabel2.Text = "Restore All Files and Skip Over Deleted Files";
            this.dk_SmallHeaderLabel2.Click += new System.EventHandler(this.radGroupBox4_Click);
            // 
            // radGroupBox4
            // 
            this.radGroupBox4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox4.Controls.Add(this.buttonEditSaveLocation);
            this.radGroupBox4.Controls.Add(this.textBoxSaveLocation);
            this.radGroupBox4.Controls.Add(this.textBoxItemContent);
            this.radGroupBox4.Controls.Add(this.dk_SmallHeaderLabel1);
            this.radGroupBox4.Controls.Add(this.labelSaveLocation);
            this.radGroupBox4.Controls.Add(this.dk_HeaderLabel1);
            this.radGroupBox4.Controls.Add(this.labelItemTypeContent);
            this.radGroupBox4.HeaderText = "Save Location";
            this.radGroupBox4.Location = new System.Drawing.Point(11, 11);
            this.radGroupBox4.Name = "radGroupBox4";
            // 
            // 
            // 
            this.radGroupBox4.RootElement.AccessibleDescription = null;
            this.radGroupBox4.RootElement.AccessibleName = null;
            this.radGroupBox4.Size = new System.Drawing.Size(384, 446);
            this.radGroupBox4.TabIndex = 3;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox4.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.Transparent;
            // 
            // buttonEditSaveLocation
            // 
            this.buttonEditSaveLocation.AccessibleDescription = null;
            this.buttonEditSaveLocation.AccessibleName = null;
            this.buttonEditSaveLocation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonEditSaveLocation.BackColor = System.Drawing.Color.Transparent;
            this.buttonEditSaveLocation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonEditSaveLocation.BackgroundImage")));
            this.buttonEditSaveLocation.CancelButton = false;
            this.buttonEditSaveLocation.ForeColor = System.Drawing.Color.White;
            this.buttonEditSaveLocation.Location = new System.Drawing.Point(284, 538);
            this.buttonEditSaveLocation.Name = "buttonEditSaveLocation";
            this.buttonEditSaveLocation.NoRound = false;
            this.buttonEditSaveLocation.Size = new System.Drawing.Size(96, 25);
            this.buttonEditSaveLocation.TabIndex = 22;
            this.buttonEditSaveLocation.Text = "Edit Location";
            this.buttonEditSaveLocation.Click += new System.EventHandler(this.buttonEditSaveLocation_Click);
            // 
            // textBoxSaveLocation
            // 
            this.textBoxSaveLocation.AccessibleDescription = null;
            this.textBoxSaveLocation.AccessibleName = null;
            this.textBoxSaveLocation.BackColor = System.Drawing.Color.White;
            this.textBoxSaveLocation.BackGroundStyle = GarbeLix.Dk_TextBox_BackGroundStyle.None;
            this.textBoxSaveLocation.Enabled = false;
            this.textBoxSaveLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxSaveLocation.ForeColor = System.Drawing.Color.Black;
            this.textBoxSaveLocation.Location = new System.Drawing.Point(9, 388);
            this.textBoxSaveLocation.Multiline = true;
            this.textBoxSaveLocation.Name = "textBoxSaveLocation";
            this.textBoxSaveLocation.Size = new System.Drawing.Size(371, 101);
            this.textBoxSaveLocation.TabIndex = 25;
            this.textBoxSaveLocation.TabStop = false;
            this.textBoxSaveLocation.Text = "C:\\SomePath";
            // 
            // textBoxItemContent
            // 
            this.textBoxItemContent.AccessibleDescription = null;
            this.textBoxItemContent.AccessibleName = null;
            this.textBoxItemContent.BackColor = System.Drawing.Color.White;
            this.textBoxItemContent.BackGroundStyle = GarbeLix.Dk_TextBox_BackGroundStyle.None;
            this.textBoxItemContent.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxItemContent.ForeColor = System.Drawing.Color.Black;
            this.textBoxItemContent.Location = new System.Drawing.Point(9, 106);
            this.textBoxItemContent.Multiline = true;
            this.textBoxItemContent.Name = "textBoxItemContent";
            this.textBoxItemContent.ReadOnly = true;
            this.textBoxItemContent.Size = new System.Drawing.Size(371, 215);
            this.textBoxItemContent.TabIndex = 8;
            this.textBoxItemContent.TabStop = false;
            // 
            // dk_SmallHeaderLabel1
            // 
            this.dk_SmallHeaderLabel1.AccessibleDescription = null;
            this.dk_SmallHeaderLabel1.AccessibleName = null;
            this.dk_SmallHeaderLabel1.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.dk_SmallHeaderLabel1.BackColor = System.Drawing.Color.Transparent;
            this.dk_SmallHeaderLabel1.Location = new System.Drawing.Point(108, 28);
            this.dk_SmallHeaderLabel1.Name = "dk_SmallHeaderLabel1";
            this.dk_SmallHeaderLabel1.Size = new System.Drawing.Size(284, 47);
            this.dk_SmallHeaderLabel1.TabIndex = 24;
            this.dk_SmallHeaderLabel1.Text = "Please select a restore destination folder for the files that you wish to restor" +
    "e.";
            // 
            // dk_HeaderLabel1
            // 
            this.dk_HeaderLabel1.AccessibleDescription = null;
            this.dk_HeaderLabel1.AccessibleName = null;
            this.dk_HeaderLabel1.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.dk_HeaderLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.dk_HeaderLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(75)))), ((int)(((byte)(78)))));
            this.dk_HeaderLabel1.Location = new System.Drawing.Point(28, 28);
            this.dk_HeaderLabel1.Name = "dk_HeaderLabel1";
            this.dk_HeaderLabel1.Size = new System.Drawing.Size(110, 57);
            this.dk_HeaderLabel1.TabIndex = 23;
            this.dk_HeaderLabel1.Text = "Restore Selected Items To:";
            this.dk_HeaderLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radGroupBox_RestoreProgress
            // 
            this.radGroupBox_RestoreProgress.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox_RestoreProgress.Controls.Add(this.progressBar1);
            this.radGroupBox_RestoreProgress.Controls.Add(this.radLabel_decrypting);
            this.radGroupBox_RestoreProgress.Controls.Add(this.labelVersion);
            this.radGroupBox_RestoreProgress.Controls.Add(this.label_TotalRestored);
            this.radGroupBox_RestoreProgress.Controls.Add(this.radLabel8);
            this.radGroupBox_RestoreProgress.Controls.Add(this.label_FilesRestored);
            this.radGroupBox_RestoreProgress.Controls.Add(this.radLabel_SkippedSize);
            this.radGroupBox_RestoreProgress.Controls.Add(this.radRadioButton_RestoreOnlyDeletedFiles);
            this.radGroupBox_RestoreProgress.Controls.Add(this.radRadioButton_SkipDeletedFiles);
            this.radGroupBox_RestoreProgress.Controls.Add(this.radRadioButton_RestoreAllFIles);
            this.radGroupBox_RestoreProgress.Controls.Add(this.labelTotalDownloaded_);
            this.radGroupBox_RestoreProgress.Controls.Add(this.labelTotalDownloaded);
            this.radGroupBox_RestoreProgress.Controls.Add(this.radLabel6);
            this.radGroupBox_RestoreProgress.Controls.Add(this.label_ProgressBarPrecents);
            this.radGroupBox_RestoreProgress.Controls.Add(this.dk_SmallHeaderLabel4);
            this.radGroupBox_RestoreProgress.Controls.Add(this.dk_SimpleProgressBar1_Total);
            this.radGroupBox_RestoreProgress.HeaderText = "Restore Progress";
            this.radGroupBox_RestoreProgress.Location = new System.Drawing.Point(466, 131);
            this.radGroupBox_RestoreProgress.Name = "radGroupBox_RestoreProgress";
            // 
            // 
            // 
            this.radGroupBox_RestoreProgress.RootElement.AccessibleDescription = null;
            this.radGroupBox_RestoreProgress.RootElement.AccessibleName = null;
            this.radGroupBox_RestoreProgress.Size = new System.Drawing.Size(677, 533);
            this.radGroupBox_RestoreProgress.TabIndex = 58;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox_RestoreProgress.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.Transparent;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(497, 29);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(17, 16);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 88;
            this.progressBar1.Visible = false;
            // 
            // radLabel_decrypting
            // 
            this.radLabel_decrypting.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.radLabel_decrypting.BackColor = System.Drawing.Color.Transparent;
            this.radLabel_decrypting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(107)))), ((int)(((byte)(123)))));
            this.radLabel_decrypting.Location = new System.Drawing.Point(517, 28);
            this.radLabel_decrypting.Name = "radLabel_decrypting";
            // 
            // 
            // 
            this.radLabel_decrypting.RootElement.AccessibleDescription = null;
            this.radLabel_decrypting.RootElement.AccessibleName = null;
            this.radLabel_decrypting.Size = new System.Drawing.Size(93, 18);
            this.radLabel_decrypting.TabIndex = 87;
            this.radLabel_decrypting.Text = "Decrypting Files";
            this.radLabel_decrypting.Visible = false;
            // 
            // labelVersion
            // 
            this.labelVersion.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labelVersion.AutoSize = false;
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Location = new System.Drawing.Point(362, 29);
            this.labelVersion.Name = "labelVersion";
            // 
            // 
            // 
            this.labelVersion.RootElement.AccessibleDescription = null;
            this.labelVersion.RootElement.AccessibleName = null;
            this.labelVersion.Size = new System.Drawing.Size(129, 17);
            this.labelVersion.TabIndex = 86;
            this.labelVersion.Text = "v4.5.9999";
            // 
            // label_TotalRestored
            // 
            this.label_TotalRestored.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.label_TotalRestored.AutoSize = false;
            this.label_TotalRestored.BackColor = System.Drawing.Color.Transparent;
            this.label_TotalRestored.Location = new System.Drawing.Point(142, 244);
            this.label_TotalRestored.Name = "label_TotalRestored";
            // 
            // 
            // 
            this.label_TotalRestored.RootElement.AccessibleDescription = null;
            this.label_TotalRestored.RootElement.AccessibleName = null;
            this.label_TotalRestored.Size = new System.Drawing.Size(136, 17);
            this.label_TotalRestored.TabIndex = 85;
            this.label_TotalRestored.Text = "0.00Mb";
            // 
            // radLabel8
            // 
            this.radLabel8.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.radLabel8.AutoSize = false;
            this.radLabel8.BackColor = System.Drawing.Color.Transparent;
            this.radLabel8.Location = new System.Drawing.Point(12, 244);
            this.radLabel8.Name = "radLabel8";
            // 
            // 
            // 
            this.radLabel8.RootElement.AccessibleDescription = null;
            this.radLabel8.RootElement.AccessibleName = null;
            this.radLabel8.Size = new System.Drawing.Size(114, 17);
            this.radLabel8.TabIndex = 84;
            this.radLabel8.Text = "Total Restored :";
            // 
            // label_FilesRestored
            // 
            this.label_FilesRestored.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.label_FilesRestored.AutoSize = false;
            this.label_FilesRestored.BackColor = System.Drawing.Color.Transparent;
            this.label_FilesRestored.Location = new System.Drawing.Point(12, 220);
            this.label_FilesRestored.Name = "label_FilesRestored";
            // 
            // 
            // 
            this.label_FilesRestored.RootElement.AccessibleDescription = null;
            this.label_FilesRestored.RootElement.AccessibleName = null;
            this.label_FilesRestored.Size = new System.Drawing.Size(214, 17);
            this.label_FilesRestored.TabIndex = 83;
            this.label_FilesRestored.Text = "(0/0) Files Downloaded";
            // 
            // radLabel_SkippedSize
            // 
            this.radLabel_SkippedSize.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.radLabel_SkippedSize.AutoSize = false;
            this.radLabel_SkippedSize.BackColor = System.Drawing.Color.Transparent;
            this.radLabel_SkippedSize.Location = new System.Drawing.Point(141, 292);
            this.radLabel_SkippedSize.Name = "radLabel_SkippedSize";
            // 
            // 
            // 
            this.radLabel_SkippedSize.RootElement.AccessibleDescription = null;
            this.radLabel_SkippedSize.RootElement.AccessibleName = null;
            this.radLabel_SkippedSize.Size = new System.Drawing.Size(137, 17);
            this.radLabel_SkippedSize.TabIndex = 62;
            this.radLabel_SkippedSize.Text = "0.00Mb";
            // 
            // radRadioButton_RestoreOnlyDeletedFiles
            // 
            this.radRadioButton_RestoreOnlyDeletedFiles.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.radRadioButton_RestoreOnlyDeletedFiles.Location = new System.Drawing.Point(15, 94);
            this.radRadioButton_RestoreOnlyDeletedFiles.Name = "radRadioButton_RestoreOnlyDeletedFiles";
            this.radRadioButton_RestoreOnlyDeletedFiles.Size = new System.Drawing.Size(154, 20);
            this.radRadioButton_RestoreOnlyDeletedFiles.TabIndex = 81;
            this.radRadioButton_RestoreOnlyDeletedFiles.TabStop = false;
            this.radRadioButton_RestoreOnlyDeletedFiles.Text = "Restore Only Deleted Files";
            // 
            // radRadioButton_SkipDeletedFiles
            // 
            this.radRadioButton_SkipDeletedFiles.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.radRadioButton_SkipDeletedFiles.Location = new System.Drawing.Point(15, 72);
            this.radRadioButton_SkipDeletedFiles.Name = "radRadioButton_SkipDeletedFiles";
            this.radRadioButton_SkipDeletedFiles.Size = new System.Drawing.Size(172, 20);
            this.radRadioButton_SkipDeletedFiles.TabIndex = 80;
            this.radRadioButton_SkipDeletedFiles.TabStop = false;
            this.radRadioButton_SkipDeletedFiles.Text = "Skip Deleted And Changed Files";
            // 
            // radRadioButton_RestoreAllFIles
            // 
            this.radRadioButton_RestoreAllFIles.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.radRadioButton_RestoreAllFIles.Checked = true;
            this.radRadioButton_RestoreAllFIles.Location = new System.Drawing.Point(15, 52);
            this.radRadioButton_RestoreAllFIles.Name = "radRadioButton_RestoreAllFIles";
            this.radRadioButton_RestoreAllFIles.Size = new System.Drawing.Size(120, 20);
            this.radRadioButton_RestoreAllFIles.TabIndex = 79;
            this.radRadioButton_RestoreAllFIles.TabStop = false;
            this.radRadioButton_RestoreAllFIles.Text = "Reastore All Files";
            // 
            // labelTotalDownloaded_
            // 
            this.labelTotalDownloaded_.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labelTotalDownloaded_.AutoSize = false;
            this.labelTotalDownloaded_.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalDownloaded_.Location = new System.Drawing.Point(12, 269);
            this.labelTotalDownloaded_.Name = "labelTotalDownloaded_";
            // 
            // 
            // 
            this.labelTotalDownloaded_.RootElement.AccessibleDescription = null;
            this.labelTotalDownloaded_.RootElement.AccessibleName = null;
            this.labelTotalDownloaded_.Size = new System.Drawing.Size(114, 17);
            this.labelTotalDownloaded_.TabIndex = 60;
            this.labelTotalDownloaded_.Text = "Total Downloaded :";
            // 
            // labelTotalDownloaded
            // 
            this.labelTotalDownloaded.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labelTotalDownloaded.AutoSize = false;
            this.labelTotalDownloaded.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalDownloaded.Location = new System.Drawing.Point(141, 269);
            this.labelTotalDownloaded.Name = "labelTotalDownloaded";
            // 
            // 
            // 
            this.labelTotalDownloaded.RootElement.AccessibleDescription = null;
            this.labelTotalDownloaded.RootElement.AccessibleName = null;
            this.labelTotalDownloaded.Size = new System.Drawing.Size(137, 17);
            this.labelTotalDownloaded.TabIndex = 61;
            this.labelTotalDownloaded.Text = "0.00Mb";
            // 
            // radLabel6
            // 
            this.radLabel6.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.radLabel6.AutoSize = false;
            this.radLabel6.BackColor = System.Drawing.Color.Transparent;
            this.radLabel6.Location = new System.Drawing.Point(12, 292);
            this.radLabel6.Name = "radLabel6";
            // 
            // 
            // 
            this.radLabel6.RootElement.AccessibleDescription = null;
            this.radLabel6.RootElement.AccessibleName = null;
            this.radLabel6.Size = new System.Drawing.Size(114, 17);
            this.radLabel6.TabIndex = 62;
            this.radLabel6.Text = "Total Skipped :";
            // 
            // label_ProgressBarPrecents
            // 
            this.label_ProgressBarPrecents.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.label_ProgressBarPrecents.AutoSize = true;
            this.label_ProgressBarPrecents.BackColor = System.Drawing.Color.Transparent;
            this.label_ProgressBarPrecents.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_ProgressBarPrecents.ForeColor = System.Drawing.Color.Black;
            this.label_ProgressBarPrecents.Location = new System.Drawing.Point(461, 34);
            this.label_ProgressBarPrecents.Name = "label_ProgressBarPrecents";
            this.label_ProgressBarPrecents.Size = new System.Drawing.Size(30, 13);
            this.label_ProgressBarPrecents.TabIndex = 71;
            this.label_ProgressBarPrecents.Text = "0 %";
            this.label_ProgressBarPrecents.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dk_SmallHeaderLabel4
            // 
            this.dk_SmallHeaderLabel4.AccessibleDescription = null;
            this.dk_SmallHeaderLabel4.AccessibleName = null;
            this.dk_SmallHeaderLabel4.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.dk_SmallHeaderLabel4.BackColor = System.Drawing.Color.Transparent;
            this.dk_SmallHeaderLabel4.Location = new System.Drawing.Point(14, 333);
            this.dk_SmallHeaderLabel4.Name = "dk_SmallHeaderLabel4";
            this.dk_SmallHeaderLabel4.Size = new System.Drawing.Size(170, 45);
            this.dk_SmallHeaderLabel4.TabIndex = 17;
            this.dk_SmallHeaderLabel4.Text = "Brileza Restore Client will use all available resources to restore the backup i" +
    "n the fastest possible way.";
            // 
            // dk_SimpleProgressBar1_Total
            // 
            this.dk_SimpleProgressBar1_Total.AccessibleDescription = null;
            this.dk_SimpleProgressBar1_Total.AccessibleName = null;
            this.dk_SimpleProgressBar1_Total.BackColor = System.Drawing.Color.White;
            this.dk_SimpleProgressBar1_Total.Location = new System.Drawing.Point(12, 15);
            this.dk_SimpleProgressBar1_Total.Name = "dk_SimpleProgressBar1_Total";
            this.dk_SimpleProgressBar1_Total.Size = new System.Drawing.Size(512, 17);
            this.dk_SimpleProgressBar1_Total.TabIndex = 82;
            this.dk_SimpleProgressBar1_Total.Value1 = 0;
            this.dk_SimpleProgressBar1_Total.Value2 = 0;
            // 
            // buttonStartSuspendResume
            // 
            this.buttonStartSuspendResume.AccessibleDescription = null;
            this.buttonStartSuspendResume.AccessibleName = null;
            this.buttonStartSuspendResume.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonStartSuspendResume.BackColor = System.Drawing.Color.Transparent;
            this.buttonStartSuspendResume.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonStartSuspendResume.BackgroundImage")));
            this.buttonStartSuspendResume.CancelButton = false;
            this.buttonStartSuspendResume.ForeColor = System.Drawing.Color.White;
            this.buttonStartSuspendResume.Location = new System.Drawing.Point(536, 713);
            this.buttonStartSuspendResume.Name = "buttonStartSuspendResume";
            this.buttonStartSuspendResume.NoRound = false;
            this.buttonStartSuspendResume.Size = new System.Drawing.Size(170, 34);
            this.buttonStartSuspendResume.TabIndex = 49;
            this.buttonStartSuspendResume.Tag = "Start";
            this.buttonStartSuspendResume.Text = "Start Restore >";
            this.buttonStartSuspendResume.Load += new System.EventHandler(this.buttonStartSuspendResume_Load);
            this.buttonStartSuspendResume.Click += new System.EventHandler(this.buttonStartSuspendResume_Click);
            // 
            // roundRectShape1
            // 
            this.roundRectShape1.AccessibleDescription = null;
            this.roundRectShape1.AccessibleName = null;
            this.roundRectShape1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.CancelButton = true;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(903, 713);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NoRound = false;
            this.buttonCancel.Size = new System.Drawing.Size(251, 34);
            this.buttonCancel.TabIndex = 55;
            this.buttonCancel.Tag = "Stop";
            this.buttonCancel.Text = "Abort Restore  X";
            this.buttonCancel.Click += new System.EventHandler(this.AbortRestore_Click);
            // 
            // dK_CloseForm1
            // 
            this.dK_CloseForm1.AccessibleDescription = null;
            this.dK_CloseForm1.AccessibleName = null;
            this.dK_CloseForm1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.dK_CloseForm1.BackColor = System.Drawing.Color.Transparent;
            this.dK_CloseForm1.BackgroundImage = global::RestoreClient.Properties.Resources.close_btn;
            this.dK_CloseForm1.ForeColor = System.Drawing.Color.White;
            this.dK_CloseForm1.Location = new System.Drawing.Point(1122, 20);
            this.dK_CloseForm1.Name = "dK_CloseForm1";
            this.dK_CloseForm1.Size = new System.Drawing.Size(54, 41);
            this.dK_CloseForm1.TabIndex = 59;
            this.dK_CloseForm1.Text = "x";
            this.dK_CloseForm1.Click += new System.EventHandler(this.dK_CloseForm1_Click);
            // 
            // dK_MinimizeForm1
            // 
            this.dK_MinimizeForm1.AccessibleDescription = null;
            this.dK_MinimizeForm1.AccessibleName = null;
            this.dK_MinimizeForm1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.dK_MinimizeForm1.BackColor = System.Drawing.Color.Transparent;
            this.dK_MinimizeForm1.BackgroundImage = global::RestoreClient.Properties.Resources.close_btn;
            this.dK_MinimizeForm1.ForeColor = System.Drawing.Color.White;
            this.dK_MinimizeForm1.Location = new System.Drawing.Point(1068, 20);
            this.dK_MinimizeForm1.Name = "dK_MinimizeForm1";
            this.dK_MinimizeForm1.Size = new System.Drawing.Size(54, 41);
            this.dK_MinimizeForm1.TabIndex = 60;
            this.dK_MinimizeForm1.Click += new System.EventHandler(this.dK_MinimizeForm1_Click);
            // 
            // DownloadForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::RestoreClient.Properties.Resources.restoreClientForm;
            this.ClientSize = new System.Drawing.Size(1175, 760);
            this.Controls.Add(this.dK_MinimizeForm1);
            this.Controls.Add(this.dK_CloseForm1);
            this.Controls.Add(this.labelItemSize);
            this.Controls.Add(this.labelItemSizeContent);
            this.Controls.Add(this.radGroupBox_Restore);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.labelSkipOverwrite);
            this.Controls.Add(this.radioButtonOverwrite);
            this.Controls.Add(this.radioButtonSkip);
            this.Controls.Add(this.comboBoxVersion);
            this.Controls.Add(this.radGroupBox_RestoreProgress);
            this.Controls.Add(this.buttonStartSuspendResume);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DownloadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Resize += new System.EventHandler(this.DownloadForm_Resize);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DownloadForm_FormClosed);
            this.Load += new System.EventHandler(this.DownloadForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DownloadForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DownloadForm_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.labelItemTypeContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelItemSizeContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSaveLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonSkip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonOverwrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSkipOverwrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelItemSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            this.radGroupBox_Restore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox7)).EndInit();
            this.radGroupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_restoreToDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_AsCloseAsPossible)).EndInit();
            this.radCalendar_AsCloseAsPossiblePicker.CalendarElement.ResumeLayout(false);
            this.radCalendar_AsCloseAsPossiblePicker.CalendarElement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCalendar_AsCloseAsPossiblePicker)).EndInit();
            this.radCalendar_AsCloseAsPossiblePicker.ResumeLayout(false);
            this.radCalendar_AsCloseAsPossiblePicker.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox6)).EndInit();
            this.radGroupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox4)).EndInit();
            this.radGroupBox4.ResumeLayout(false);
            this.radGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox_RestoreProgress)).EndInit();
            this.radGroupBox_RestoreProgress.ResumeLayout(false);
            this.radGroupBox_RestoreProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel_decrypting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label_TotalRestored)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label_FilesRestored)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel_SkippedSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_RestoreOnlyDeletedFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_SkipDeletedFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton_RestoreAllFIles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelTotalDownloaded_)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelTotalDownloaded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel labelItemTypeContent;
        private Telerik.WinControls.UI.RadLabel labelItemSizeContent;
        private Telerik.WinControls.UI.RadLabel labelSaveLocation;
        private Telerik.WinControls.UI.RadDropDownList comboBoxVersion;
        private Telerik.WinControls.UI.RadRadioButton radioButtonSkip;
        private Telerik.WinControls.UI.RadRadioButton radioButtonOverwrite;
        private Telerik.WinControls.UI.RadLabel labelSkipOverwrite;
        private Telerik.WinControls.UI.RadLabel labelItemSize;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.NotifyIcon mynotifyicon;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox_Restore;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox7;
        private GarbeLix.Dk_SmallHeaderLabel dk_SmallHeaderLabel3;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox6;
        private GarbeLix.Dk_SmallHeaderLabel dk_SmallHeaderLabel2;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox4;
        private GarbeLix.Dk_SmallHeaderLabel dk_SmallHeaderLabel1;
        private GarbeLix.Dk_HeaderLabel dk_HeaderLabel1;
        private GarbeLix.DK_Button buttonEditSaveLocation;
        private GarbeLix.Dk_TextBox_new textBoxSaveLocation;
        private GarbeLix.Dk_TextBox_new textBoxItemContent;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox_RestoreProgress;
        private GarbeLix.Dk_SmallHeaderLabel dk_SmallHeaderLabel4;
        private GarbeLix.DK_Button buttonStartSuspendResume;
        private GarbeLix.DK_Button buttonCancel;
        private GarbeLix.DK_CloseForm dK_CloseForm1;
        private GarbeLix.DK_MinimizeForm dK_MinimizeForm1;
        private System.Windows.Forms.Label label_ProgressBarPrecents;
        private GarbeLix.Dk_SimpleProgressBar dk_SimpleProgressBar1_Total;
        private Telerik.WinControls.RoundRectShape roundRectShape1;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel_SkippedSize;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton_RestoreOnlyDeletedFiles;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton_SkipDeletedFiles;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton_RestoreAllFIles;
        private Telerik.WinControls.UI.RadLabel labelTotalDownloaded_;
        private Telerik.WinControls.UI.RadLabel labelTotalDownloaded;
        private Telerik.WinControls.UI.RadLabel label_TotalRestored;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel label_FilesRestored;
        private System.Windows.Forms.ProgressBar progressBar1;
        private Telerik.WinControls.UI.RadLabel radLabel_decrypting;
        private Telerik.WinControls.UI.RadLabel labelVersion;
        private Telerik.WinControls.UI.RadCalendar radCalendar_AsCloseAsPossiblePicker;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton_AsCloseAsPossible;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton_restoreToDate;
    }
}
