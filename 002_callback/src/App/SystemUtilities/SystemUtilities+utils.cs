/*
 * Text and stream helpers. TextCodec converts between strings and bytes through ByteCodec by
 * charset name. PrefetchStream and ForwardingStream wrap another Stream, TextBuilder wraps a
 * StringBuilder with chained append, insert and remove calls, and StreamWrapper holds the inner
 * Stream that the wrapper classes in this namespace build on. PrefetchStream can read ahead into a
 * buffer so that a caller can inspect leading bytes, rewind within them, and then carry on without
 * seeking the inner stream. StreamWrapper.ReadSpan reports the end of data as -1 rather than 0.
 */
using System;
using System.IO;
using System.Text;

#pragma warning disable 1591

namespace App.SystemUtilities
{
	internal class TextCodec
	{
		public static byte[] ToBytes(string s, string cs)
		{
			return CbfsInterop.ByteCodec.GetBytes(s, cs);
		}

		public static string FromBytes(byte[] bytes, string cs)
		{
			return CbfsInterop.ByteCodec.GetString(bytes, cs);
		}
	}


	/// <summary>
	/// While buffer is non-null, buffer[0..filled) holds bytes read from inner starting where
	/// EnableBuffer was called, and position is the read offset within them.
	/// </summary>
	internal class PrefetchStream : Stream
	{
		private Stream inner;
		private byte[] buffer;
		private int filled;
		private int position;

		public PrefetchStream(Stream s)
		{
			inner = s;
		}

		public override bool CanRead
		{
			get { return inner.CanRead; }
		}

		public override bool CanSeek
		{
			get { return inner.CanSeek; }
		}

		public override bool CanWrite
		{
			get { return inner.CanWrite; }
		}

		public override void Flush()
		{
			inner.Flush();
		}

		public override long Length
		{
			get { return inner.Length; }
		}

		public override long Position
		{
			get
			{
				// The logical position is inner's position minus the bytes prefetched but not yet
				// consumed. With 50 bytes fetched from offset 100 and position 10, inner is at 150
				// and this returns 110.
				if (buffer != null)
					return inner.Position - filled + position;
				return inner.Position;
			}
			set
			{
				if (buffer != null)
				{
					long start = inner.Position - filled;
					// A target within buffer.Length of the buffer's start is reached by filling
					// the buffer and moving position, and the setter throws if the buffer still
					// holds too few bytes. Any other target drops the buffer and sets inner's
					// position directly.
					if (value >= start && value < start + buffer.Length)
					{
						FillBuffer();
						if (value < start + filled)
						{
							position = (int)(value - start);
							return;
						}
						throw new Exception("Cannot set position");
					}
					buffer = null;
				}
				inner.Position = value;
			}
		}

		public override int Read(byte[] buf, int offset, int count)
		{
			if (buffer != null)
			{
				FillBuffer();
				// Copies what the buffer holds. With size 8, position 6 and count 5, this copies
				// 2.
				int copied = Math.Min(count, filled - position);
				Array.Copy(buffer, position, buf, offset, copied);
				position += copied;
				offset += copied;
				count -= copied;
				// The call ends with the copied bytes when the buffer is short after FillBuffer or
				// when the request is met. Only a full, used-up buffer is dropped, so in the
				// example above the remaining 3 bytes come straight from inner.
				if (filled < buffer.Length || count == 0)
					return copied;
				buffer = null;
				return inner.Read(buf, offset, count) + copied;
			}
			return inner.Read(buf, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			// While buffering, the seek goes through Position so that the buffer fields keep
			// matching the position of inner.
			if (buffer != null)
			{
				Position = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? Position + offset : Length + offset;
				return Position;
			}
			return inner.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			inner.SetLength(value);
		}

		public override void Write(byte[] buf, int offset, int count)
		{
			inner.Write(buf, offset, count);
		}

		/// <summary>
		/// Buffering starts at inner's current position. A size of 0 or less leaves the state
		/// unchanged, and calling it again discards any bytes already prefetched.
		/// </summary>
		public void EnableBuffer(int size)
		{
			if (size <= 0)
				return;
			buffer = new byte[size];
			position = filled = 0;
		}

		/// <summary>
		/// Lets the caller read the prefetched bytes again from the start, as long as no read, seek
		/// or position change has dropped the buffer.
		/// </summary>
		public void RewindBuffer()
		{
			position = 0;
		}

		/// <summary>
		/// Tops the buffer up from inner. A short inner read leaves filled below buffer.Length, and
		/// the next call tries again.
		/// </summary>
		private void FillBuffer()
		{
			if (buffer != null && filled < buffer.Length)
			{
				int read = inner.Read(buffer, filled, buffer.Length - filled);
				filled += read;
			}
		}

		/// <summary>
		/// inner is set to null after closing so that a second Close does not close it again.
		/// </summary>
		public override void Close()
		{
			base.Close();
			if (inner != null)
			{
				inner.Close();
				inner = null;
			}
		}
	}

