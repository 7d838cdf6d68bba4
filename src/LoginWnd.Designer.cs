namespace IxveVia
{
    partial class LoginWnd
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
            this.label_ip = new DevExpress.XtraEditors.LabelControl();
            this.label_port = new DevExpress.XtraEditors.LabelControl();
            this.label_user = new DevExpress.XtraEditors.LabelControl();
            this.label_pwd = new DevExpress.XtraEditors.LabelControl();
            this.text_ip = new System.Windows.Forms.TextBox();
            this.text_port = new System.Windows.Forms.TextBox();
            this.text_user = new System.Windows.Forms.TextBox();
            this.text_pwd = new System.Windows.Forms.TextBox();
            this.btn_login = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label_ip
            // 
            this.label_ip.Location = new System.Drawing.Point(30, 28);
            this.label_ip.Name = "label_ip";
            this.label_ip.Text = "服务器IP";
            // 
            // label_port
            // 
            this.label_port.Location = new System.Drawing.Point(30, 64);
            this.label_port.Name = "label_port";
            this.label_port.Text = "端口";
            // 
            // label_user
            // 
            this.label_user.Location = new System.Drawing.Point(30, 100);
            this.label_user.Name = "label_user";
            this.label_user.Text = "用户名";
            // 
            // label_pwd
            // 
            this.label_pwd.Location = new System.Drawing.Point(30, 136);
            this.label_pwd.Name = "label_pwd";
            this.label_pwd.Text = "密码";
            // 
            // text_ip
            // 
            this.text_ip.Location = new System.Drawing.Point(110, 25);
            this.text_ip.Name = "text_ip";
            this.text_ip.Size = new System.Drawing.Size(160, 21);
            this.text_ip.TabIndex = 0;
            this.text_ip.Text = "127.0.0.1";
            // 
            // text_port
            // 
            this.text_port.Location = new System.Drawing.Point(110, 61);
            this.text_port.Name = "text_port";
            this.text_port.Size = new System.Drawing.Size(160, 21);
            this.text_port.TabIndex = 1;
            this.text_port.Text = "8080";
            // 
            // text_user
            // 
            this.text_user.Location = new System.Drawing.Point(110, 97);
            this.text_user.Name = "text_user";
            this.text_user.Size = new System.Drawing.Size(160, 21);
            this.text_user.TabIndex = 2;
            // 
            // text_pwd
            // 
            this.text_pwd.Location = new System.Drawing.Point(110, 133);
            this.text_pwd.Name = "text_pwd";
            this.text_pwd.PasswordChar = '*';
            this.text_pwd.Size = new System.Drawing.Size(160, 21);
            this.text_pwd.TabIndex = 3;
            // 
            // btn_login
            // 
            this.btn_login.Location = new System.Drawing.Point(110, 175);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(100, 28);
            this.btn_login.TabIndex = 4;
            this.btn_login.Text = "登录";
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // LoginWnd
            // 
            this.AcceptButton = this.btn_login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 230);
            this.Controls.Add(this.label_ip);
            this.Controls.Add(this.label_port);
            this.Controls.Add(this.label_user);
            this.Controls.Add(this.label_pwd);
            this.Controls.Add(this.text_ip);
            this.Controls.Add(this.text_port);
            this.Controls.Add(this.text_user);
            this.Controls.Add(this.text_pwd);
            this.Controls.Add(this.btn_login);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "LoginWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxveVia Client 登录";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoginWnd_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl label_ip;
        private DevExpress.XtraEditors.LabelControl label_port;
        private DevExpress.XtraEditors.LabelControl label_user;
        private DevExpress.XtraEditors.LabelControl label_pwd;
        private System.Windows.Forms.TextBox text_ip;
        private System.Windows.Forms.TextBox text_port;
        private System.Windows.Forms.TextBox text_user;
        private System.Windows.Forms.TextBox text_pwd;
        private DevExpress.XtraEditors.SimpleButton btn_login;
    }
}
