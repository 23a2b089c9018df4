namespace POS.Win
{
    partial class frmRegister
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private customControls.Controls.DefineLabel customLabel1;
        private customControls.Controls.DefineLabel customLabel2;
        private customControls.Controls.DefineLabel lbUser;
        private bool register;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox txtReg;
        private System.Windows.Forms.TextBox txtkey;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegister));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbUser = new customControls.Controls.DefineLabel();
            this.txtkey = new System.Windows.Forms.TextBox();
            this.customLabel2 = new customControls.Controls.DefineLabel();
            this.txtReg = new System.Windows.Forms.TextBox();
            this.customLabel1 = new customControls.Controls.DefineLabel();
            this.labelStyle = new customControls.Controls.DefineLabel();
            this.btnReg = new customControls.Controls.RoundButton();
            this.btnTry = new customControls.Controls.RoundButton();
            this.customLabel7 = new customControls.Controls.DefineLabel();
            this.customLabel6 = new customControls.Controls.DefineLabel();
            this.customLabel5 = new customControls.Controls.DefineLabel();
            this.customLabel4 = new customControls.Controls.DefineLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.49685F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80.50314F));
            this.tableLayoutPanel1.Controls.Add(this.lbUser, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtkey, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.customLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtReg, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.customLabel1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(19, 78);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(342, 79);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbUser
            // 
            this.lbUser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbUser.AutoSize = true;
            this.lbUser.Location = new System.Drawing.Point(69, 79);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(0, 12);
            this.lbUser.TabIndex = 0;
            // 
            // txtkey
            // 
            this.txtkey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtkey.Location = new System.Drawing.Point(69, 44);
            this.txtkey.MaxLength = 0;
            this.txtkey.Name = "txtkey";
            this.txtkey.Size = new System.Drawing.Size(211, 21);
            this.txtkey.TabIndex = 1;
            // 
            // customLabel2
            // 
            this.customLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.customLabel2.AutoSize = true;
            this.customLabel2.Location = new System.Drawing.Point(22, 49);
            this.customLabel2.Name = "customLabel2";
            this.customLabel2.Size = new System.Drawing.Size(41, 12);
            this.customLabel2.TabIndex = 0;
            this.customLabel2.Text = "序列号";
            // 
            // txtReg
            // 
            this.txtReg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtReg.Location = new System.Drawing.Point(69, 8);
            this.txtReg.MaxLength = 16;
            this.txtReg.Name = "txtReg";
            this.txtReg.ReadOnly = true;
            this.txtReg.Size = new System.Drawing.Size(211, 21);
            this.txtReg.TabIndex = 0;
            // 
            // customLabel1
            // 
            this.customLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.customLabel1.AutoSize = true;
            this.customLabel1.Location = new System.Drawing.Point(22, 12);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.Size = new System.Drawing.Size(41, 12);
            this.customLabel1.TabIndex = 0;
            this.customLabel1.Text = "机器码";
            // 
            // labelStyle
            // 
            this.labelStyle.AutoSize = true;
            this.labelStyle.Location = new System.Drawing.Point(16, 40);
            this.labelStyle.Name = "labelStyle";
            this.labelStyle.Size = new System.Drawing.Size(275, 12);
            this.labelStyle.TabIndex = 0;
            this.labelStyle.Text = "注册方式：输入机器底部条码或购买注册号,点注册";
            // 
            // btnReg
            // 
            this.btnReg.BackColor = System.Drawing.Color.Transparent;
            this.btnReg.EnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(120)))));
            this.btnReg.EnterForeColor = System.Drawing.Color.White;
            this.btnReg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReg.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(119)))), ((int)(((byte)(169)))));
            this.btnReg.HoverForeColor = System.Drawing.Color.White;
            this.btnReg.Location = new System.Drawing.Point(198, 226);
            this.btnReg.Name = "btnReg";
            this.btnReg.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(120)))));
            this.btnReg.PressForeColor = System.Drawing.Color.White;
            this.btnReg.Radius = 18;
            this.btnReg.Size = new System.Drawing.Size(110, 35);
            this.btnReg.TabIndex = 1;
            this.btnReg.Text = "注册Melsania(&R)";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // btnTry
            // 
            this.btnTry.BackColor = System.Drawing.Color.Transparent;
            this.btnTry.EnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(120)))));
            this.btnTry.EnterForeColor = System.Drawing.Color.White;
            this.btnTry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTry.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(119)))), ((int)(((byte)(169)))));
            this.btnTry.HoverForeColor = System.Drawing.Color.White;
            this.btnTry.Location = new System.Drawing.Point(321, 226);
            this.btnTry.Name = "btnTry";
            this.btnTry.PressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(120)))));
            this.btnTry.PressForeColor = System.Drawing.Color.White;
            this.btnTry.Radius = 18;
            this.btnTry.Size = new System.Drawing.Size(106, 35);
            this.btnTry.TabIndex = 2;
            this.btnTry.Text = "试用Melsania(&C)";
            this.btnTry.UseVisualStyleBackColor = true;
            this.btnTry.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // customLabel7
            // 
            this.customLabel7.AutoSize = true;
            this.customLabel7.Location = new System.Drawing.Point(177, 139);
            this.customLabel7.Name = "customLabel7";
            this.customLabel7.Size = new System.Drawing.Size(179, 12);
            this.customLabel7.TabIndex = 2;
            this.customLabel7.Text = "4、输入购买序列号，点注册即可";
            // 
            // customLabel6
            // 
            this.customLabel6.AutoSize = true;
            this.customLabel6.Location = new System.Drawing.Point(177, 107);
            this.customLabel6.Name = "customLabel6";
            this.customLabel6.Size = new System.Drawing.Size(179, 12);
            this.customLabel6.TabIndex = 2;
            this.customLabel6.Text = "3、然后点常规注册，填写序列号";
            // 
            // customLabel5
            // 
            this.customLabel5.AutoSize = true;
            this.customLabel5.Location = new System.Drawing.Point(177, 75);
            this.customLabel5.Name = "customLabel5";
            this.customLabel5.Size = new System.Drawing.Size(179, 12);
            this.customLabel5.TabIndex = 2;
            this.customLabel5.Text = "2、点软件注册，购买注册序列号";
            // 
            // customLabel4
            // 
            this.customLabel4.AutoSize = true;
            this.customLabel4.Location = new System.Drawing.Point(177, 43);
            this.customLabel4.Name = "customLabel4";
            this.customLabel4.Size = new System.Drawing.Size(179, 12);
            this.customLabel4.TabIndex = 1;
            this.customLabel4.Text = "1、微信扫描二维码，进入公众号";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(145, 145);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(428, 217);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.Controls.Add(this.customLabel7);
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Controls.Add(this.customLabel6);
            this.tabPage2.Controls.Add(this.customLabel4);
            this.tabPage2.Controls.Add(this.customLabel5);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(420, 191);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "微信注册";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Controls.Add(this.labelStyle);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(420, 191);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规注册";
            // 
            // frmRegister
            // 
            this.ClientSize = new System.Drawing.Size(442, 275);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnTry);
            this.Controls.Add(this.btnReg);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(458, 313);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(458, 313);
            this.Name = "frmRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "软件注册";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRegister_FormClosed);
            this.Load += new System.EventHandler(this.frmRegister_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private customControls.Controls.RoundButton btnReg;
        internal customControls.Controls.RoundButton btnTry;

        private customControls.Controls.DefineLabel labelStyle;
        private customControls.Controls.DefineLabel customLabel5;
        private customControls.Controls.DefineLabel customLabel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private customControls.Controls.DefineLabel customLabel7;
        private customControls.Controls.DefineLabel customLabel6;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
    }
}