	/// <summary>
	/// Passes every member straight to inner, and Close also closes inner.
	/// </summary>
	internal class ForwardingStream : Stream
	{
		private Stream inner;

		public ForwardingStream(Stream s)
		{
			inner = s;
		}

		public override bool CanRead
		{
			get { return inner.CanRead; }
		}

		public override bool CanSeek
		{
			get { return inner.CanSeek; }
		}

		public override bool CanWrite
		{
			get { return inner.CanWrite; }
		}

		public override void Flush()
		{
			inner.Flush();
		}

		public override long Length
		{
			get { return inner.Length; }
		}

		public override long Position
		{
			get { return inner.Position; }
			set { inner.Position = value; }
		}

		public override int Read(byte[] buf, int offset, int count)
		{
			return inner.Read(buf, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return inner.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			inner.SetLength(value);
		}

		public override void Write(byte[] buf, int offset, int count)
		{
			inner.Write(buf, offset, count);
		}

		public override void Close()
		{
			base.Close();
			if (inner != null)
				inner.Close();
		}
	}

	internal class TextBuilder
	{
		private StringBuilder builder;

		public int Length
		{
			get { return builder.Length; }
			set { builder.Length = value; }
		}

		[System.Runtime.CompilerServices.IndexerName("Chars")]
		public char this[int index]
		{
			get { return builder[index]; }
		}

		internal TextBuilder(byte[] bytes) : this()
		{
			AppendBytes(bytes);
		}

		internal TextBuilder(string text) : this()
		{
			AppendString(text);
		}

		internal TextBuilder()
		{
			builder = new StringBuilder();
		}

		internal TextBuilder(int capacity)
		{
			builder = new StringBuilder(capacity);
		}

		internal void SetLength(int length)
		{
			Length = length;
		}

		public virtual TextBuilder AppendByte(byte value)
		{
			// StringBuilder.Append(byte) appends the number's decimal text, so 65 adds "65", not
			// "A".
			builder.Append(value);
			return this;
		}

		public virtual TextBuilder AppendObject(object value)
		{
			// A null value throws here because ToString is called on it.
			return AppendString(value.ToString());
		}

		public virtual TextBuilder AppendBuilder(TextBuilder other)
		{
			return AppendString(other.GetText());
		}

		public virtual TextBuilder AppendBytes(byte[] bytes)
		{
			return AppendBytesRange(bytes, 0, bytes.Length);
		}

		public virtual TextBuilder AppendBytesRange(byte[] bytes, int offset, int count)
		{
			// Bytes are decoded with ByteCodec's default encoding, whereas ToByteArray encodes
			// through ByteCodec.GetBytes.
			builder.Append(CbfsInterop.ByteCodec.DefaultEncoding().GetChars(bytes, offset, count));
			return this;
		}

		public virtual TextBuilder AppendString(string text)
		{
			builder.Append(text);
			return this;
		}

		public virtual TextBuilder AppendChar(char c)
		{
			builder.Append(c);
			return this;
		}

		public virtual TextBuilder AppendChars(char[] chars, int offset, int count)
		{
			builder.Append(chars, offset, count);
			return this;
		}

		/// <summary>
		/// end is exclusive, so RemoveSpan(2, 5) removes the three characters at 2, 3 and 4.
		/// </summary>
		public virtual TextBuilder RemoveSpan(int start, int end)
		{
			builder.Remove(start, end - start);
			return this;
		}

		public char CharAt(int index)
		{
			return builder[index];
		}

		public void SetCharAt(int index, char c)
		{
			builder[index] = c;
		}

		public virtual byte[] ToByteArray()
		{
			return CbfsInterop.ByteCodec.GetBytes(GetText());
		}

		public string GetText()
		{
			return builder.ToString();
		}

		public string Substring(int start, int length)
		{
			return builder.ToString(start, length);
		}

		public int IndexOfText(string text)
		{
			// Each search first converts the whole builder to a string, which costs time in
			// proportion to its length.
			return builder.ToString().IndexOf(text, StringComparison.Ordinal);
		}

		public int IndexOfTextFrom(string text, int startIndex)
		{
			return builder.ToString().IndexOf(text, startIndex, StringComparison.Ordinal);
		}

		public TextBuilder ReplaceRange(int start, int end, string text)
		{
			// Empty, reversed or out-of-bounds ranges leave the text unchanged instead of
			// throwing, so this method cannot insert at a single point.
			if (start >= 0 && start < end && end <= builder.Length)
			{
				builder.Remove(start, end - start);
				builder.Insert(start, text);
			}
			return this;
		}

