namespace RestoreClient
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.roundRectShape1 = new Telerik.WinControls.RoundRectShape(this.components);
            this.roundRectShape2 = new Telerik.WinControls.RoundRectShape(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dk_HeaderLabel1 = new GarbeLix.Dk_HeaderLabel();
            this.dK_CloseMinimizeBtns1 = new GarbeLix.DK_CloseForm();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutRestoreSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dk_SmallHeaderLabel1 = new GarbeLix.Dk_SmallHeaderLabel();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.treeView1 = new Telerik.WinControls.UI.RadTreeView();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.labelStatusContent = new Telerik.WinControls.UI.RadLabel();
            this.buttonRestoreSelected = new GarbeLix.DK_Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.radGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelStatusContent)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::RestoreClient.Properties.Resources.new_down;
            this.pictureBox1.Location = new System.Drawing.Point(20, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // dk_HeaderLabel1
            // 
            this.dk_HeaderLabel1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.dk_HeaderLabel1.Location = new System.Drawing.Point(64, 18);
            this.dk_HeaderLabel1.Name = "dk_HeaderLabel1";
            this.dk_HeaderLabel1.Size = new System.Drawing.Size(300, 38);
            this.dk_HeaderLabel1.TabIndex = 1;
            this.dk_HeaderLabel1.Text = "Restore Client";
            this.dk_HeaderLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dK_CloseMinimizeBtns1
            // 
            this.dK_CloseMinimizeBtns1.BackColor = System.Drawing.Color.Transparent;
            this.dK_CloseMinimizeBtns1.BackgroundImage = global::RestoreClient.Properties.Resources.close_btn;
            this.dK_CloseMinimizeBtns1.Location = new System.Drawing.Point(486, 12);
            this.dK_CloseMinimizeBtns1.Name = "dK_CloseMinimizeBtns1";
            this.dK_CloseMinimizeBtns1.Size = new System.Drawing.Size(40, 32);
            this.dK_CloseMinimizeBtns1.TabIndex = 2;
            this.dK_CloseMinimizeBtns1.Click += new System.EventHandler(this.dK_CloseMinimizeBtns1_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(20, 62);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(60, 24);
            this.menuStrip1.TabIndex = 3;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutRestoreSystemToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Text = "Menu";
            // 
            // aboutRestoreSystemToolStripMenuItem
            // 
            this.aboutRestoreSystemToolStripMenuItem.Name = "aboutRestoreSystemToolStripMenuItem";
            this.aboutRestoreSystemToolStripMenuItem.Text = "About RestoreSystem";
            this.aboutRestoreSystemToolStripMenuItem.Click += new System.EventHandler(this.aboutRestoreSystemToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // dk_SmallHeaderLabel1
            // 
            this.dk_SmallHeaderLabel1.Location = new System.Drawing.Point(20, 92);
            this.dk_SmallHeaderLabel1.Name = "dk_SmallHeaderLabel1";
            this.dk_SmallHeaderLabel1.Size = new System.Drawing.Size(500, 22);
            this.dk_SmallHeaderLabel1.TabIndex = 4;
            this.dk_SmallHeaderLabel1.Text_ = "Check the files and folders to restore, then press Restore Selected.";
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.Controls.Add(this.treeView1);
            this.radGroupBox2.HeaderText = "Backup";
            this.radGroupBox2.Location = new System.Drawing.Point(20, 118);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(506, 430);
            this.radGroupBox2.TabIndex = 5;
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.Color.White;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Enabled = false;
            this.treeView1.Location = new System.Drawing.Point(10, 22);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(486, 398);
            this.treeView1.TabIndex = 0;
            this.treeView1.NodeCheckedChanged += new Telerik.WinControls.UI.RadTreeViewEventHandler(this.treeView1_NodeCheckedChanged);
            this.treeView1.NodeExpandedChanged += new Telerik.WinControls.UI.RadTreeViewEventHandler(this.treeView1_NodeExpandedChanged);
            this.treeView1.NodeMouseClick += new Telerik.WinControls.UI.RadTreeViewEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.NodeMouseUp += new Telerik.WinControls.UI.RadTreeViewMouseEventHandler(this.treeView1_NodeMouseUp);
            this.treeView1.VisibleChanged += new System.EventHandler(this.treeView1_VisibleChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(20, 560);
            this.label1.Name = "label1";
            this.label1.TabIndex = 6;
            this.label1.Text = "Status :";
            // 
            // labelStatusContent
            // 
            this.labelStatusContent.BackColor = System.Drawing.Color.Transparent;
            this.labelStatusContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(107)))), ((int)(((byte)(123)))));
            this.labelStatusContent.Location = new System.Drawing.Point(80, 560);
            this.labelStatusContent.Name = "labelStatusContent";
            this.labelStatusContent.TabIndex = 7;
            this.labelStatusContent.Text = "not connected";
            // 
            // radLabel2
            // 
            this.radLabel2.BackColor = System.Drawing.Color.Transparent;
            this.radLabel2.Location = new System.Drawing.Point(20, 584);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.TabIndex = 8;
            this.radLabel2.Text = "Restore to any folder of this machine.";
            // 
            // radLabel1
            // 
            this.radLabel1.BackColor = System.Drawing.Color.Transparent;
            this.radLabel1.ForeColor = System.Drawing.Color.Gray;
            this.radLabel1.Location = new System.Drawing.Point(20, 612);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.TabIndex = 9;
            this.radLabel1.Text = "RestoreSystem v3.7";
            // 
            // buttonRestoreSelected
            // 
            this.buttonRestoreSelected.Enabled = false;
            this.buttonRestoreSelected.ForeColor = System.Drawing.Color.White;
            this.buttonRestoreSelected.Location = new System.Drawing.Point(356, 574);
            this.buttonRestoreSelected.Name = "buttonRestoreSelected";
            this.buttonRestoreSelected.Size_ = new System.Drawing.Size(170, 34);
            this.buttonRestoreSelected.TabIndex = 10;
            this.buttonRestoreSelected.Text_ = "Restore Selected >";
            this.buttonRestoreSelected.Load += new System.EventHandler(this.dK_Button1_Load);
            this.buttonRestoreSelected.Click += new System.EventHandler(this.buttonRestoreSelected_Click);
            // 
            // Form1
            // 
            this.AllowResize = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(203)))), ((int)(((byte)(234)))));
            this.BorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(546, 640);
            this.Controls.Add(this.buttonRestoreSelected);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.labelStatusContent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radGroupBox2);
            this.Controls.Add(this.dk_SmallHeaderLabel1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dK_CloseMinimizeBtns1);
            this.Controls.Add(this.dk_HeaderLabel1);
            this.Controls.Add(this.pictureBox1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Shape = this.roundRectShape1;
            this.Text = "Restore Client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.radGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelStatusContent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutRestoreSystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    }
}
