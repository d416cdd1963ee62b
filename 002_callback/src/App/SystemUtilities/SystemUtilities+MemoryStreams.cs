/*
 * Byte streams built on StreamWrapper: in-memory text and byte buffers, a resettable buffer, a
 * pushback reader, and file streams that open through FileHandle and report failures as
 * IOException. The parameterless base constructor gives each wrapper a MemoryStream, and the file
 * classes replace it with the opened file. CharArrayReader hands out a string's characters as
 * bytes. ByteSourceStream turns a byte-at-a-time source, supplied by overriding ReadSourceByte,
 * into a read-only, non-seekable Stream.
 */
using System;
using System.IO;

#pragma warning disable 1591

namespace App.SystemUtilities
{
internal class TextStream : StreamWrapper {

	/// <summary>
	/// Chains to the parameterless base constructor, so the inner stream is an empty MemoryStream
	/// and ToArray2 returns its bytes.
	/// </summary>
	internal TextStream() {
	}

	/// <exclude/>
	public string ReadAllText()
	{
		// ToArray2 copies the whole MemoryStream whatever its Position, so text that was already
		// read is included again.
		byte[] bytes = ToArray2();
		return CbfsInterop.ByteCodec.DefaultEncoding().GetString(bytes, 0, bytes.Length);
	}

}

internal class ResettableStream : StreamWrapper
{
	public long GetLength2() {
		return innerStream.Length;
	}

	public byte[] GetContents() {
		return ToArray2();
	}

	/// <summary>
	/// Position is cleared along with the length so the next write starts at offset 0 of an empty
	/// buffer.
	/// </summary>
	public void Reset() {
		innerStream.Position = 0;
		innerStream.SetLength(0);
	}
}

internal class ByteArrayStream : StreamWrapper {

	/// <summary>
	/// A MemoryStream over an existing array cannot be resized, so writes cannot grow the stream
	/// past the array's length.
	/// </summary>
	internal ByteArrayStream(byte[] bytes) : base(new MemoryStream(bytes)) {
	}

	internal ByteArrayStream(byte[] bytes, int index, int count) : base(new MemoryStream(bytes, index, count)) {
	}
}

/// <summary>
/// Pushed-back bytes sit in bytes[start .. start+left) and are served before anything from the
/// inner stream.
/// </summary>
internal class PushbackStream : StreamWrapper {
	private byte[] bytes;
	private int start = 0;
	private int left = 0;

	internal PushbackStream(StreamWrapper s) : this(s, 1024) {
	}

	/// <summary>
	/// Constructor which specifies underlying buffer size.
	/// </summary>
	internal PushbackStream(StreamWrapper s, int size) : base(StreamWrapper.ToStream(s)) {
		// Reads go to the inner Stream of s, so s and this wrapper share one position. size caps
		// how many pushed-back bytes can be pending at once.
		bytes = new byte[size];
		start = 0;
		left =0;
	}

	/// <summary>
	/// Read a byte.
	/// </summary>
	public override int ReadByte() {
		if (left > 0) return readByte();
		return base.ReadByte();
	}

	/// <summary>
	/// Read several bytes.
	/// </summary>
	public override int ReadSpan(byte[] buffer, int offset, int count) {
		// While pushback bytes are pending, only they are returned, even if count asks for more.
		// With left 2 and count 10 this returns 2, and the next call reads the inner stream.
		if (left > 0) return readBytes(buffer, offset, count);
		return base.ReadSpan(buffer, offset, count);
	}

	/// <exclude/>
	public override int AvailableBytes() {
		return left + base.AvailableBytes();
	}

	private int readByte() {
		left--;
		return bytes[start++];
	}

	private int readBytes(byte[] inBytes, int offset, int count) {
		count = Math.Min(left, count);
		Array.Copy(bytes, start, inBytes, offset, count);
		start += count;
		left -= count;
		return count;
	}

	/// <summary>
	/// Push back a byte.
	/// </summary>
	public int UnreadByte(int b) {
		// The cast to byte keeps only the low 8 bits, and the original int is returned.
		Unread(new byte[]{(byte)b});
		return b;
	}

	/// <summary>
	/// Push back several bytes.
	/// </summary>
	public int Unread(byte[] outBytes) {
		return UnreadRange(outBytes, 0, outBytes.Length);
	}

	/// <summary>
	/// Push back several bytes, specifying an offset from within the buffer to begin at and a length to push back.
	/// </summary>
	public int UnreadRange(byte[] outBytes, int offset, int count) {
		// Pending bytes are moved to the front first so that new bytes go after them. With "AB"
		// pending at start 5, unreading "C" leaves "ABC" at 0 with left 3, so "C" is read after
		// "AB". If left plus count exceeds the buffer size, the second Array.Copy throws.
		Array.Copy(bytes, start, bytes, 0, left);
		start = 0;
		Array.Copy(outBytes, offset, bytes, left, count);
		left += count;
		return count;
	}
}

internal class FileReadStream : StreamWrapper
{
	internal FileReadStream(FileHandle file) : this(file.GetFullPathOrOriginal()) {
	}

