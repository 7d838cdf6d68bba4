/*
 * Shows the USB devices a remote server shares in a grid, and lets the user connect or disconnect
 * each one with a toggle. relist asks the u2ec library (u2ec64 in a 64-bit process) for an
 * enumeration handle and keeps it in HandleClient. EnumRemoteDev then walks the devices by index:
 * it parses the text that BuildClientName composes, keeps devices whose port is a key in PortList,
 * reads their state through chkstats and adds a row through addItems. Flipping a row's switch
 * starts or stops that device by its index, sends a log request to the server over HTTP and calls
 * relist again. The refresh button, the optional timer and the first Shown event all go through
 * relist; logout resets the window and hides it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using System.IO;

using System.Net.NetworkInformation;

namespace IxveVia
{
    public partial class MainWnd : Form
    {
        /// <summary>
        /// Enumeration handle shared by every u2ec/u2ec64 call in this window. It stays IntPtr.Zero
        /// until the first relist, and each later relist releases it before replacing it.
        /// </summary>
        private IntPtr HandleClient;
        /// <summary>
        /// Only the keys are read, as strings compared with "1-" plus the parsed port (for example
        /// "1-4.4"); a device whose port has no key gets no row.
        /// </summary>
        public Hashtable PortList = new Hashtable();
        /// <summary>
        /// Connection details, which must be set before the window is shown. logIp and logPort form
        /// every HTTP URL, logIp is also the host passed to device enumeration, and logPwd is only
        /// forwarded to the password window.
        /// </summary>
        public String logIp = "";
        public String logUser = "";
        public String logPwd = "";
        public String logPort = "";
        public String currentIp = "";
        /// <summary>
        /// Data source of the grid. relist clears it and addItems appends to it, and because it is
        /// a BindingList, the grid refreshes on each change.
        /// </summary>
        BindingList<Customer> list = new BindingList<Customer>();
        public MainWnd()
        {
            InitializeComponent();
        }
        // 设备ID转拓扑孔序
        private String getUsbNum(String usbid)
        {
            String result = "0";
            switch (usbid)
            {
                // T3 5口 XHCI

                case "1-4.4":
                    result = "1";
                    break;
                case "1-4.3":
                    result = "2";
                    break;
                case "1-4.2":
                    result = "3";
                    break;
                case "1-4.1":
                    result = "4";
                    break;
                case "1-4.5":
                    result = "5";
                    break;
                case "1-4.6":
                    result = "6";
                    break;
                case "1-4.7":
                    result = "7";
                    break;
                case "1-5.4":
                    result = "8";
                    break;
                case "1-5.3":
                    result = "9";
                    break;
                case "1-5.2":
                    result = "10";
                    break;
                case "1-5.1":
                    result = "11";
                    break;
                case "1-5.5":
                    result = "12";
                    break;
                case "1-5.6":
                    result = "13";
                    break;
                case "1-5.7":
                    result = "14";
                    break;

                // T5 5口 EHCI
                case "5-4.4":
                    result = "1";
                    break;
                case "5-4.3":
                    result = "2";
                    break;
                case "5-4.2":
                    result = "3";
                    break;
                case "5-4.1":
                    result = "4";
                    break;
                case "5-4.5":
                    result = "5";
                    break;
                case "5-4.6":
                    result = "6";
                    break;
                case "5-4.7":
                    result = "7";
                    break;
                case "5-5.4":
                    result = "8";
                    break;
                case "5-5.3":
                    result = "9";
                    break;
                case "5-5.2":
                    result = "10";
                    break;
                case "5-5.1":
                    result = "11";
                    break;
                case "5-5.5":
                    result = "12";
                    break;
                case "5-5.6":
                    result = "13";
                    break;
                case "5-5.7":
                    result = "14";
                    break;
                // T6 主板4口 EHCI
                case "1-1.2.1.4":
                    result = "1";
                    break;
                case "1-1.2.1.4.1":
                    result = "1";
                    break;
                case "1-1.2.1.4.2":
                    result = "1";
                    break;
                case "1-1.2.1.4.3":
                    result = "1";
                    break;
                case "1-1.2.1.4.4":
                    result = "1";
                    break;
                case "1-1.2.1.3":
                    result = "2";
                    break;
                case "1-1.2.1.3.1":
                    result = "2";
                    break;
                case "1-1.2.1.3.2":
                    result = "2";
                    break;
                case "1-1.2.1.3.3":
                    result = "2";
                    break;
                case "1-1.2.1.3.4":
                    result = "2";
                    break;
                case "1-1.2.1.2":
                    result = "3";
                    break;
                case "1-1.2.1.2.1":
                    result = "3";
                    break;
                case "1-1.2.1.2.2":
                    result = "3";
                    break;
                case "1-1.2.1.2.3":
                    result = "3";
                    break;
                case "1-1.2.1.2.4":
                    result = "3";
                    break;
                case "1-1.2.1.1":
                    result = "4";
                    break;
                case "1-1.2.1.1.1":
                    result = "4";
                    break;
                case "1-1.2.1.1.2":
                    result = "4";
                    break;
                case "1-1.2.1.1.3":
                    result = "4";
                    break;
                case "1-1.2.1.1.4":
                    result = "4";
                    break;
                // T6 USB3.0 4口 EHCI
                case "1-1.2.1.5":
                    result = "5";
                    break;
                case "1-1.2.1.5.1":
                    result = "5";
                    break;
                case "1-1.2.1.5.2":
                    result = "5";
                    break;
                case "1-1.2.1.5.3":
                    result = "5";
                    break;
                case "1-1.2.1.5.4":
                    result = "5";
                    break;
                case "1-1.2.1.6":
                    result = "6";
                    break;
                case "1-1.2.1.6.1":
                    result = "6";
                    break;
                case "1-1.2.1.6.2":
                    result = "6";
                    break;
                case "1-1.2.1.6.3":
                    result = "6";
                    break;
                case "1-1.2.1.6.4":
                    result = "6";
                    break;
                case "1-1.2.1.7":
                    result = "7";
                    break;
                case "1-1.2.1.7.1":
                    result = "7";
                    break;
                case "1-1.2.1.7.2":
                    result = "7";
                    break;
                case "1-1.2.1.7.3":
                    result = "7";
                    break;
                case "1-1.2.1.7.4":
                    result = "7";
                    break;
                // T6 主板USB2.0 4口 EHCI
                case "1-1.2.3.4":
                    result = "8";
                    break;
                case "1-1.2.3.4.1":
                    result = "8";
                    break;
                case "1-1.2.3.4.2":
                    result = "8";
                    break;
                case "1-1.2.3.4.3":
                    result = "8";
                    break;
                case "1-1.2.3.4.4":
                    result = "8";
                    break;
                case "1-1.2.3.3":
                    result = "9";
                    break;
                case "1-1.2.3.3.1":
                    result = "9";
                    break;
                case "1-1.2.3.3.2":
                    result = "9";
                    break;
                case "1-1.2.3.3.3":
                    result = "9";
                    break;
                case "1-1.2.3.3.4":
                    result = "9";
                    break;
                case "1-1.2.3.2":
                    result = "10";
                    break;
                case "1-1.2.3.2.1":
                    result = "10";
                    break;
                case "1-1.2.3.2.2":
                    result = "10";
                    break;
                case "1-1.2.3.2.3":
                    result = "10";
                    break;
                case "1-1.2.3.2.4":
                    result = "10";
                    break;
                case "1-1.2.3.1":
                    result = "11";
                    break;
                case "1-1.2.3.1.1":
                    result = "11";
                    break;
                case "1-1.2.3.1.2":
                    result = "11";
                    break;
                case "1-1.2.3.1.3":
                    result = "11";
                    break;
                case "1-1.2.3.1.4":
                    result = "11";
                    break;
                // T6 USB3.0 4口 EHCI
                case "1-1.2.3.5":
                    result = "12";
                    break;
                case "1-1.2.3.5.1":
                    result = "12";
                    break;
                case "1-1.2.3.5.2":
                    result = "12";
                    break;
                case "1-1.2.3.5.3":
                    result = "12";
                    break;
                case "1-1.2.3.5.4":
                    result = "12";
                    break;
                case "1-1.2.3.6":
                    result = "13";
                    break;
                case "1-1.2.3.6.1":
                    result = "13";
                    break;
                case "1-1.2.3.6.2":
                    result = "13";
                    break;
                case "1-1.2.3.6.3":
                    result = "13";
                    break;
                case "1-1.2.3.6.4":
                    result = "13";
                    break;
                case "1-1.2.3.7":
                    result = "14";
                    break;
                case "1-1.2.3.7.1":
                    result = "14";
                    break;
                case "1-1.2.3.7.2":
                    result = "14";
                    break;
                case "1-1.2.3.7.3":
                    result = "14";
                    break;
                case "1-1.2.3.7.4":
                    result = "14";
                    break;
                // An unlisted path falls here and yields "1", so it cannot be told apart from port
                // 1. A null string switches to default as well rather than throwing.
                default:
                    result = "1";
                    break;
            }
            return result;
        }

        // 拓扑孔序转设备ID
        private String getUsbHW(String usbid)
        {
            // Reverse lookup that only covers the "5-" family: "3" gives "5-4.2", and
            // getUsbNum("5-4.2") returns "3" again. Any input other than "1" to "14" gives
            // "5-4.4", the same as "1".
            String result = "1";
            switch (usbid)
            {
                case "1":
                    result = "5-4.4";
                    break;
                case "2":
                    result = "5-4.3";
                    break;
                case "3":
                    result = "5-4.2";
                    break;
                case "4":
                    result = "5-4.1";
                    break;
                case "5":
                    result = "5-4.5";
                    break;
                case "6":
                    result = "5-4.6";
                    break;
                case "7":
                    result = "5-4.7";
                    break;
                case "8":
                    result = "5-5.4";
                    break;
                case "9":
                    result = "5-5.3";
                    break;
                case "10":
                    result = "5-5.2";
                    break;
                case "11":
                    result = "5-5.1";
                    break;
                case "12":
                    result = "5-5.5";
                    break;
                case "13":
                    result = "5-5.6";
                    break;
                case "14":
                    result = "5-5.7";
                    break;

                default:
                    result = "5-4.4";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Runs when the form is first displayed. It needs logIp, logPort and logUser to be filled
        /// in already, because it builds the version URL from them and then runs the first
        /// enumeration.
        /// </summary>
        private void MainWnd_Shown(object sender, EventArgs e)
        {
            // version.php must return JSON with an integer "timestamp". Servers reporting a value
            // at or below 1538016987, or none (not reached), get the password menu hidden.
            JObject json = JObject.Parse(GetWebPageResponse("http://" + logIp + ":" + logPort + "/version.php"));
            // menu_chgpwd sits inside menu_control's drop-down, not at the top level of
            // menuStrip1, and Mono's Find does not search nested drop-downs, so the search starts
            // there. items[0] assumes the item is found.
            var items = menu_control.DropDownItems.Find("menu_chgpwd", true);
            if (int.Parse((json["timestamp"] ?? 0).ToString()) <= 1538016987)
            {
                items[0].Visible = false;
            }
            else
            {
                items[0].Visible = true;
            }

            text_info.Text = "服务器IP：" + logIp + " 用户名：" + logUser;
            // This is the first device enumeration; after it, only the refresh button, the timer
            // tick and a toggle change call relist.
            relist();
        }

        /// <summary>
        /// Fetches a URL as text and returns the body. If a WebException occurs (timeout, refused
        /// connection, HTTP error status), it returns the fixed fallback text below instead. Other
        /// exceptions, such as a malformed URI, are not caught.
        /// </summary>
        internal static string GetWebPageResponse(String uriArg)
        {
            try
            {
                // This is a process-wide ServicePointManager setting, not a per-request one, and
                // it is reapplied on every call.
                ServicePointManager.DefaultConnectionLimit = 200;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uriArg);
                // A 2000 ms limit on GetResponse, so an unreachable server blocks the UI thread
                // for about two seconds per call.
                request.Timeout = 2000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    return sr.ReadToEnd();
            }
            catch (WebException)
            {
                // Newtonsoft's JObject.Parse accepts this unquoted-name object, so MainWnd_Shown
                // sees no "timestamp" and treats it as 0. The log-sending callers ignore the
                // return value entirely.
                return "{result:999}";
            }

        }

        /// <summary>
        /// Application.Exit ends the whole message loop, including any other open forms. Logout
        /// hides this window instead of closing it, so this handler does not fire on logout.
        /// </summary>
        private void MainWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void relist()
        {
            // Rows are cleared first, so if enumeration fails the grid ends up empty rather than
            // stale.
            list.Clear();
            // A 4-byte IntPtr means a 32-bit process, which must use u2ec; a 64-bit process uses
            // u2ec64. The same split recurs in every method that calls the library.
            if (IntPtr.Size == 4)
            {
                if (HandleClient != IntPtr.Zero)
                {
                    // Releases the previous enumeration before the out parameter below overwrites
                    // HandleClient.
                    u2ec.ClientRemoveEnumOfRemoteDev(HandleClient);
                }
                if (u2ec.ClientEnumAvailRemoteDevOnServer(logIp, out HandleClient))
                {
                    EnumRemoteDev(HandleClient);
                }
            }
            else
            {
                if (HandleClient != IntPtr.Zero)
                {
                    u2ec64.ClientRemoveEnumOfRemoteDev(HandleClient);
                }
                if (u2ec64.ClientEnumAvailRemoteDevOnServer(logIp, out HandleClient))
                {
                    EnumRemoteDev(HandleClient);
                }
            }
        }

        /// <summary>
        /// Builds one grid row per matching device. The Index of the loop is the library's device
        /// index, and it becomes the row's ID that the toggle handler passes back to the library.
        /// </summary>
        private void EnumRemoteDev(IntPtr Handle)
        {
            object obj_Name = null;
            // Indices 0, 1, 2 and so on are tried until the first one whose name lookup fails. The
            // parse below keeps the text before the first "(" and takes what follows ": port"
            // (case-insensitive), trimmed. The name must contain ": port" there, or indexing [1]
            // throws.
            for (int Index = 0; BuildClientName(Handle, Index, out obj_Name); ++Index)
            {
                // 取出远端设备ID
                string Name = Regex.Split(obj_Name.ToString().Split(new string[] { "(" }, StringSplitOptions.None)[0], @"\: port", RegexOptions.IgnoreCase)[1].Trim();
                // Example: for a composed name "Hub: Port 4.4 (PC/Disk) | srv", Name is "4.4",
                // which matches the key "1-4.4", and getUsbNum later turns that key into "1".
                foreach (DictionaryEntry de in PortList)
                {
                    if (de.Key.ToString() == "1-" + Name)
                    {
                        string[] SplitDevName = obj_Name.ToString().Split(
                        new char[] { '|' }
                        );
                        string beginStr = "(";
                        string endStr = ")";
                        // The host/name part is the text between the first "(" and the first ")"
                        // of the segment before the first '|'. In the example above that is
                        // "PC/Disk".
                        int pFrom = SplitDevName[0].IndexOf(beginStr) + beginStr.Length;
                        int pTo = SplitDevName[0].IndexOf(endStr);
                        String[] hostAndName = SplitDevName[0].Substring(pFrom, pTo - pFrom).Split(
                        new char[] { '/' });
                        String ServerName = "", Host = "", Status = "空闲中";
                        // With a '/', the left side becomes Host and the right side becomes
                        // ServerName ("PC" and "Disk"); without one, the whole text is ServerName
                        // and Host is empty.
                        if (hostAndName.Length > 1)
                        {
                            ServerName = hostAndName[1].Trim();
                            Host = hostAndName[0].Trim();
                        }
                        else
                        {
                            Host = "";
                            ServerName = hostAndName[0].Trim();
                        }

                        bool onoff = false;
                        Hashtable statinfo = chkstats(Index);
                        object stats = statinfo["stats"];
                        // chkstats leaves "stats" unset when it cannot read the network settings.
                        // The lookup then returns null, the row shows idle, and the switch stays
                        // off.
                        if (stats is int)
                            switch ((int)stats)
                            {
                                case 0: onoff = false; Status = "空闲中"; break;
                                case 1: onoff = true; Status = "连接中"; break;
                                case 2: onoff = true; Status = "已连接"; break;
                                case 3: onoff = false; Status = "占用中:" + statinfo["Host"]; break;
                                case 4: onoff = true; Status = "排队中:" + statinfo["Host"]; break;
                            }
                        else
                            Status = "空闲中";
                        // Arguments in order: the row ID is the library index, USBID is the port
                        // number from the table, the image is index 0, the name column gets
                        // ServerName and the description column gets Host.
                        addItems(Index, getUsbNum(de.Key.ToString()), 0, ServerName, Host, Status, onoff);
                    }
                }
            }           
        }

        // 检查远端设备状态
        private Hashtable chkstats(Int32 sindex)
        {
            // Condenses the library's state for one device index into a table. "stats" is 0–4 and
            // "Host" is the shared-device host; both keys are absent if the network-settings call
            // fails.
            Int32 stats = 0;
            Hashtable statinfo = new Hashtable();
            object host = null;
            object netSettings = null;
            Int32 hostrecvind = 0;
            object gettime = null;
            if (IntPtr.Size == 4)
            {
                if (u2ec.ClientGetRemoteDevNetSettings(HandleClient, sindex, out netSettings))
                {
                    u2ec.ClientGetStateRemoteDev(HandleClient, sindex, out stats, out gettime);
                    u2ec.ClientGetStateSharedDevice(HandleClient, sindex, out hostrecvind, out host);
                    // Mapping: a library state of 2 stays 2. State 1 becomes 4 when a host name is
                    // present, otherwise 1. Any other state becomes 3 when a host is present,
                    // otherwise 0. EnumRemoteDev shows 1, 2 and 4 with the switch on.
                    if (2 == stats)
                    {
                        statinfo["stats"] = 2;
                    }
                    else if (1 == stats)
                    {
                        statinfo["stats"] = 1;
                        if (host.ToString().Trim() != "")
                            statinfo["stats"] = 4;
                    }
                    else
                    {
                        statinfo["stats"] = 0;
                        if (host.ToString().Trim() != "")
                            statinfo["stats"] = 3;
                    }
                    // Stored for every readable device; EnumRemoteDev only appends it to the
                    // status text for stats 3 and 4.
                    statinfo["Host"] = host;
                }
            }
            else
            {
                if (u2ec64.ClientGetRemoteDevNetSettings(HandleClient, sindex, out netSettings))
                {
                    u2ec64.ClientGetStateRemoteDev(HandleClient, sindex, out stats, out gettime);
                    u2ec64.ClientGetStateSharedDevice(HandleClient, sindex, out hostrecvind, out host);

                    if (2 == stats)
                    {
                        statinfo["stats"] = 2;
                    }
                    else if (1 == stats)
                    {
                        statinfo["stats"] = 1;
                        if (host.ToString().Trim() != "")
                            statinfo["stats"] = 4;
                    }
                    else
                    {
                        statinfo["stats"] = 0;
                        if (host.ToString().Trim() != "")
                            statinfo["stats"] = 3;
                    }
                    statinfo["Host"] = host;
                }
            }
            return statinfo;
        }
        /// <summary>
        /// Appends one row and reapplies the column layout on every call.
        /// </summary>
        private void addItems(int id, string usbid, int imgindex, string usbname, string content, string status, bool onoff)
        {
            // The data source is bound before the columns are looked up by field name below, so
            // that the grid has generated columns from the Customer properties.
            gridControl1.DataSource = list;
            Customer customer = new Customer();
            gridView1.RowHeight = 60;
            /* ID */
            customer.ID = id;
            gridView1.Columns["ID"].OptionsColumn.AllowEdit = false;
            gridView1.Columns["ID"].Visible = false;
            /* USB序号 */
            customer.USBID = usbid;
            gridView1.Columns["USBID"].OptionsColumn.AllowEdit = false;
            gridView1.Columns["USBID"].Caption = "序号";
            gridView1.Columns["USBID"].Width = 40;
            gridView1.Columns["USBID"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            /* 图片 */
            customer.IMAGE = imageCollection1.Images[imgindex];
            gridView1.Columns["IMAGE"].OptionsColumn.AllowEdit = false;
            gridView1.Columns["IMAGE"].Caption = "图标";
            gridView1.Columns["IMAGE"].Width = 40;
            /* USB名称 */
            customer.USBNAME = usbname;
            gridView1.Columns["USBNAME"].OptionsColumn.AllowEdit = false;
            gridView1.Columns["USBNAME"].Caption = "硬件名称";
            /* USB描述 */
            customer.CONTENT = content;
            gridView1.Columns["CONTENT"].OptionsColumn.AllowEdit = false;
            gridView1.Columns["CONTENT"].Caption = "描述";
            /* 状态 */
            customer.STATUS = status;
            gridView1.Columns["STATUS"].OptionsColumn.AllowEdit = false;
            gridView1.Columns["STATUS"].Caption = "状态";
            gridView1.Columns["STATUS"].Width = 160;
            gridView1.Columns["STATUS"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            /* 开关 */
            customer.ONOFF = onoff;
            // A new toggle editor is created and assigned to ONOFF on every row added. The ONOFF
            // column, unlike the others, is not set read-only, which is why the user can flip it.
            DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch toggleSwitch = new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();
            gridView1.Columns["ONOFF"].ColumnEdit = toggleSwitch;
            gridView1.Columns["ONOFF"].Caption = "操作";
            gridView1.Columns["ONOFF"].Width = 100;

            gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // The row becomes visible in the grid once it is added to the BindingList.
            list.Add(customer);
        }

        bool BuildClientName(IntPtr Context, int Index, out object Name)
        {
            // Composes the text that EnumRemoteDev parses: remote name, " | ", an optional
            // "callback:" prefix, the net-settings description, and " | 已连接" when connected. It
            // returns false only when the name lookup fails, which is what ends EnumRemoteDev's
            // loop.
            object remoteName;
            if (IntPtr.Size == 4)
            {
                if (!u2ec.ClientGetRemoteDevName(HandleClient, Index, out remoteName))
                {
                    Name = null;
                    return false;
                }
            }
            else
            {
                if (!u2ec64.ClientGetRemoteDevName(HandleClient, Index, out remoteName))
                {
                    Name = null;
                    return false;
                }

            }

            string clientName = remoteName.ToString();
            // An empty remote name is replaced by "未知". That text has no ": port", so
            // EnumRemoteDev's parse of it would fail.
            if (clientName.Length == 0)
                clientName = "未知";
            String description;
            Object TransStr = null;
            if (IntPtr.Size == 4)
            {
                u2ec.ClientGetRemoteDevNetSettings(HandleClient, Index, out TransStr);
            }
            else
            {
                u2ec64.ClientGetRemoteDevNetSettings(HandleClient, Index, out TransStr);
            }
            object status = null;
            Int32 state = 0;
            description = TransStr.ToString();
            clientName += " | ";
            // A description containing "RDP" or a ':' is used as is. Any other description,
            // including an empty one, gets "callback:" in front, so "" becomes "callback:".
            if (!(description.Contains("RDP") || description.Contains(':')))
                clientName += "callback:";
            clientName += description;
            if (IntPtr.Size == 4)
            {
                // The connected suffix is only added when the state call succeeds, reports 2, and
                // the description is not empty.
                if (u2ec.ClientGetStateRemoteDev(HandleClient, Index, out state, out status))
                    if (state == 2 && description.Length > 0)
                        clientName += " | 已连接";
            }
            else
            {
                if (u2ec64.ClientGetStateRemoteDev(HandleClient, Index, out state, out status))
                    if (state == 2 && description.Length > 0)
                        clientName += " | 已连接";
            }

            Name = clientName;
            return true;
        }

        /// <summary>
        /// Manual refresh, the same path the timer takes.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            relist();
        }

        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Raised while the cell changes, before the value is committed. For the switch, e.Value
        /// prints as "True" or "False". Other columns are read-only, so in practice only ONOFF
        /// reaches this handler.
        /// </summary>
        private void gridView1_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            string columnName = e.Column.FieldName;
            string value = e.Value.ToString();
            if (columnName == "ONOFF")
            {
                // The focused row is the one whose switch was clicked. ID is the library's
                // enumeration index for that device, and USBID is the 1–14 port number sent in the
                // log.
                string USBID = gridView1.GetFocusedRowCellValue("USBID").ToString();
                int ID = int.Parse(gridView1.GetFocusedRowCellValue("ID").ToString());
                if (IntPtr.Size == 4)
                {
                    if (value == "True")
                    {
                        object Name = null;
                        // The device is added and then, only if its name can still be read,
                        // started.
                        u2ec.ClientAddRemoteDev(HandleClient, ID);
                        if (BuildClientName(HandleClient, ID, out Name))
                            u2ec.ClientStartRemoteDev(HandleClient, ID, true, "");

                        // Reports the connect (bondtype=2) to the server; failures are swallowed
                        // by GetWebPageResponse.
                        GetWebPageResponse("http://" + logIp + ":" + logPort + "/api/cli_sendlog.php?usern=" + logUser.Trim() + "&bondtype=2&bondname=" + USBID);
                    }
                    else
                    {
                        // The device is stopped before it is removed, and the log below reports
                        // the disconnect with bondtype=0.
                        u2ec.ClientStopRemoteDev(HandleClient, ID);
                        u2ec.ClientRemoveRemoteDev(HandleClient, ID);
                        object Name = null;
                        BuildClientName(HandleClient, ID, out Name);

                        GetWebPageResponse("http://" + logIp + ":" + logPort + "/api/cli_sendlog.php?usern=" + logUser.Trim() + "&bondtype=0&bondname=" + USBID);
                    }
                }
                else
                {
                    if (value == "True")
                    {
                        object Name = null;
                        u2ec64.ClientAddRemoteDev(HandleClient, ID);
                        if (BuildClientName(HandleClient, ID, out Name))
                            u2ec64.ClientStartRemoteDev(HandleClient, ID, true, "");

                        GetWebPageResponse("http://" + logIp + ":" + logPort + "/api/cli_sendlog.php?usern=" + logUser.Trim() + "&bondtype=2&bondname=" + USBID);
                    }
                    else
                    {
                        u2ec64.ClientStopRemoteDev(HandleClient, ID);
                        u2ec64.ClientRemoveRemoteDev(HandleClient, ID);
                        object Name = null;
                        BuildClientName(HandleClient, ID, out Name);

                        GetWebPageResponse("http://" + logIp + ":" + logPort + "/api/cli_sendlog.php?usern=" + logUser.Trim() + "&bondtype=0&bondname=" + USBID);
                    }
                }

                // The whole list is rebuilt from the library, so each switch ends up showing the
                // state the library reports, not just the user's click.
                relist();
            }
        }
        private void spinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Seconds to milliseconds: the editor's range of 10–60 in steps of 2 gives 10000–60000
            // ms, and the default of 30 gives 30000, which matches the timer's initial Interval.
            timer1.Interval = int.Parse(spinEdit1.Value.ToString()) * 1000;
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox is the only thing that starts or stops automatic refresh; each tick
            // simply calls relist.
            if (checkEdit1.Checked)
            {
                timer1.Enabled = true;
                timer1.Start();
            }
            else
            {
                timer1.Enabled = false;
                timer1.Stop();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            relist();
        }


        private void 修改密码ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Opens a non-modal password window with the current login details copied into its
            // fields.
            PwdWnd pwdWnd = new PwdWnd();
            pwdWnd.logIp = this.logIp;
            pwdWnd.logUser = this.logUser;
            pwdWnd.logPwd = this.logPwd;
            pwdWnd.logPort = this.logPort;

            pwdWnd.Show();
        }

        private void 注销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Logout: shows a new login window and returns this one to its initial state without
            // closing it.
            LoginWnd loginWnd = new LoginWnd();
            loginWnd.Show();
            timer1.Stop();
            list.Clear();
            // If the value changes, EditValueChanged fires and the timer interval goes back to
            // 30000 ms.
            spinEdit1.Value = 30;
            // If the box was checked, CheckedChanged fires and stops the timer again; the timer
            // was already stopped above.
            checkEdit1.Checked = false;
            text_info.Text = "Info";
            // Hiding instead of closing keeps FormClosed, and so Application.Exit, from firing.
            this.Hide();
        }
    }

    

}
