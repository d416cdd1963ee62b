/*
 * Small helpers for epoch milliseconds, guarded array copies, and stream readers and writers built
 * from an encoding name.
 */
using System;
namespace App.SystemUtilities {
using System.IO;
using System.Text;
using Text= System.Text;
using Microsoft.Win32;

internal class StreamUtilities
{
/// <summary>
/// Subtracts a fixed tick offset from the current UTC ticks and divides by 10000 ticks per
/// millisecond.
/// </summary>
internal static long GetEpochMilliseconds()
{ return (DateTime.UtcNow.Ticks - 621355968000000000L)/10000;}

internal static void CopyArray(System.Array sourceArray, int sourceIndex, System.Array destinationArray, int destinationIndex, int length)
{
// A zero or negative length returns before Array.Copy, so none of its argument checks run.
if (length <= 0)
{
return;
}
System.Array.Copy(sourceArray, sourceIndex, destinationArray, destinationIndex, length);
}

public static StreamWriter CreateWriter(Stream stream, String encoding)
{
if (String.IsNullOrEmpty(encoding))
{
return new StreamWriter(stream);
}

Encoding enc = Encoding.GetEncoding(encoding);
// Matching encodings are replaced by instances built without a byte order mark, so the writer
// writes none; UnicodeEncoding(true, false) is the big-endian one.
if (enc == Encoding.UTF8)
{
enc = new UTF8Encoding(false);
}
else if (enc == Encoding.Unicode)
{
enc = new UnicodeEncoding(false, false);
}
else if (enc == Encoding.BigEndianUnicode)
{
enc = new UnicodeEncoding(true, false);
}

return new StreamWriter(stream, enc);
}

public static StreamReader CreateReader(Stream stream)
{
return new StreamReader(stream);
}

public static StreamReader CreateReaderForEncoding(Stream stream, String encoding)
{
if (String.IsNullOrEmpty(encoding))
{
return new StreamReader(stream);
}
else
{
return new StreamReader(stream, Encoding.GetEncoding(encoding));
}
}

public static StreamReader CreateReaderWithEncoding(Stream stream, Encoding encoding)
{
return new StreamReader(stream, encoding);
}
}
}
