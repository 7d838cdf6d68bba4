/*
 * Lets the tests drive the program's WinForms windows from outside. StartServer launches the
 * server program on a free loopback port, and Devices points the program at a device file. OnUi
 * runs a test body on its own STA thread. Inside that body, Login and MessageOf click through
 * windows while a timer answers message boxes. Pump keeps messages flowing without
 * Application.Run, and Get, Invoke and Toggle reach private members by reflection.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxveVia.Tests
{
    /// <summary>Runs the program's own windows on one UI thread against a server stand-in on loopback.</summary>
    static class Harness
    {
        /// <summary>
        /// Lets Get and Invoke find private instance fields and methods of the forms as well as
        /// public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static int StartServer(string timestamp = "1600000000")
        {
            // Binding to port 0 makes the OS pick a free port; the listener is stopped at once so
            // the server can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new Thread(() => Server.Program.Main(new[] { port.ToString(), timestamp })) { IsBackground = true }.Start();
            // Polls up to 100 times, 50 ms apart, so about five seconds at most; the port is
            // returned even if the server never answered.
            for (int i = 0; i < 100 && Call(port, "/version.php") == null; i++)
                Thread.Sleep(50);
            return port;
        }

        public static string Call(int port, string path)
        {
            // Any WebException, such as a refused connection or an error status, comes back as
            // null, which StartServer reads as not up yet.
            try { return new WebClient().DownloadString("http://127.0.0.1:" + port + path); }
            catch (WebException) { return null; }
        }

        /// <summary>The device file that the u2ec stand-in reads; names must differ between tests.</summary>
        public static void Devices(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "ixvevia-devices-" + Guid.NewGuid() + ".txt");
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable("IXVEVIA_DEVICES", path);
        }

        public static void OnUi(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                // An exception is stored rather than left to end the thread, and is rethrown on
                // the test thread below so xunit reports it.
                try { body(); }
                catch (Exception e) { error = e; }
                finally
                {
                    // ToList copies the collection first, since disposing a form removes it from
                    // OpenForms; this leaves no window open for the next test.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "the UI thread hung");
            if (error != null)
                throw new Exception(error.Message, error);
        }

        public static void Pump(int ms = 300)
        {
            // Processes queued messages for ms milliseconds, 10 ms apart, so timers and window
            // events run on a thread with no Application.Run loop.
            for (var until = DateTime.Now.AddMilliseconds(ms); DateTime.Now < until; Thread.Sleep(10))
                Application.DoEvents();
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static object Invoke(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>Runs action, answering the message box it shows; returns that box's text or null.</summary>
        public static string MessageOf(Action action)
        {
            string text = null;
            // Started before action so its ticks still run if action blocks inside a modal box's
            // message loop; each tick keeps the found box's text and closes it.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                text = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
                box.Close();
            };
            timer.Start();
            action();
            Pump();
            timer.Dispose();
            return text;
        }

        public static string Login(int port, string user, string password, LoginWnd login = null)
        {
            login = login ?? new LoginWnd();
            login.Show();
            Get<TextBox>(login, "text_port").Text = port.ToString();
            Get<TextBox>(login, "text_user").Text = user;
            Get<TextBox>(login, "text_pwd").Text = password;
            // Null means the click showed no box, that is the login went through; the pump after
            // it lets the next window appear.
            string message = MessageOf(() => Get<Button>(login, "btn_login").PerformClick());
            Pump();
            return message;
        }

        public static MainWnd LoginMain(int port)
        {
            Assert.Null(Login(port, "demo", "123456"));
            return Open<MainWnd>();
        }

        public static BindingList<Customer> Rows(MainWnd main)
        {
            return Get<BindingList<Customer>>(main, "list");
        }

        public static Customer Row(MainWnd main, string usbid)
        {
            return Rows(main).Single(c => c.USBID == usbid);
        }

        /// <summary>Clicks the 操作 switch of a row as a user does.</summary>
        public static void Toggle(MainWnd main, string usbid)
        {
            var grid = Get<DataGridView>(main, "gridControl1");
            // The row index is the Customer's place in the bound list, so this relies on the grid
            // showing rows in list order.
            int row = Rows(main).IndexOf(Row(main, usbid));
            int column = grid.Columns["ONOFF"].Index;
            grid.CurrentCell = grid[column, row];
            // Invoking the protected OnCellContentClick raises CellContentClick as a real click on
            // the cell would.
            typeof(DataGridView).GetMethod("OnCellContentClick", Any).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
            Pump();
        }
    }
}
