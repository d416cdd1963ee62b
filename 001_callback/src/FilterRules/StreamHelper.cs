/*
 * Static helpers for Unix-epoch milliseconds, guarded array copies, and stream readers and writers
 * built from an optional encoding name.
 */
using System;
using System.IO;
using System.Text;
namespace FilterRules {
    internal class StreamHelper {
        internal static long GetUnixMilliseconds() {
            // 621355968000000000 is the tick count of the Unix epoch; dividing 100-nanosecond
            // ticks by 10000 gives milliseconds, so one second past the epoch yields 1000.
            return (DateTime.UtcNow.Ticks - 621355968000000000L) / 10000L;
        }
        internal static void CopyArray(Array source, int sourceIndex, Array target, int targetIndex, int length) {
            // Zero or negative lengths return early, so Array.Copy never sees a negative length,
            // which it rejects.
            if (length <= 0) {
                return;
            }
            Array.Copy(source, sourceIndex, target, targetIndex, length);
        }
        public static StreamWriter CreateWriter(Stream stream, string encodingName) {
            if (string.IsNullOrEmpty(encodingName)) {
                return new StreamWriter(stream);
            }
            Encoding encoding = Encoding.GetEncoding(encodingName);
            // The shared UTF-8 and UTF-16 instances write a byte-order mark; swapping in
            // equivalents built without one keeps it out of the output, while other encodings pass
            // through unchanged.
            if (encoding == Encoding.UTF8) {
                encoding = new UTF8Encoding(false);
            }
            else if (encoding == Encoding.Unicode) {
                encoding = new UnicodeEncoding(false, false);
            }
            else if (encoding == Encoding.BigEndianUnicode) {
                encoding = new UnicodeEncoding(true, false);
            }
            return new StreamWriter(stream, encoding);
        }
        public static StreamReader CreateReader(Stream stream) {
            return StreamHelper.CreateReaderWithEncoding(stream, "");
        }
        public static StreamReader CreateReaderWithEncoding(Stream stream, string encodingName) {
            if (string.IsNullOrEmpty(encodingName)) {
                return new StreamReader(stream);
            }
            return new StreamReader(stream, Encoding.GetEncoding(encodingName));
        }
        public static StreamReader CreateReaderForEncoding(Stream stream, Encoding encoding) {
            return new StreamReader(stream, encoding);
        }
    }
}
