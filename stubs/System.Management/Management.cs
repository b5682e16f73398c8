// Stands in for the Windows Management (WMI) class query that SerialPortFinder makes, which
// Mono's System.Management does not implement. Only "Win32_PnPEntity" is answered: one entry per
// port SerialPort.GetPortNames() finds, named from what the system tells of it (the USB product
// name in /sys, else the tty driver, else the device the name links to) plus "(port)", the way
// Windows writes "(COM3)".
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var instances = new ManagementObjectCollection();
            if (_path != "Win32_PnPEntity") return instances;
            foreach (var port in SerialPort.GetPortNames())
            {
                instances.Add(new ManagementBaseObject(Describe(port) + " (" + port + ")"));
            }
            return instances;
        }

        private static string Describe(string port)
        {
            var dev = RealPath(port) ?? port;
            var sys = RealPath("/sys/class/tty/" + Path.GetFileName(dev) + "/device");
            for (var d = sys; d != null && d.StartsWith("/sys/"); d = Path.GetDirectoryName(d))
            {
                if (File.Exists(d + "/product")) return File.ReadAllText(d + "/product").Trim();
            }
            var driver = sys == null ? null : RealPath(sys + "/driver");
            return driver != null ? Path.GetFileName(driver) : dev;
        }

        [DllImport("libc", EntryPoint = "realpath")]
        private static extern IntPtr realpath(string path, IntPtr resolved);

        [DllImport("libc")]
        private static extern void free(IntPtr p);

        private static string RealPath(string path)
        {
            var p = realpath(path, IntPtr.Zero);
            if (p == IntPtr.Zero) return null;
            var s = Marshal.PtrToStringAnsi(p);
            free(p);
            return s;
        }
    }

    public class ManagementObjectCollection : List<ManagementBaseObject>
    {
    }

    public class ManagementBaseObject
    {
        private readonly string _name;

        internal ManagementBaseObject(string name)
        {
            _name = name;
        }

        public object GetPropertyValue(string propertyName)
        {
            return propertyName == "Name" ? _name : null;
        }
    }
}
