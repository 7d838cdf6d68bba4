/*
 * Checks MainWnd's rules for turning device data into rows: the USB number of a port id, the
 * status and switch for each device state, and the client name for each host field.
 */
using System;
using System.Linq;
using Xunit;
using static IxveVia.Tests.Harness;

namespace IxveVia.Tests
{
    public class RuleTests
    {
        static readonly int Port = StartServer();

        [Fact]
        public void UsbNumberFollowsEachHubFamily()
        {
            var main = new MainWnd();
            // getUsbNum is private; per these cases 1-5.1 and 5-5.1 both give 11, so the number
            // before the dash does not change the result.
            Func<string, object> num = id => Invoke(main, "getUsbNum", id);
            Assert.Equal(new object[] { "2", "11", "11", "3", "14", "1" },
                new[] { "1-4.3", "1-5.1", "5-5.1", "1-1.2.1.2", "1-1.2.3.7.4", "9-9.9" }.Select(num));
        }

        [Fact]
        public void StatusAndSwitchFollowTheDeviceState()
        {
            Devices("Hub: port 4.4 (PC-01/Disk-state)|usbhost:32032|",
                    "Hub: port 4.3 (PC-01/Key-state)|usbhost:32032|PC-07",
                    "Hub: port 5.1 (PC-02/Printer-state)|usbhost:32032|PC-08",
                    "Hub: port 5.2 (PC-02/Scanner-state)|usbhost:32032|");
            OnUi(() =>
            {
                IntPtr handle;
                // Devices 1 and 3 are added and started before login so the window sees them as
                // started; they are stopped and removed at the end so later tests start clean.
                u2ec64.ClientEnumAvailRemoteDevOnServer("", out handle);
                foreach (int index in new[] { 1, 3 })
                {
                    u2ec64.ClientAddRemoteDev(handle, index);
                    u2ec64.ClientStartRemoteDev(handle, index, true, "");
                }
                MainWnd main = LoginMain(Port);
                // Port 5.2 is not in the user's port list, so it is added here and relist rerun to
                // get a fourth row.
                main.PortList["1-5.2"] = "1-5.2";
                Invoke(main, "relist");
                // In ID order: unstarted and free, started with a holder, unstarted with a holder,
                // started and free; only the started ones have the switch on.
                Assert.Equal(new[] { "空闲中 False", "排队中:PC-07 True", "占用中:PC-08 False", "已连接 True" },
                    Rows(main).OrderBy(c => c.ID).Select(c => c.STATUS + " " + c.ONOFF));
                foreach (int index in new[] { 1, 3 })
                {
                    u2ec64.ClientStopRemoteDev(handle, index);
                    u2ec64.ClientRemoveRemoteDev(handle, index);
                }
            });
        }

        [Fact]
        public void ClientNameMarksCallbackAndConnected()
        {
            Devices("Hub: port 4.4 (PC-01/Disk-name)|usbhost:32032|",
                    "Hub: port 4.3 (PC-01/Key-name)|32032|",
                    "Hub: port 5.1 (PC-02/Printer-name)|RDP|");
            OnUi(() =>
            {
                MainWnd main = LoginMain(Port);
                Func<int, object> name = index =>
                {
                    // The third slot receives the out parameter, which reflection writes back into
                    // args.
                    var args = new object[] { IntPtr.Zero, index, null };
                    return (bool)Invoke(main, "BuildClientName", args) ? args[2] : null;
                };
                Assert.Equal("Hub: port 4.4 (PC-01/Disk-name) | usbhost:32032", name(0));
                Assert.Equal("Hub: port 4.3 (PC-01/Key-name) | callback:32032", name(1));
                Assert.Equal("Hub: port 5.1 (PC-02/Printer-name) | RDP", name(2));
                // Index 3 is past the three devices, so BuildClientName returns false.
                Assert.Null(name(3));
                // Connecting row 1 adds a suffix to device 0's name; the second toggle releases it
                // again.
                Toggle(main, "1");
                Assert.Equal("Hub: port 4.4 (PC-01/Disk-name) | usbhost:32032 | 已连接", name(0));
                Toggle(main, "1");
            });
        }
    }
}
