/*
 * Lists serial devices by asking WMI for Plug and Play entities whose name contains "(COM". It
 * returns their display names in the order WMI yields them, or an empty array when none match.
 */
using System.Collections.Generic;
using System.Management;

namespace NorroTor
{
    /// <summary>
    /// 串口设备查询
    /// </summary>
    public static class SerialPortHelper
    {
        /// <summary>
        /// 获取所有串口设备的名称，如 "USB Serial (COM5)"
        /// </summary>
        public static string[] GetSerialPort()
        {
            List<string> ports = new List<string>();
            using (ManagementObjectSearcher searcher =
                new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'"))
            {
                foreach (ManagementBaseObject device in searcher.Get())
                {
                    // The LIKE filter only returns entities with a matching Name, so the Name
                    // property is present here.
                    ports.Add(device["Name"].ToString());
                }
            }
            return ports.ToArray();
        }
    }
}
