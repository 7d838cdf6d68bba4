// Stand-in for u2ec / u2ec64, the USB-over-network client library (a device driver that these
// machines lack). The devices a server shares come from a text file, one device a line:
//   remote name|net settings|host that holds the device now (empty when free)
// Its path is the IXVEVIA_DEVICES environment variable, else devices.txt beside the program.
// What this process added and started is kept for the life of the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class u2ec
{
    private static readonly Dictionary<IntPtr, string[][]> enumerations = new Dictionary<IntPtr, string[][]>();
    // By remote name: 1 added, 2 added and started.
    private static readonly Dictionary<string, int> attached = new Dictionary<string, int>();
    private static int lastHandle;

    private static string DeviceFile =>
        Environment.GetEnvironmentVariable("IXVEVIA_DEVICES") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt");

    public static bool ClientEnumAvailRemoteDevOnServer(string server, out IntPtr handle)
    {
        handle = IntPtr.Zero;
        string[][] devices;
        try
        {
            devices = File.ReadAllLines(DeviceFile).Where(l => l.Trim() != "")
                .Select(l => (l + "||").Split('|').Take(3).Select(f => f.Trim()).ToArray()).ToArray();
        }
        catch (IOException)
        {
            return false;
        }
        lock (enumerations)
        {
            handle = (IntPtr)(++lastHandle);
            enumerations[handle] = devices;
        }
        return true;
    }

    public static bool ClientRemoveEnumOfRemoteDev(IntPtr handle)
    {
        lock (enumerations)
            return enumerations.Remove(handle);
    }

    private static string[] Device(IntPtr handle, int index)
    {
        string[][] devices;
        lock (enumerations)
            enumerations.TryGetValue(handle, out devices);
        return devices != null && index >= 0 && index < devices.Length ? devices[index] : null;
    }

    private static int Attached(string[] device)
    {
        int level;
        lock (attached)
            attached.TryGetValue(device[0], out level);
        return level;
    }

    private static bool Attach(IntPtr handle, int index, int from, int to)
    {
        string[] device = Device(handle, index);
        if (device == null || Attached(device) != from)
            return false;
        lock (attached)
            attached[device[0]] = to;
        return true;
    }

    public static bool ClientGetRemoteDevName(IntPtr handle, int index, out object name)
    {
        string[] device = Device(handle, index);
        name = device?[0];
        return device != null;
    }

    public static bool ClientGetRemoteDevNetSettings(IntPtr handle, int index, out object settings)
    {
        string[] device = Device(handle, index);
        settings = device?[1];
        return device != null;
    }

    public static bool ClientGetStateRemoteDev(IntPtr handle, int index, out int state, out object other)
    {
        string[] device = Device(handle, index);
        other = null;
        state = device == null || Attached(device) != 2 ? 0 : device[2] == "" ? 2 : 1;
        return device != null;
    }

    public static bool ClientGetStateSharedDevice(IntPtr handle, int index, out int other, out object host)
    {
        string[] device = Device(handle, index);
        other = 0;
        host = device?[2];
        return device != null;
    }

    public static bool ClientAddRemoteDev(IntPtr handle, int index)
    {
        return Attach(handle, index, 0, 1);
    }

    public static bool ClientStartRemoteDev(IntPtr handle, int index, bool autoConnect, string password)
    {
        return Attach(handle, index, 1, 2);
    }

    public static bool ClientStopRemoteDev(IntPtr handle, int index)
    {
        return Attach(handle, index, 2, 1);
    }

    public static bool ClientRemoveRemoteDev(IntPtr handle, int index)
    {
        return Attach(handle, index, 1, 0);
    }
}

/// <summary>The 64-bit binding: the same calls.</summary>
public class u2ec64 : u2ec
{
}
