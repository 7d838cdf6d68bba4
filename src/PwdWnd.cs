/*
 * Changes the logged-in user's password on the server. The caller must set the four log fields
 * before the button is used, since they build the cli_chgpwd.php request that carries the old
 * password. The two new entries must match exactly; result 0 closes the form, any other result
 * keeps it open.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace IxveVia
{
    public partial class PwdWnd : Form
    {
        public String logIp = "";
        public String logUser = "";
        public String logPwd = "";
        public String logPort = "";

        public PwdWnd()
        {
            InitializeComponent();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (text_newpwd.Text != text_newpwd2.Text)
            {
                MessageBox.Show("两次输入的密码不一致", "修改密码");
                return;
            }
            JObject json = JObject.Parse(MainWnd.GetWebPageResponse("http://" + logIp + ":" + logPort + "/api/cli_chgpwd.php?usern="
                + Uri.EscapeDataString(logUser.Trim()) + "&userp=" + Uri.EscapeDataString(logPwd) + "&newp=" + Uri.EscapeDataString(text_newpwd.Text)));
            if (int.Parse(json["result"].ToString()) == 0)
            {
                MessageBox.Show("密码修改成功", "修改密码");
                this.Close();
            }
            else
            {
                MessageBox.Show("密码修改失败", "修改密码");
            }
        }
    }
}
