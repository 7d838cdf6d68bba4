namespace IxveVia
{
    partial class PwdWnd
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label_newpwd = new DevExpress.XtraEditors.LabelControl();
            this.label_newpwd2 = new DevExpress.XtraEditors.LabelControl();
            this.text_newpwd = new System.Windows.Forms.TextBox();
            this.text_newpwd2 = new System.Windows.Forms.TextBox();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label_newpwd
            // 
            this.label_newpwd.Location = new System.Drawing.Point(30, 28);
            this.label_newpwd.Name = "label_newpwd";
            this.label_newpwd.Text = "新密码";
            // 
            // label_newpwd2
            // 
            this.label_newpwd2.Location = new System.Drawing.Point(30, 64);
            this.label_newpwd2.Name = "label_newpwd2";
            this.label_newpwd2.Text = "确认密码";
            // 
            // text_newpwd
            // 
            this.text_newpwd.Location = new System.Drawing.Point(110, 25);
            this.text_newpwd.Name = "text_newpwd";
            this.text_newpwd.PasswordChar = '*';
            this.text_newpwd.Size = new System.Drawing.Size(160, 21);
            this.text_newpwd.TabIndex = 0;
            // 
            // text_newpwd2
            // 
            this.text_newpwd2.Location = new System.Drawing.Point(110, 61);
            this.text_newpwd2.Name = "text_newpwd2";
            this.text_newpwd2.PasswordChar = '*';
            this.text_newpwd2.Size = new System.Drawing.Size(160, 21);
            this.text_newpwd2.TabIndex = 1;
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(110, 103);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(100, 28);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Text = "确定";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // PwdWnd
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 160);
            this.Controls.Add(this.label_newpwd);
            this.Controls.Add(this.label_newpwd2);
            this.Controls.Add(this.text_newpwd);
            this.Controls.Add(this.text_newpwd2);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PwdWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl label_newpwd;
        private DevExpress.XtraEditors.LabelControl label_newpwd2;
        private System.Windows.Forms.TextBox text_newpwd;
        private System.Windows.Forms.TextBox text_newpwd2;
        private DevExpress.XtraEditors.SimpleButton btn_ok;
    }
}
