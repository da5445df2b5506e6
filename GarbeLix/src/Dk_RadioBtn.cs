/*
 * A two-choice radio control made of two picture boxes, each paired with a label, marked Top and
 * Bottom. Clicking a picture or its label sets curCheckState, swaps the pictures between selected
 * and plain images, and raises CheckStateChanged. The hover and leave handlers choose a hover or
 * plain image from curCheckState, and each label shares its picture's handlers. Load and
 * RefreshView replay the hover handlers, then the leave handlers, with null arguments, so that
 * both pictures end on the plain image for the current state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarbeLix
{
    public class Dk_RadioBtn : UserControl
    {
        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void CheckStateEventHandler(object sender,EventArgs  e);
        /// <summary>
        /// Raised after each click on either side, even when that side was already chosen. It is
        /// not raised when curCheckState is assigned in code.
        /// </summary>
        public event CheckStateEventHandler CheckStateChanged;   

        /// <summary>
        /// None means neither side is chosen. A click only moves the state to Top or Bottom, and
        /// only a direct assignment to curCheckState brings back None.
        /// </summary>
        public enum CheckState
        {
            None,
            Top,
            Bottom
        }
        /// <summary>
        /// 记录当前单选框的状态
        /// </summary>
        public CheckState curCheckState { get; set; }      
        /// <summary>
        /// 顶层标签
        /// </summary>
        public Label TopLable
        {
            get { return this.lable_Top; }
        }
        /// <summary>
        /// 底层标签
        /// </summary>
        public Label BottomLable
        {
            get { return this.lable_Bot; }
        }

        /// <summary>
        /// Passes this control as the sender and forwards the click's EventArgs unchanged.
        /// </summary>
        protected virtual void OnCheckStateChanged(EventArgs e)
        {
            if (CheckStateChanged != null)
                CheckStateChanged(this, e);
        }

        public Dk_RadioBtn()
        {
            InitializeComponent();
            // With None, Load draws both pictures with the plain unselected image.
            this.curCheckState = CheckState.None;
        }

        /// <summary>
        /// 鼠标在顶层单选框悬停显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Top_MouseHover(object sender, EventArgs e)
        {
            // The top picture shows the selected hover image only in state Top. In state None or
            // Bottom it shows the unselected hover image.
            switch (this.curCheckState)
            {
                case CheckState.None:
                    this.pic_Top.Image = GarbeLix.Properties.Resources.radio_mo;
                    break;
                case CheckState.Top:
                    this.pic_Top.Image = GarbeLix.Properties.Resources.radio_selected_mo;
                    break;
                case CheckState.Bottom:
                    this.pic_Top.Image = GarbeLix.Properties.Resources.radio_mo;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 鼠标在底层单选框悬停显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Bot_MouseHover(object sender, EventArgs e)
        {
            // Mirrors the top handler: the selected hover image appears only in state Bottom.
            switch (this.curCheckState)
            {
                case CheckState.None:
                    this.pic_Bot.Image = GarbeLix.Properties.Resources.radio_mo;
                    break;
                case CheckState.Top:
                    this.pic_Bot.Image = GarbeLix.Properties.Resources.radio_mo;
                    break;
                case CheckState.Bottom:
                    this.pic_Bot.Image = GarbeLix.Properties.Resources.radio_selected_mo;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 点击底层选择框单选框选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Bot_Click(object sender, EventArgs e)
        {
            // The state is set before the event is raised, so handlers that read curCheckState see
            // the new choice.
            this.curCheckState = CheckState.Bottom;
            this.pic_Bot.Image = GarbeLix.Properties.Resources.radio_selected;
            this.pic_Top.Image = GarbeLix.Properties.Resources.radio;
            //通知事件源，单选状态已被更改
            OnCheckStateChanged(e);
        }


        /// <summary>
        ///  点击顶层选择框单选框选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Top_Click(object sender, EventArgs e)
        {
            this.curCheckState = CheckState.Top;
            this.pic_Top.Image = GarbeLix.Properties.Resources.radio_selected;
            this.pic_Bot.Image = GarbeLix.Properties.Resources.radio;
            //通知事件源，单选状态已被更改
            OnCheckStateChanged(e);
        }

        /// <summary>
        /// 鼠标离开顶层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Top_MouseLeave(object sender, EventArgs e)
        {
            // Undoes the hover image. The top picture keeps the selected image only in state Top.
            switch (this.curCheckState)
            {
                case CheckState.None:
                    this.pic_Top.Image = GarbeLix.Properties.Resources.radio;
                    break;
                case CheckState.Top:
                    this.pic_Top.Image = GarbeLix.Properties.Resources.radio_selected;
                    break;
                case CheckState.Bottom:
                    this.pic_Top.Image = GarbeLix.Properties.Resources.radio;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 鼠标离开底层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Bot_MouseLeave(object sender, EventArgs e)
        {
            // In state Bottom the bottom picture returns to the selected image; otherwise it shows
            // the plain one.
            switch (this.curCheckState)
            {
                case CheckState.None:
                    this.pic_Bot.Image = GarbeLix.Properties.Resources.radio;
                    break;
                case CheckState.Top:
                    this.pic_Bot.Image = GarbeLix.Properties.Resources.radio;
                    break;
                case CheckState.Bottom:
                    this.pic_Bot.Image = GarbeLix.Properties.Resources.radio_selected;
                    break;
                default:
                    break;
            }
        }

        private void Dk_RadioBtn_Load(object sender, EventArgs e)
        {
            // The leave calls run last, so the plain images win. For example, with None, both
            // pictures first get radio_mo and then radio, which replaces the designer's radio2 on
            // the bottom picture.
            pic_Top_MouseHover(null, null);
            pic_Bot_MouseHover(null, null);
            pic_Bot_MouseLeave(null, null);
            pic_Top_MouseLeave(null, null);
            this.Refresh();//解决初始加载图片选中后出现鼠标变色问题
          
        }

        /// <summary>
        /// 刷新控件视图
        /// </summary>
        public void RefreshView()
        {
            // Call this after assigning curCheckState in code, because the property does not
            // repaint. For example, with Bottom, pic_Top ends on radio and pic_Bot ends on
            // radio_selected.
            pic_Top_MouseHover(null, null);
            pic_Bot_MouseHover(null, null);
            pic_Bot_MouseLeave(null, null);
            pic_Top_MouseLeave(null, null);
            this.Refresh();//解决初始加载图片选中后出现鼠标变色问题
        }

        /// <summary>
        /// 设置顶部文字内容
        /// </summary>
        public string Text_Top
        {
            set
            {
                // The label has AutoSize set, so its width follows the new text.
                lable_Top.Text = value;
            }
            get
            {
                return lable_Top.Text;
            }
        }

        /// <summary>
        /// 设置底部文字内容
        /// </summary>
        public string Text_Bottom
        {
            set
            {
                lable_Bot.Text = value;
            }
            get
            {
                return lable_Bot.Text;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        ///<param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, so usually only the base disposal
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lable_Top = new System.Windows.Forms.Label();
            this.lable_Bot = new System.Windows.Forms.Label();
            this.pic_Bot = new System.Windows.Forms.PictureBox();
            this.pic_Top = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Bot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Top)).BeginInit();
            this.SuspendLayout();
            // 
            // lable_Top
            // 
            this.lable_Top.AutoSize = true;
            this.lable_Top.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lable_Top.Location = new System.Drawing.Point(27, 5);
            this.lable_Top.Name = "lable_Top";
            this.lable_Top.Size = new System.Drawing.Size(134, 18);
            this.lable_Top.TabIndex = 0;
            this.lable_Top.Text = "I accept the agreement.";
            this.lable_Top.UseCompatibleTextRendering = true;
            this.lable_Top.Click += new System.EventHandler(this.pic_Top_Click);
            this.lable_Top.MouseLeave += new System.EventHandler(this.pic_Top_MouseLeave);
            this.lable_Top.MouseHover += new System.EventHandler(this.pic_Top_MouseHover);
            // 
            // lable_Bot
            // 
            this.lable_Bot.AutoSize = true;
            this.lable_Bot.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lable_Bot.Location = new System.Drawing.Point(27, 28);
            this.lable_Bot.Name = "lable_Bot";
            this.lable_Bot.Size = new System.Drawing.Size(172, 18);
            this.lable_Bot.TabIndex = 2;
            this.lable_Bot.Text = "I do not accept the agreement.";
            this.lable_Bot.UseCompatibleTextRendering = true;
            this.lable_Bot.Click += new System.EventHandler(this.pic_Bot_Click);
            this.lable_Bot.MouseLeave += new System.EventHandler(this.pic_Bot_MouseLeave);
            this.lable_Bot.MouseHover += new System.EventHandler(this.pic_Bot_MouseHover);
            // 
            // pic_Bot
            // 
            this.pic_Bot.Image = global::GarbeLix.Properties.Resources.radio2;
            this.pic_Bot.Location = new System.Drawing.Point(3, 27);
            this.pic_Bot.Name = "pic_Bot";
            this.pic_Bot.Size = new System.Drawing.Size(18, 18);
            this.pic_Bot.TabIndex = 3;
            this.pic_Bot.TabStop = false;
            this.pic_Bot.Click += new System.EventHandler(this.pic_Bot_Click);
            this.pic_Bot.MouseLeave += new System.EventHandler(this.pic_Bot_MouseLeave);
            this.pic_Bot.MouseHover += new System.EventHandler(this.pic_Bot_MouseHover);
            // 
            // pic_Top
            // 
            this.pic_Top.Image = global::GarbeLix.Properties.Resources.radio;
            this.pic_Top.Location = new System.Drawing.Point(3, 4);
            this.pic_Top.Name = "pic_Top";
            this.pic_Top.Size = new System.Drawing.Size(18, 18);
            this.pic_Top.TabIndex = 1;
            this.pic_Top.TabStop = false;
            this.pic_Top.Click += new System.EventHandler(this.pic_Top_Click);
            this.pic_Top.MouseLeave += new System.EventHandler(this.pic_Top_MouseLeave);
            this.pic_Top.MouseHover += new System.EventHandler(this.pic_Top_MouseHover);
            // 
            // Dk_RadioBtn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pic_Bot);
            this.Controls.Add(this.lable_Bot);
            this.Controls.Add(this.pic_Top);
            this.Controls.Add(this.lable_Top);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "Dk_RadioBtn";
            this.Size = new System.Drawing.Size(392, 48);
            this.Load += new System.EventHandler(this.Dk_RadioBtn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Bot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Top)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// These fields are created in InitializeComponent. Each label is wired to its picture's
        /// click, hover and leave handlers, so clicking the text also selects that side.
        /// </summary>
        private System.Windows.Forms.Label lable_Top;
        private System.Windows.Forms.PictureBox pic_Top;
        private System.Windows.Forms.PictureBox pic_Bot;
        private System.Windows.Forms.Label lable_Bot;
        private System.ComponentModel.IContainer components = null;
    }
}
