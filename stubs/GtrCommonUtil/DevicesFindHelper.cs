// Stand-in for the maker's GtrCommonUtil library (not served anywhere): written from the program's calls.
using System;
using System.IO;
using System.Linq;

namespace GtrCommonUtil.Utils
{
    public static class DevicesFindHelper
    {
        private const string SerialById = "/dev/serial/by-id";

        /// <summary>
        /// The serial devices plugged in, Bluetooth ones left out: the links udev makes under
        /// /dev/serial/by-id, so the console and phantom /dev/ttyS* ports are never offered.
        /// </summary>
        public static string[] GetPortNamesExceptBth()
        {
            if (!Directory.Exists(SerialById))
                return new string[0];
            return Directory.GetFileSystemEntries(SerialById)
                .Where(port => port.IndexOf("bluetooth", StringComparison.OrdinalIgnoreCase) < 0
                               && port.IndexOf("bth", StringComparison.OrdinalIgnoreCase) < 0)
                .OrderBy(port => port)
                .ToArray();
        }
    }
}
