/*
 * Lists the system's serial ports as ComPort objects, each labelled with the first Plug and Play
 * device name from WMI's Win32_PnPEntity that mentions the port in parentheses, or "No Device
 * Name" when none does.
 */
namespace ZALNODOR.src.infrastructure.device
{
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Management;

    internal class SerialPortFinder
    {
        public static IEnumerable<ComPort> GetAvailables()
        {
            var portNames = SerialPort.GetPortNames();
            // Select is deferred, so the WMI scan runs once per port every time the result is
            // enumerated.
            return portNames.Select(n => new ComPort(n, GetDeviceName(n)));
        }

        private static string GetDeviceName(string comPortName)
        {
            var pnpEntity = new ManagementClass("Win32_PnPEntity");
            var devices = pnpEntity.GetInstances();
            foreach (var device in devices)
            {
                var name = device.GetPropertyValue("Name");
                if (name != null)
                {
                    var str = name.ToString();
                    // Matched with its brackets, so COM1 does not match "(COM10)".
                    if (str.Contains("(" + comPortName + ")"))
                    {
                        return str;
                    }
                }
            }

            return "No Device Name";
        }
    }
}
