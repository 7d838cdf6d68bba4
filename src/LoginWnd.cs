/*
 * Logs in by sending the typed user and password to the server's cli_login.php in the query string
 * and reading the JSON reply. On result 0 it builds a MainWnd, hands it the server address, the
 * credentials and the returned port list, shows it and hides itself; any other result only shows a
 * message.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace IxveVia
{
    public partial class LoginWnd : Form
    {
        public LoginWnd()
        {
            InitializeComponent();
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            string ip = text_ip.Text.Trim();
            string port = text_port.Text.Trim();
            // The server answers result 0 with the ports this user may use; 999 means it was not reached.
            JObject json = JObject.Parse(MainWnd.GetWebPageResponse("http://" + ip + ":" + port + "/api/cli_login.php?usern="
                + Uri.EscapeDataString(text_user.Text.Trim()) + "&userp=" + Uri.EscapeDataString(text_pwd.Text)));
            int result = int.Parse(json["result"].ToString());
            if (result == 0)
            {
                MainWnd mainWnd = new MainWnd();
                mainWnd.logIp = ip;
                mainWnd.logPort = port;
                mainWnd.logUser = text_user.Text.Trim();
                mainWnd.logPwd = text_pwd.Text;
                foreach (JToken p in json["ports"])
                {
                    // Each port string is both key and value, so a port listed twice is kept once.
                    mainWnd.PortList[p.ToString()] = p.ToString();
                }
                mainWnd.Show();
                // Hidden, not closed, because closing this form ends the program through
                // LoginWnd_FormClosed.
                this.Hide();
            }
            else if (result == 999)
            {
                MessageBox.Show("无法连接服务器", "登录");
            }
            else
            {
                MessageBox.Show("用户名或密码错误", "登录");
            }
        }

        private void LoginWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The main window only hides, so closing the login window ends the program.
            Application.Exit();
        }
    }
}
