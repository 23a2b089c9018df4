using System;

namespace updateMelsania
{
    partial class FrmUpdate
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox rchtxtInfo;
        private System.Windows.Forms.ProgressBar progressBar1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rchtxtInfo = new System.Windows.Forms.RichTextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // rchtxtInfo
            // 
            this.rchtxtInfo.BackColor = System.Drawing.SystemColors.Window;
            this.rchtxtInfo.Location = new System.Drawing.Point(9, 8);
            this.rchtxtInfo.Name = "rchtxtInfo";
            this.rchtxtInfo.Size = new System.Drawing.Size(533, 206);
            this.rchtxtInfo.TabIndex = 2;
            this.rchtxtInfo.Text = "";
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.progressBar1.Location = new System.Drawing.Point(10, 220);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(533, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // FrmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(549, 253);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.rchtxtInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动更新中请勿关闭";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmUpdate_FormClosed);
            this.Shown += new System.EventHandler(this.FrmUpdate_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
