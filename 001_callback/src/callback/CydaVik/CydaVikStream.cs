using System;
using System.IO;
using CbfFilter;
using cbf220X;

namespace callback.CydaVik {
	/// <summary>
	/// A stream over the native stream that CreateFileDirectAsStream opens; every call goes to the
	/// native side.
	/// </summary>
	public class CydaVikStream : Stream {
		private NativeStreamHandle stream;

		internal CydaVikStream(NativeStreamHandle stream) {
			this.stream = stream;
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return true; } }
		public override bool CanWrite { get { return true; } }

		public override long Length {
			get {
				return stream.GetSize();
			}
		}

		public override long Position {
			get {
				return Seek(0, SeekOrigin.Current);
			}
			set {
				Seek(value, SeekOrigin.Begin);
			}
		}

		public override void Flush() {
			try {
				stream.Flush();
			}
			catch (FilterException e) {
				throw new CydaVikCbfilterException(e);
			}
		}

		public override int Read(byte[] buffer, int offset, int count) {
			try {
				return stream.Read(buffer, offset, count);
			}
			catch (FilterException e) {
				throw new CydaVikCbfilterException(e);
			}
		}

		public override void Write(byte[] buffer, int offset, int count) {
			try {
				stream.Write(buffer, offset, count);
			}
			catch (FilterException e) {
				throw new CydaVikCbfilterException(e);
			}
		}

		public override long Seek(long offset, SeekOrigin origin) {
			try {
				return stream.Seek(offset, (int)origin);
			}
			catch (FilterException e) {
				throw new CydaVikCbfilterException(e);
			}
		}

		public override void SetLength(long value) {
			throw new NotSupportedException();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) stream.Dispose();
			base.Dispose(disposing);
		}
	}
}
