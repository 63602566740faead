/*
 * Splits text into fixed-width pieces and parses the leading pieces as hexadecimal bytes.
 */
using System;

namespace NorroTor
{
    /// <summary>
    /// 字符串与字节转换工具
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// 把字符串按每n个字符切分，最后一段可以不足n个字符
        /// </summary>
        public static string[] StringToStringArray(string s, int n)
        {
            // Ceiling division counts the pieces: a length of 5 with n = 2 gives (5 + 1) / 2 = 3,
            // and the last piece has one character. An empty string gives no pieces, and n = 0
            // throws DivideByZeroException.
            string[] pieces = new string[(s.Length + n - 1) / n];
            for (int i = 0; i < pieces.Length; i++)
            {
                pieces[i] = s.Substring(i * n, Math.Min(n, s.Length - i * n));
            }
            return pieces;
        }

        /// <summary>
        /// 把前count段十六进制字符串转换为字节，如 {"08", "00"} 得到 0x08, 0x00
        /// </summary>
        public static byte[] StringArrayToByteArray(string[] pieces, int count)
        {
            byte[] bytes = new byte[count];
            for (int i = 0; i < count; i++)
            {
                // Parses base 16. A piece that is not hex throws FormatException, a value above FF
                // throws OverflowException, and a count above pieces.Length runs off the array.
                bytes[i] = Convert.ToByte(pieces[i], 16);
            }
            return bytes;
        }
    }
}
