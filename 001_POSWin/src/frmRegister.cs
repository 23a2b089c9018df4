/*
 * Shows the registration dialog and decides whether this machine counts as registered. On load it
 * builds a machine code from the C: volume serial number, hashes it with MD5, and compares the
 * last 16 hex digits with the limitedID element of limit.cfg. The Register button checks the
 * entered key in one of two ways: a 16-character key without hyphens is compared locally against
 * that same hash, and any other key goes through RegisterLogic web service calls. On success the
 * hash is written back into limit.cfg.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace POS.Win
{
    public partial class frmRegister : Form
    {
        /// <summary>
        /// Read only at the end of Load, to select the WeChat registration tab.
        /// </summary>
        public bool wxRegister = false;
         /// <summary>
         /// Used only by the online branch of btnReg_Click.
         /// </summary>
         BLL.RegisterLogic bll = new BLL.RegisterLogic();
        public static string configPath = "";
        public frmRegister()
        {
            InitializeComponent();
            // The designer sets MinimumSize and MaximumSize to the same 458 by 313, so this fixes
            // the window at that size.
            this.Size = this.MinimumSize;
        }

        /// <summary>
        ///试用按钮，关闭窗口
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The trial path returns OK, the same result FormClosed gives for any close.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 根据C盘卷序列号生成机器码
        /// </summary>
        public string GetHardDiskID()
        {
            System.Management.ManagementClass CPUmc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");

            // Reads VolumeSerialNumber of drive C: through WMI and prefixes "MY20". This throws if
            // WMI or the drive is unavailable; both callers catch that.
            System.Management.ManagementObject c = new System.Management.ManagementObject("win32_logicaldisk.deviceid='c:'");
            c.Get();
            string temp = "MY20" + c.GetPropertyValue("VolumeSerialNumber").ToString();
            return temp;
        }

        /// <summary>
        ///注册按钮点击事件
        /// </summary>
        private void btnReg_Click(object sender, EventArgs e)
        {
            //取机器码
            string machineCode = "MY201018E2B6";
            // On any WMI failure the fixed fallback code is used, so an expected key can still be
            // computed.
            try
            {
                machineCode = GetHardDiskID();
            }
            catch
            {
                machineCode = "MY201018E2B6";
            }

            System.Reflection.Assembly asb = System.Reflection.Assembly.GetExecutingAssembly();
            string exepath = asb.Location;
            // limit.cfg is taken from the folder of the executing assembly. A missing file or a
            // missing config/limitedID element throws, and the exception is not caught in this
            // handler.
            string path = exepath.Remove(exepath.LastIndexOf(System.IO.Path.DirectorySeparatorChar)) + "\\limit.cfg";
            
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            System.Xml.XmlNode xn = doc["config"];
            System.Xml.XmlElement xe2 = xn["limitedID"];
           
            // The expected key is the MD5 of the machine code's default-encoding bytes, turned
            // into 32 uppercase hex digits with the hyphens removed. Substring(32 - 16, 16) keeps
            // the last 16 digits. This must match Load's computation exactly, or a saved key is
            // not recognized.
            Byte[] btr = Encoding.Default.GetBytes(machineCode);
            System.Security.Cryptography.MD5              iMd5            = new System.Security.Cryptography.MD5CryptoServiceProvider();
            Byte[] sep_ret        = iMd5.ComputeHash(btr);
            string cc        = BitConverter.ToString(sep_ret).Replace("-", "");
            string temps        = cc.Substring(cc.Length - 16, 16);

            // The trimmed key decides the case: an empty key is rejected, exactly 16 characters
            // with no hyphen is checked locally, and anything else is checked online.
            if (txtkey.Text.Trim().Length < 1)
            {
                MessageBox.Show("序列号不能为空", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (txtkey.Text.Trim().Length == 16 && !txtkey.Text.Trim().Contains("-"))
            {
                // The comparison is case-sensitive against uppercase hex, so a lowercase key fails
                // here.
                if (temps == txtkey.Text.Trim().ToString())
                {
                    xe2.InnerText = txtkey.Text.Trim();

                    doc.Save(path);

                    MessageBox.Show("软件注册成功");
                    this.btnReg.Text = "软件已注册";
                    txtkey.Enabled = false;
                }
                else
                {
                    MessageBox.Show("注册码错误");
                    txtkey.Enabled = true;
                    this.btnReg.Enabled = true;
                }
            }
            else
            {
                // The upper-cased key must first be known to the service. Then, if its use count
                // is positive, the hash is saved and the count is updated. Otherwise the machine
                // code count decides. Any exception, including from doc.Save, shows the network
                // error message.
                try
                {
                    if (bll.GetXulieByWebService(txtkey.Text.Trim().ToUpper()) > 0)
                    {
                        if (bll.GetXulieCountByWebService(txtkey.Text.Trim().ToUpper()) > 0)//用户注册次数
                        {
                            // Saves the computed hash, not the entered key, because Load compares
                            // limitedID with the hash.
                            xe2.InnerText = temps;

                            doc.Save(path);

                            MessageBox.Show("软件注册成功");
                            this.btnReg.Text = "软件已注册";
                            txtkey.Enabled = false;
                            bll.UpdateXulieCountByWebService(txtkey.Text.Trim().ToUpper());
                        }
                        else
                        {
                            // Uses the machine code that Load placed in txtReg.
                            if (bll.GetMachineCodeByWebService(txtReg.Text.Trim()) > 0)//机器码注册次数
                            {
                                xe2.InnerText = temps;

                                doc.Save(path);
                                MessageBox.Show("软件注册成功");
                                this.btnReg.Text = "软件已注册";
                                txtkey.Enabled = false;
                            }
                            else
                            {
                                MessageBox.Show("注册次数超过最大次数了");
                            }
                        }

                     
                    }
                    else
                    {
                        MessageBox.Show("序列号输入错误");
                    }
                }
                catch
                {
                    MessageBox.Show("网络有异常，请检查网络");
                }
            }
        }

        private void USBKeyRegister()
        {
        }

        /// <summary>
        /// Returns the machine code that Load wrote into txtReg.
        /// </summary>
        public string RegisterKey
        {
            get
            {
                return this.txtReg.Text;
            }
        }
        private void rbtOnline_CheckedChanged(object sender, EventArgs e)
        {
            this.labelStyle.Text = "联网注册:输入机器底部序列号或购买注册号,点注册";
        }

        private void rbtTech_CheckedChanged(object sender, EventArgs e)
        {
            this.labelStyle.Text = "技术注册：将下方的机器码复制下，发给技术QQ";
        }

        private void frmRegister_FormClosed(object sender, FormClosedEventArgs e)
        {
            // However the window closes, the caller receives OK.
            DialogResult = DialogResult.OK;
        }

        private void frmRegister_Load(object sender, EventArgs e)
        {
            string machineCode = "MY201018E2B6";
            try
            {
                machineCode = GetHardDiskID();
            }
            catch
            {
                machineCode = "MY201018E2B6";
            }
            // txtReg is read-only, so this value is what the online machine-code check and
            // RegisterKey see.
            txtReg.Text = machineCode;
            string path= System.Windows.Forms.Application.StartupPath + "\\limit.cfg";
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            System.Xml.XmlNode xn = doc["config"];

            if (path == null)
            {
                if (MessageBox.Show("继续使用，" + machineCode + "请联系QQ:123456789购买本软件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    Application.Exit();
                }
            }
            System.Xml.XmlElement xe2 = xn["limitedID"];
            Byte[] btr = Encoding.Default.GetBytes(machineCode);
            System.Security.Cryptography.MD5              iMd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            Byte[] sep_ret = iMd5.ComputeHash(btr);
            string cc                               = BitConverter.ToString(sep_ret).Replace("-", "");
            string newlimitedID                     = xe2.InnerText.ToString();
            string temps                            = cc.Substring(cc.Length - 16, 16);
            // The stored limitedID equals the hash only after a successful registration. When it
            // matches, the key box and the register button are disabled.
            if (newlimitedID == temps)
            {
                this.btnReg.Text = "软件已注册";
                txtkey.Text = "恭喜您的软件已注册成功";
                txtkey.Enabled = false;
                this.btnReg.Enabled = false;
            }

            // tabPage2 is added to tabControl1 first, so it is already the tab shown at
            // SelectedIndex 0.
            if (wxRegister)
            {
                this.tabPage2.Select();
            }
        }
    }
}
