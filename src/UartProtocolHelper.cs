/*
 * Declares the upgrade protocol calls that P/Invoke loads from UartProtocol.dll at their first
 * use. Each call returns an int status, and DEVICE_ERROR_TIMEOUT is the status for a device that
 * does not answer.
 */
using System.Runtime.InteropServices;

namespace NorroTor
{
    /// <summary>
    /// 升级协议库 UartProtocol.dll 的接口声明，返回 0 表示成功
    /// </summary>
    public static class UartProtocolHelper
    {
        private const string DllName = "UartProtocol.dll";

        /// <summary>
        /// 设备无应答
        /// </summary>
        public const int DEVICE_ERROR_TIMEOUT = 1;

        /// <summary>
        /// No calling convention is given, so the platform default applies (stdcall on 32-bit
        /// Windows), and the library's exports must use it.
        /// </summary>
        [DllImport(DllName)]
        public static extern int DeviceInitCommunicate(int port, int baud);

        [DllImport(DllName)]
        public static extern int DeviceExitCommunicate();

        /// <summary>
        /// The ref byte parameters pass a pointer to one byte. A caller hands in the first element
        /// of a buffer, as the tests do with ref reply[0], and replyLen lets the native side report
        /// how many bytes it wrote.
        /// </summary>
        [DllImport(DllName)]
        public static extern int GetBootladerVersion(byte addr, ref byte reply, ref byte replyLen, byte timeout);

        [DllImport(DllName)]
        public static extern int EarseFlashApp(byte addr);

        /// <summary>
        /// Both length and dataLength are bytes, so each can hold at most 255.
        /// </summary>
        [DllImport(DllName)]
        public static extern int WriteFlash(byte addr, int address, byte length, ref byte data, byte dataLength);

        [DllImport(DllName)]
        public static extern int WriteFlashForTooBigFile(byte addr, int address, byte length, ref byte data, byte dataLength);

        [DllImport(DllName)]
        public static extern int CheckBootloader(byte addr, int start, uint size, uint checkSum);

        [DllImport(DllName)]
        public static extern int CheckBootloaderForTooBigFile(byte addr, int start, uint size, uint checkSum);

        [DllImport(DllName)]
        public static extern int SwitchApp(byte addr);
    }
}
