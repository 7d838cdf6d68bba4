/*
 * Drives the login, main and password windows as a user would and checks what they show and send,
 * from startup to logout and closing. Each fact writes its own device file through Sample before
 * OnUi. Most log in to the one server the class starts; facts needing other server behaviour or
 * state start their own.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static IxveVia.Tests.Harness;

namespace IxveVia.Tests
{
    public class WindowTests
    {
        static readonly int Port = StartServer();

        /// <summary>
        /// Of these ports only 4.4, 4.3 and 5.1 are in the demo user's list, so the camera on 4.2
        /// gives no row.
        /// </summary>
        static void Sample(string tag)
        {
            Devices("Hub: port 4.4 (PC-01/Disk-" + tag + ")|usbhost:32032|",
                    "Hub: port 4.3 (PC-01/Key-" + tag + ")|32032|PC-07",
                    "Hub: port 5.1 (PC-02/Printer-" + tag + ")|RDP|",
                    "Hub: port 4.2 (PC-03/Camera-" + tag + ")|usbhost:32032|");
        }

        [Fact]
        public void StartOpensLoginAndClosingALaterLoginEndsTheProgram()
        {
            Sample("start");
            OnUi(() =>
            {
                // EntryPoint.Invoke blocks in the program's own loop, so a one-shot timer inside
                // it logs in, logs out and closes the login window, after which the entry point
                // must return or OnUi reports a hang.
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    Assert.Null(Login(Port, "demo", "123456", Open<LoginWnd>()));
                    Get<ToolStripMenuItem>(Open<MainWnd>(), "注销ToolStripMenuItem").PerformClick();
                    Open<LoginWnd>().Close();
                };
                timer.Start();
                typeof(LoginWnd).Assembly.EntryPoint.Invoke(null, null);
            });
        }

        [Fact]
        public void LoginOpensMainWindowOrTellsWhy()
        {
            Sample("login");
            OnUi(() =>
            {
                Assert.Equal("用户名或密码错误", Login(Port, "demo", "wrong"));
                Assert.Null(Open<MainWnd>());
                // Port 1 has no listener, which gives the connection error instead of the
                // credentials one.
                Assert.Equal("无法连接服务器", Login(1, "demo", "123456"));
                MainWnd main = LoginMain(Port);
                Assert.True(main.Visible);
                Assert.False(Open<LoginWnd>().Visible);
                Assert.Equal(new[] { "127.0.0.1", Port.ToString(), "demo", "123456" }, new[] { main.logIp, main.logPort, main.logUser, main.logPwd });
                // PortList holds the ports the server returns for demo.
                Assert.Equal(new[] { "1-4.3", "1-4.4", "1-5.1" }, main.PortList.Keys.Cast<string>().OrderBy(k => k));
            });
        }

        [Fact]
        public void MainWindowListsTheUsersDevices()
        {
            Sample("list");
            OnUi(() =>
            {
                MainWnd main = LoginMain(Port);
                Assert.Equal("服务器IP：127.0.0.1 用户名：demo", Get<Control>(main, "text_info").Text);
                var rows = Rows(main);
                // USB numbers follow getUsbNum: 1-4.4 gives 1, 1-4.3 gives 2, 1-5.1 gives 11; name
                // and description are the two parts inside the parentheses.
                Assert.Equal(new[] { "1", "2", "11" }, rows.Select(c => c.USBID));
                Assert.Equal(new[] { "Disk-list", "Key-list", "Printer-list" }, rows.Select(c => c.USBNAME));
                Assert.Equal(new[] { "PC-01", "PC-01", "PC-02" }, rows.Select(c => c.CONTENT));
                Assert.Equal(new[] { "空闲中", "占用中:PC-07", "空闲中" }, rows.Select(c => c.STATUS));
                Assert.Equal(new Size(32, 32), rows[0].IMAGE.Size);
                var grid = Get<DataGridView>(main, "gridControl1");
                Assert.Equal(new[] { "序号", "图标", "硬件名称", "描述", "状态", "操作" },
                    grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
                Assert.Equal(3, grid.Rows.Count);
                Assert.False(Get<Control>(main, "panel1").Bounds.IntersectsWith(Get<Control>(main, "panel2").Bounds));
            });
        }

        [Fact]
        public void PasswordMenuFollowsTheServerVersion()
        {
            Sample("menu");
            // A second server started with another timestamp; the menu shows against the default
            // server but not against this one, nor when no server can be reached.
            int oldServer = StartServer("1538016987");
            OnUi(() =>
            {
                Assert.True(Get<ToolStripMenuItem>(LoginMain(Port), "menu_chgpwd").Available);
                Assert.False(Get<ToolStripMenuItem>(LoginMain(oldServer), "menu_chgpwd").Available);
                // A main window shown without logging in, aimed at a port with no server.
                var unreached = new MainWnd { logIp = "127.0.0.1", logPort = "1" };
                unreached.Show();
                Pump();
                Assert.False(Get<ToolStripMenuItem>(unreached, "menu_chgpwd").Available);
            });
        }

        [Fact]
        public void RefreshRebuildsTheListFromDeviceState()
        {
            Sample("refresh");
            OnUi(() =>
            {
                MainWnd main = LoginMain(Port);
                // The device file is replaced after login, so only the refresh button can bring in
                // the new holder PC-09.
                Devices("Hub: port 4.4 (PC-01/Disk-refresh)|usbhost:32032|PC-09");
                Get<Button>(main, "simpleButton1").PerformClick();
                Assert.Equal("占用中:PC-09", Rows(main).Single().STATUS);
            });
        }

        [Fact]
        public void AutoRefreshStartsTheTimerAtTheSpinsInterval()
        {
            Sample("auto");
            OnUi(() =>
            {
                MainWnd main = LoginMain(Port);
                var timer = Get<System.Windows.Forms.Timer>(main, "timer1");
                // The spin is set before the box is checked; 20 in the spin gives an interval of
                // 20000, so the value is read as seconds.
                Get<NumericUpDown>(main, "spinEdit1").Value = 20;
                Get<CheckBox>(main, "checkEdit1").Checked = true;
                Assert.True(timer.Enabled);
                Assert.Equal(20000, timer.Interval);
                Get<CheckBox>(main, "checkEdit1").Checked = false;
                Assert.False(timer.Enabled);
            });
        }

        [Fact]
        public void ToggleConnectsAndReleasesAndLogsToTheServer()
        {
            Sample("toggle");
            OnUi(() =>
            {
                MainWnd main = LoginMain(Port);
                Toggle(main, "1");
                Assert.Equal("已连接", Row(main, "1").STATUS);
                Assert.True(Row(main, "1").ONOFF);
                Toggle(main, "2");
                Assert.Equal("排队中:PC-07", Row(main, "2").STATUS);
                Toggle(main, "1");
                Assert.Equal("空闲中", Row(main, "1").STATUS);
                Assert.False(Row(main, "1").ONOFF);
                // The server thread appends to Log, so it is read under its lock; the last three
                // entries, cut to start at bondtype, show connect 1, connect 2 and release 1 in
                // order.
                lock (Server.Program.Log)
                    Assert.Equal(new[] { "bondtype=2 bondname=1", "bondtype=2 bondname=2", "bondtype=0 bondname=1" },
                        Server.Program.Log.Skip(Server.Program.Log.Count - 3).Select(l => l.Substring(l.IndexOf("bondtype"))));
                // Releases row 2 so its state does not carry into later tests.
                Toggle(main, "2");
            });
        }

        [Fact]
        public void ChangePasswordAsksTwiceAndTellsTheResult()
        {
            Sample("pwd");
            // A separate server, because this fact changes demo's password, which the shared
            // server must keep as 123456 for the other facts.
            int server = StartServer();
            OnUi(() =>
            {
                MainWnd main = LoginMain(server);
                Func<string, string, string> change = (first, second) =>
                {
                    Get<ToolStripMenuItem>(main, "menu_chgpwd").PerformClick();
                    PwdWnd pwd = Open<PwdWnd>();
                    Get<TextBox>(pwd, "text_newpwd").Text = first;
                    Get<TextBox>(pwd, "text_newpwd2").Text = second;
                    return MessageOf(() => Get<Button>(pwd, "btn_ok").PerformClick());
                };
                Assert.Equal("两次输入的密码不一致", change("abc", "abd"));
                Assert.Contains("\"result\":0", Call(server, "/api/cli_login.php?usern=demo&userp=123456"));
                Assert.Equal("密码修改成功", change("abc", "abc"));
                Assert.Contains("\"result\":0", Call(server, "/api/cli_login.php?usern=demo&userp=abc"));
                Assert.Equal("密码修改失败", change("xyz", "xyz"));
            });
        }

        [Fact]
        public void LogoutShowsLoginAndResetsTheMainWindow()
        {
            Sample("logout");
            OnUi(() =>
            {
                MainWnd main = LoginMain(Port);
                // Non-default auto-refresh settings, so the checks after logout show that they are
                // reset.
                Get<CheckBox>(main, "checkEdit1").Checked = true;
                Get<NumericUpDown>(main, "spinEdit1").Value = 40;
                Get<ToolStripMenuItem>(main, "注销ToolStripMenuItem").PerformClick();
                Pump();
                Assert.False(main.Visible);
                Assert.True(Open<LoginWnd>().Visible);
                Assert.Empty(Rows(main));
                Assert.False(Get<System.Windows.Forms.Timer>(main, "timer1").Enabled);
                Assert.Equal(30, Get<NumericUpDown>(main, "spinEdit1").Value);
                Assert.False(Get<CheckBox>(main, "checkEdit1").Checked);
                Assert.Equal("Info", Get<Control>(main, "text_info").Text);
            });
        }

        [Fact]
        public void ClosingTheMainWindowEndsTheProgram()
        {
            Sample("close");
            OnUi(() =>
            {
                var login = new LoginWnd();
                // Shown fires inside Application.Run, so the login window is hidden and the main
                // window opened and closed from there; closing the main window must end Run for
                // OnUi to finish.
                login.Shown += (s, e) =>
                {
                    login.Hide();
                    LoginMain(Port).Close();
                };
                Application.Run(login);
            });
        }
    }
}