		public TextBuilder InsertString(int index, string text)
		{
			if (text == null)
			{
				// A null text inserts the four characters "null".
				builder.Insert(index, "null");
				return this;
			}
			builder.Insert(index, text);
			return this;
		}

		public TextBuilder InsertChars(int index, params char[] chars)
		{
			builder.Insert(index, chars);
			return this;
		}
	}

	/// <summary>
	/// Holds the Stream in innerStream, which subclasses read and reassign directly.
	/// </summary>
	internal class StreamWrapper
	{
		protected internal Stream innerStream;

		internal StreamWrapper(Stream stream)
		{
			innerStream = stream;
		}

		internal StreamWrapper() : this(new MemoryStream())
		{
		}

		/// <summary>
		/// Writing leaves the position at the end of the written data, so SetPosition(0) is needed
		/// before reading it back.
		/// </summary>
		internal StreamWrapper(string text) : this(new MemoryStream())
		{
			WriteString(text);
		}

		internal StreamWrapper(byte[] bytes) : this(new MemoryStream())
		{
			WriteBytes(bytes);
		}

		public static Stream ToStream(StreamWrapper wrapper)
		{
			if (wrapper == null)
				return null;
			return wrapper.innerStream;
		}

		public static StreamWrapper FromStream(Stream stream)
		{
			if (stream != null)
				return new StreamWrapper(stream);
			return null;
		}

		public virtual bool IsSeekable()
		{
			return innerStream.CanSeek;
		}

		public virtual int AvailableBytes()
		{
			// The remaining byte count is masked to 31 bits to fit an int, so 0x100000005
			// remaining gives 5.
			return (int)((innerStream.Length - innerStream.Position) & 0x7FFFFFFFL);
		}

		public virtual long RemainingLength()
		{
			return innerStream.Length - innerStream.Position;
		}

		public virtual long SkipBytes(long count)
		{
			long start = innerStream.Position;
			// Returns the distance Seek actually moved rather than count.
			return innerStream.Seek(count, SeekOrigin.Current) - start;
		}

		public virtual int ReadByte()
		{
			return innerStream.ReadByte();
		}

		public virtual int ReadBuffer(byte[] buffer)
		{
			return ReadSpan(buffer, 0, buffer.Length);
		}

		public virtual int ReadSpan(byte[] buffer, int offset, int count)
		{
			// A zero-byte result, whether at end of stream or for count 0, is reported as -1.
			int read = innerStream.Read(buffer, offset, count);
			if (read != 0)
				return read;
			return -1;
		}

		public virtual long GetPosition()
		{
			return innerStream.Position;
		}

		public virtual void SetPosition(long position)
		{
			innerStream.Position = position;
		}

		public virtual long GetLength()
		{
			return innerStream.Length;
		}

		public virtual void WriteString(string text)
		{
			WriteBytes(CbfsInterop.ByteCodec.GetBytes(text));
		}

		public virtual void WriteByte(int value)
		{
			// Only the low 8 bits are written, and WriteLongByte and WriteChar do the same, so
			// 0x141 writes 0x41.
			innerStream.WriteByte((byte)value);
		}

		public virtual void WriteLongByte(long value)
		{
			innerStream.WriteByte((byte)value);
		}

		public virtual void WriteChar(char value)
		{
			innerStream.WriteByte((byte)value);
		}

		public virtual void WriteRange(byte[] buffer, int offset, int count)
		{
			innerStream.Write(buffer, offset, count);
		}

		public virtual void WriteBytes(byte[] buffer)
		{
			WriteRange(buffer, 0, buffer.Length);
		}

		public virtual byte[] ToArray2()
		{
			// Returns null for streams other than MemoryStream. Otherwise it returns the whole
			// buffer, whatever the Position.
			if (!(innerStream is MemoryStream))
				return null;
			return ((MemoryStream)innerStream).ToArray();
		}

		public virtual void CloseStream()
		{
			if (innerStream != null)
				innerStream.Close();
		}

		public virtual void FlushStream()
		{
			innerStream.Flush();
		}

		public virtual byte[] ReadAllBytes()
		{
			// A MemoryStream gives all its bytes whatever the Position. Any other stream is read
			// from its current position to the end in 16 KiB chunks.
			if (innerStream is MemoryStream)
				return ((MemoryStream)innerStream).ToArray();
			using (MemoryStream result = new MemoryStream())
			{
				byte[] chunk = new byte[16384];
				int read = 0;
				while ((read = innerStream.Read(chunk, 0, chunk.Length)) > 0)
				{
					result.Write(chunk, 0, read);
				}
				return result.ToArray();
			}
		}
	}
}
