using System;
namespace CbfFilter {
    /// <summary>
    /// Read, write, seek and close over CydaVik_Stream, with the operation codes of the stream
    /// requests the core serves (500 read, 501 write, 502 seek, 504 close).
    /// </summary>
    internal partial class NativeStreamHandle {
        private unsafe void CloseHandle() {
            if (_handle != IntPtr.Zero) {
                InvokeIntPtr(_handle, 504, null, IntPtr.Zero);
                _handle = IntPtr.Zero;
            }
        }
        /// <summary>
        /// Slot 0 is the buffer and slot 1 the byte count; the count read comes back in retVal.
        /// </summary>
        public unsafe int Read(byte[] buffer, int offset, int count) {
            int read = 0;
            IntPtr* param = stackalloc IntPtr[2];
            fixed (byte* data = buffer) {
                param[0] = (IntPtr)(data + offset);
                param[1] = (IntPtr)count;
                CheckError(InvokeInt(_handle, 500, param, &read));
            }
            return read;
        }
        public unsafe void Write(byte[] buffer, int offset, int count) {
            IntPtr* param = stackalloc IntPtr[2];
            fixed (byte* data = buffer) {
                param[0] = (IntPtr)(data + offset);
                param[1] = (IntPtr)count;
                CheckError(InvokeIntPtr(_handle, 501, param, IntPtr.Zero));
            }
        }
        /// <summary>
        /// The offset goes through a pointer to a 64-bit value, the origin inline; the new position
        /// comes back in retVal.
        /// </summary>
        public unsafe long Seek(long offset, int origin) {
            long position = 0;
            IntPtr* param = stackalloc IntPtr[2];
            param[0] = (IntPtr)(&offset);
            param[1] = (IntPtr)origin;
            CheckError(InvokeLong(_handle, 502, param, &position));
            return position;
        }
    }
}
