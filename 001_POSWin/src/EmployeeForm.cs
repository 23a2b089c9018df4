/*
 * Shows employees from EmployeeLogic in a flat tree and edits one employee at a time. Loading the
 * form, each add or update, and each confirmed delete rebuild the tree through EmpShow, with one
 * root node per row's "姓名" value. Selecting a node looks the record up by that node's text and
 * fills the fields. Add and update build a fresh EmployeeModel from the fields and pass it to the
 * logic layer. A photo is kept as a file name under an IMG folder beside the program.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using BLL;
using Model;

namespace POS.Win
{
    public class EmployeeForm : Form
    {
        private TreeView trvEmp;
        private Label label3;
        private TextBox txtEName;
        private TextBox txtAddress;
        private TextBox txtRemarks;
        private Label label5;
        private Label label6;
        private Label label7;
        private GroupBox groupBox2;
        private Label label1;
        private Label label2;
        private Label label4;
        private PictureBox pibHead;
        private DateTimePicker dtpBirth;
        private GroupBox groupBox1;
        private TextBox txtPhone;
        private TextBox txtCellPhone;
        private Label label10;
        private Label label9;
        private Label label8;
        private TextBox txtMail;
        private Button btnChoice;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnDelete;
        private Button btnExit;
        private ComboBox cboGender;
        private ComboBox cboJob;
        private TextBox txtPostNum;
        private OpenFileDialog openFileDialog1;
        private Button btnBook;
        private IContainer components = null;

        /// <summary>
        /// Releases the designer container only when called with disposing true, then lets Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cboGender uses DropDownList, so only its two listed items can be chosen, while cboJob
        /// accepts typed text as well.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmployeeForm));
            this.trvEmp = new TreeView();
            this.label3 = new Label();
            this.txtEName = new TextBox();
            this.txtAddress = new TextBox();
            this.txtRemarks = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.groupBox2 = new GroupBox();
            this.txtMail = new TextBox();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.txtPhone = new TextBox();
            this.txtCellPhone = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.pibHead = new PictureBox();
            this.dtpBirth = new DateTimePicker();
            this.groupBox1 = new GroupBox();
            this.btnBook = new Button();
            this.txtPostNum = new TextBox();
            this.cboJob = new ComboBox();
            this.cboGender = new ComboBox();
            this.btnChoice = new Button();
            this.btnAdd = new Button();
            this.btnUpdate = new Button();
            this.btnDelete = new Button();
            this.btnExit = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.pibHead)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvEmp
            // 
            this.trvEmp.Dock = DockStyle.Left;
            this.trvEmp.Location = new Point(0, 0);
            this.trvEmp.Name = "trvEmp";
            this.trvEmp.Size = new Size(159, 463);
            this.trvEmp.TabIndex = 0;
            this.trvEmp.AfterSelect += new TreeViewEventHandler(this.trvEmp_AfterSelect);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(371, 140);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "出生日期：";
            // 
            // txtEName
            // 
            this.txtEName.Location = new Point(457, 32);
            this.txtEName.Name = "txtEName";
            this.txtEName.Size = new Size(162, 21);
            this.txtEName.TabIndex = 1;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new Point(457, 207);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(162, 21);
            this.txtAddress.TabIndex = 6;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new Point(292, 23);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = ScrollBars.Vertical;
            this.txtRemarks.Size = new Size(162, 98);
            this.txtRemarks.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(371, 175);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "邮编：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(245, 23);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "备注：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(371, 105);
            this.label7.Name = "label7";
            this.label7.Size = new Size(41, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "职务：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtMail);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtPhone);
            this.groupBox2.Controls.Add(this.txtCellPhone);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtRemarks);
            this.groupBox2.Location = new Point(165, 261);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(471, 131);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "其他信息";
            // 
            // txtMail
            // 
            this.txtMail.Location = new Point(94, 100);
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new Size(124, 21);
            this.txtMail.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(29, 103);
            this.label10.Name = "label10";
            this.label10.Size = new Size(65, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "电子邮箱：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(29, 63);
            this.label9.Name = "label9";
            this.label9.Size = new Size(65, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "家庭电话：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(29, 26);
            this.label8.Name = "label8";
            this.label8.Size = new Size(41, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "手机：";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new Point(94, 60);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new Size(124, 21);
            this.txtPhone.TabIndex = 9;
            // 
            // txtCellPhone
            // 
            this.txtCellPhone.Location = new Point(94, 23);
            this.txtCellPhone.Name = "txtCellPhone";
            this.txtCellPhone.Size = new Size(124, 21);
            this.txtCellPhone.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(371, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "职员姓名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(371, 70);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "性别：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(371, 210);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "地址：";
            // 
            // pibHead
            // 
            this.pibHead.Image = ((Image)(resources.GetObject("pibHead.Image")));
            this.pibHead.Location = new Point(31, 23);
            this.pibHead.Name = "pibHead";
            this.pibHead.Size = new Size(150, 164);
            this.pibHead.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pibHead.TabIndex = 23;
            this.pibHead.TabStop = false;
            // 
            // dtpBirth
            // 
            this.dtpBirth.Location = new Point(457, 136);
            this.dtpBirth.Name = "dtpBirth";
            this.dtpBirth.Size = new Size(162, 21);
            this.dtpBirth.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnBook);
            this.groupBox1.Controls.Add(this.txtPostNum);
            this.groupBox1.Controls.Add(this.cboJob);
            this.groupBox1.Controls.Add(this.cboGender);
            this.groupBox1.Controls.Add(this.btnChoice);
            this.groupBox1.Controls.Add(this.pibHead);
            this.groupBox1.Location = new Point(165, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(471, 229);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本信息";
            // 
            // btnBook
            // 
            this.btnBook.Location = new Point(137, 193);
            this.btnBook.Name = "btnBook";
            this.btnBook.Size = new Size(44, 21);
            this.btnBook.TabIndex = 24;
            this.btnBook.Text = "说明";
            this.btnBook.UseVisualStyleBackColor = true;
            this.btnBook.Click += new EventHandler(this.btnBook_Click);
            // 
            // txtPostNum
            // 
            this.txtPostNum.Location = new Point(292, 160);
            this.txtPostNum.Name = "txtPostNum";
            this.txtPostNum.Size = new Size(161, 21);
            this.txtPostNum.TabIndex = 5;
            // 
            // cboJob
            // 
            this.cboJob.FormattingEnabled = true;
            this.cboJob.Items.AddRange(new object[] {
            "销售代表",
            "销售经理"});
            this.cboJob.Location = new Point(292, 90);
            this.cboJob.Name = "cboJob";
            this.cboJob.Size = new Size(161, 20);
            this.cboJob.TabIndex = 3;
            // 
            // cboGender
            // 
            this.cboGender.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboGender.FormattingEnabled = true;
            this.cboGender.Items.AddRange(new object[] {
            "男",
            "女"});
            this.cboGender.Location = new Point(292, 55);
            this.cboGender.Name = "cboGender";
            this.cboGender.Size = new Size(161, 20);
            this.cboGender.TabIndex = 2;
            // 
            // btnChoice
            // 
            this.btnChoice.Location = new Point(31, 193);
            this.btnChoice.Name = "btnChoice";
            this.btnChoice.Size = new Size(100, 21);
            this.btnChoice.TabIndex = 7;
            this.btnChoice.Text = "选择头像(&P)";
            this.btnChoice.UseVisualStyleBackColor = true;
            this.btnChoice.Click += new EventHandler(this.btnChoice_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(174, 403);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(94, 48);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.Text = "添加(&A)";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new Point(292, 403);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(94, 48);
            this.btnUpdate.TabIndex = 13;
            this.btnUpdate.Text = "修改(&E)";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(410, 403);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(94, 48);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(528, 403);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(94, 48);
            this.btnExit.TabIndex = 15;
            this.btnExit.Text = "退出(&X)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // EmployeeForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(645, 463);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dtpBirth);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.txtEName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.trvEmp);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EmployeeForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "职员管理";
            this.Load += new EventHandler(this.EmployeeForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.pibHead)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public EmployeeForm()
        {
            InitializeComponent();
        }
        //封装与职员相关的业务逻辑
        EmployeeLogic bll = new EmployeeLogic();
        //加载职员信息到树形控件中
        private void EmployeeForm_Load(object sender, EventArgs e)
        {
            EmpShow();
        }
        //退出
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //加载职员信息到树形控件中
        private void EmpShow()
        {
            // Clearing first keeps repeated refreshes from adding duplicate nodes.
            trvEmp.Nodes.Clear();
            DataTable dt = bll.EmpShow();
            foreach (DataRow dr in dt.Rows)
            {
                // The node text is the only link back to the record: selection and delete both
                // look the employee up by this name.
                TreeNode tn = new TreeNode(dr["姓名"].ToString());
                trvEmp.Nodes.Add(tn);
            }
        }
        //节点被选中时，触发此事件并显示相关职员信息
        private void trvEmp_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every node is a root node, so Nodes[index] is the selected node itself.
            int index = trvEmp.SelectedNode.Index;
            string name = trvEmp.Nodes[index].Text;
            EmployeeModel em = bll.GetEmpByName(name);
            // A null result leaves the fields showing whichever employee was shown before.
            if (em != null)
            {
                // An exception at any step skips the assignments after it and clears the picture.
                try
                {
                    txtEName.Text = name;
                    cboGender.Text  = em.性别;
                    cboJob.Text = em.职务;
                    dtpBirth.Value = em.出生日期;
                    txtPostNum.Text = em.邮编.ToString();
                    txtAddress.Text = em.地址;
                    txtCellPhone.Text = em.手机;
                    txtPhone.Text = em.家庭电话;
                    txtMail.Text = em.电子邮箱;
                    txtRemarks.Text = em.备注;
                    // Joins the base directory with the stored 照片 value, then swaps backslashes
                    // for the platform separator, which on Windows leaves the path unchanged.
                    pibHead.Image = Image.FromFile((AppDomain.CurrentDomain.BaseDirectory + em.照片).Replace('\\', System.IO.Path.DirectorySeparatorChar), false);
                }
                catch { pibHead.Image = null; }
            }
        }
        //添加职员信息
        private void btnAdd_Click(object sender, EventArgs e)
        {
            EmployeeModel employee = new EmployeeModel();
            employee.姓名           = txtEName.Text;
            employee.性别           = cboGender .Text  ;
            employee.职务           = cboJob.Text  ;
            employee.出生日期       = Convert.ToDateTime(dtpBirth.Text);
            employee.地址           = txtAddress.Text  ;
            employee.手机           = txtCellPhone.Text    ;
            employee.家庭电话       = txtPhone.Text;
            employee.电子邮箱       = txtMail.Text;
            // ImageLocation holds only the file name set by btnChoice_Click, so "a.jpg" is stored
            // as "\IMG\a.jpg"; with no photo chosen it is null and the value becomes "\IMG\".
            employee.照片           = @"\IMG\" + pibHead.ImageLocation;
            employee.备注           = txtRemarks.Text;
            try
            {
                // Parsing inside the try means an empty or non-numeric postcode shows the
                // exception message and AddEmp is not called; "100000" becomes 100000.
                employee.邮编           = int.Parse(txtPostNum.Text)    ;
                bll.AddEmp(employee);
                MessageBox.Show("添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The tree is rebuilt whether or not the save succeeded, so the current selection is
            // lost.
            trvEmp.Nodes.Clear();
            EmpShow();
        }
        //修改职员信息
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Builds the whole record from the fields; which stored row it replaces is decided by
            // UpdateEmp.
            EmployeeModel employee = new EmployeeModel();
            employee.姓名           = txtEName.Text;
            employee.性别           = cboGender.Text;
            employee.职务           = cboJob.Text  ;
            employee.出生日期       = Convert.ToDateTime(dtpBirth.Text);
            employee.地址           = txtAddress.Text  ;
            employee.手机           = txtCellPhone.Text    ;
            employee.家庭电话       = txtPhone.Text    ;
            employee.电子邮箱       = txtMail.Text;
            employee.照片           = @"\IMG\" + pibHead.ImageLocation;
            employee.备注           = txtRemarks.Text;
            try
            {
                employee.邮编           = int.Parse(txtPostNum.Text)    ;
                bll.UpdateEmp(employee);
                MessageBox.Show("修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            trvEmp.Nodes.Clear();
            EmpShow();
        }
        //删除职员信息
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要删除选中的雇员吗?", "提示", MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The selection is checked only after confirmation, so with no node selected the
                // dialog still appears and the handler then returns silently.
                if (trvEmp.SelectedNode == null)
                {
                    return;
                }
                // Deletes by display name, the same key the tree uses.
                string name = trvEmp.SelectedNode.Text;
                bll.DeleteEmp(name);
                trvEmp.Nodes.Clear();
                EmpShow();
            }
        }
        //选择照片
        private void btnChoice_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // SafeFileName drops the directory, so "C:\pics\a.jpg" is kept as "a.jpg".
                pibHead.ImageLocation = openFileDialog1.SafeFileName;
            }
        }
        private void btnBook_Click(object sender, EventArgs e)
        {
            // The dialog's result is ignored; it only reminds the user that photos are expected in
            // the IMG folder, since only the file name is kept.
            MessageBox.Show("请先复制相片到程序IMG目录中\r\n然后再进行选择", "说明", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }
    }
}