	/// <summary>
	/// The implicit base constructor first assigns a MemoryStream, which the opened file replaces.
	/// FileShare.ReadWrite lets other handles read and write the file while it is open.
	/// </summary>
	internal FileReadStream(string filename) {
		try
		{
			innerStream = FileHandle.OpenFile(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		}
		catch (IOException)
		{
			// An IOException passes through unchanged, and any other exception is wrapped, so
			// callers need to catch only IOException.
			throw;
		}
		catch (Exception e)
		{
			throw new IOException(e.Message, e);
		}
	}
}

internal class FileWriteStream : StreamWrapper
{
	internal FileWriteStream(FileHandle file) : this(file.GetFullPath(), false) {
	}

	internal FileWriteStream(FileHandle file, bool append) : this(file.GetFullPathOrOriginal(), append) {
	}

	internal FileWriteStream(string filename) : this(filename, false) {
	}

	internal FileWriteStream(string filename, bool append) : this(filename, append, FileShare.None) {
	}

	/// <summary>
	/// Append mode starts at the end of an existing file, while FileMode.Create truncates the file
	/// or creates it. Any exception, IOException included, is rethrown wrapped in a new
	/// IOException.
	/// </summary>
	internal FileWriteStream(string filename, bool append, FileShare share) {
		try
		{
			innerStream = FileHandle.OpenFile(filename, append ? FileMode.Append : FileMode.Create, FileAccess.Write, share);
		}
		catch (Exception exc)
		{
			throw new IOException(exc.Message, exc);
		}
	}
}

/// <summary>
/// Reads a string's characters in order, keeping the next index in idx. A null string behaves as an
/// empty one.
/// </summary>
internal class CharArrayReader
{
	private char[] chars;
	private int idx = 0;

	public CharArrayReader(string str) {
		chars = (str != null) ? str.ToCharArray() : new char[0];
	}

	public int Length() {
		return chars.Length;
	}
	
	/// <summary>
	/// Returns -1 only once idx has reached the end. Otherwise it clips length to what remains, so
	/// a request for 10 with 3 left copies 3.
	/// </summary>
	private int ReadChars(char[] cbuf, int offset, int length) {
		if (idx >= chars.Length) return -1;
		if (idx + length > chars.Length) {
			length = chars.Length - idx;
		}
		Array.Copy(chars, idx, cbuf, offset, length);
		idx += length;
		return length;
	}
	
	/// <summary>
	/// Each char keeps only its low 8 bits, so U+0141 becomes 0x41.
	/// </summary>
	public int Read(byte[] buf, int offset, int length) {
		char[] cbuf = new char[length];
		length = ReadChars(cbuf, 0, length);
		if (length == -1)
			return -1;
		for (int i = 0; i < length; i++)
			buf[offset + i] = (byte)(cbuf[i] & 255);
		return length;
	}
	
	public int ReadChar() {
		if (idx >= chars.Length) {
			return -1;
		}
		return chars[idx++] & 255;
	}
}

/// <summary>
/// Subclasses supply ReadSourceByte, which returns -1 at the end of the source, and GetLength. The
/// base versions of both return 0.
/// </summary>
internal class ByteSourceStream : Stream
{
#pragma warning restore 1591

    public override bool CanRead {
        get { return true; }
    }

    public override bool CanSeek {
        get { return false; }
    }

    public override bool CanWrite {
        get { return false; }
    }
 
    public override void Flush()
    {
    }
 
    public override long Length
    {
        get { return GetLength(); }
    }
 
    public override long Position
    {
        get
        {
            throw new NotSupportedException();
        }
        set
        {
            throw new NotSupportedException();
        }
    }
 
    public override int Read(byte[] buffer, int offset, int count)
    {
		if (buffer == null) throw new System.NullReferenceException();
		if (offset < 0 || count < 0 || (count > buffer.Length - offset)) throw new System.IndexOutOfRangeException();

		if (count == 0)
			return 0;

		// The first byte is read outside the try, so an IOException here reaches the caller
		// instead of producing an empty read.
		int val = ReadSourceByte();
		// An exhausted source makes Read return 0, as Stream callers expect.
		if (val == -1)
			return 0;
		buffer[offset] = (byte)val;
		
		// Later IOExceptions are swallowed and the bytes gathered so far are returned. For
		// example, count 4 with the source ending after 2 bytes returns 2.
		int i = 1;
		try {
			for (; i < count; i++) {
				val = ReadSourceByte();
				if (val == -1) {
					break;
				}
				buffer[offset + i] = (byte)val;
			}
		}
		catch (IOException) { }
		return i;
   }
 
    public override long Seek(long offset, SeekOrigin origin)
    {
        throw new NotSupportedException();
    }
 
    public override void SetLength(long value)
    {
        throw new NotSupportedException();
    }
 
    public override void Write(System.Byte[] buffer, System.Int32 offset, System.Int32 count)
    {
        throw new NotSupportedException();
    }
 
    public virtual int GetLength()
    {
		return 0;
    }
 
    public virtual int ReadSourceByte()
    {
        return 0;
    }
	
	public override int ReadByte() {
		return ReadSourceByte();
	}
}

}
