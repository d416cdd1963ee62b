/*
 * Public forwarding entry points to ByteCodec's two string-to-byte conversions.
 */
using System.Text;
namespace CbfsInterop {
public static class ByteConverter {
public static byte[] ToBytes(string str) { return ByteCodec.GetBytes(str); }
public static byte[] ToRawBytes(string str) { return ByteCodec.GetRawBytes(str); }
}
}
