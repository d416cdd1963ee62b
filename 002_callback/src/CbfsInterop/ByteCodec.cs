using System.Text;

namespace CbfsInterop
{
    /// <summary>
    /// Turns text into bytes and back in a named character set, as the event args do with the core's
    /// encoding name. Without a name it uses ISO-8859-1, the cores' code page off Windows.
    /// </summary>
    internal static class ByteCodec
    {
        public static Encoding DefaultEncoding() => Encoding.Latin1;

        public static byte[] GetBytes(string text, string charset) => Named(charset).GetBytes(text);

        public static string GetString(byte[] bytes, string charset) => Named(charset).GetString(bytes);

        private static Encoding Named(string charset) => string.IsNullOrEmpty(charset) ? DefaultEncoding() : Encoding.GetEncoding(charset);

        public static byte[] GetBytes(string text) => DefaultEncoding().GetBytes(text);

        /// <summary>
        /// One byte per char: its low byte, as the streams write chars.
        /// </summary>
        public static byte[] GetRawBytes(string text)
        {
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                bytes[i] = (byte)text[i];
            return bytes;
        }

        /// <summary>
        /// Paths from System.IO are already .NET strings: the path comes back as it is.
        /// </summary>
        public static string ConvertPath(string path) => path;
    }
}
