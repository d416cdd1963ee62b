using System;
using System.Runtime.InteropServices;

namespace CbfsInterop {
    /// <summary>
    /// The method wrappers and the release of NativeCache, ported from the v24 copy of the cache core
    /// (Cbfs/Nfs/Connect/NativeCache.cs) with the same method ids.
    /// </summary>
    internal partial class NativeCache {
        /// <summary>
        /// Safe to call repeatedly. Only the first call destroys the native object and frees the
        /// GCHandle, and every later call just sets _disposed again.
        /// </summary>
        public void ReleaseHandle(bool disposing) {
            if (!_disposed) {
                lock (this) {
                    if (_handle != IntPtr.Zero) {
                        DestroyHandler(_handle);
                    }
                    // The handle is zeroed even when it was already zero, so every accessor
                    // afterwards takes its no-handle early return.
                    _handle = IntPtr.Zero;
                    if (_selfHandle.IsAllocated) _selfHandle.Free();
                }
            }
            _disposed = true;
        }
        /// <summary>
        /// Every wrapper uses the same scheme. The method id is n on non-Windows and n +
        /// 10000 on Windows. The arrays are sized to the input count plus one output slot. With no
        /// native object the call is skipped, err stays 0, and any output is read from a zeroed or
        /// unset slot.
        /// </summary>
        public unsafe void CancelCleanup() {
            nint* args = stackalloc nint[1];
            int* sizes = stackalloc int[1];
            for (int i=0; i<=0; i++) {
                sizes[i] = 0;
            }
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 2 : 10002), 0, args, sizes, null) : 0;
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void CheckAndRepair(string text, int number) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            // Strings are copied to unmanaged memory, 8-bit on non-Windows and UTF-16 on Windows.
            // The extra "\0" gives an explicit terminator inside the copied text. Each copy is
            // freed after the call returns and before the error check, so both paths release it.
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            // Ints and bools are passed inline as pointer-sized values. Bools become 1 or 0.
            args[1] = new System.IntPtr(number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 3 : 10003), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void Clear(bool first, bool second) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = new System.IntPtr((first != false ? 1 : 0));
            args[1] = new System.IntPtr((second != false ? 1 : 0));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 4 : 10004), 2, args, sizes, null) : 0;
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void CloseCache(int first, int second) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = new System.IntPtr(first);
            args[1] = new System.IntPtr(second);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 5 : 10005), 2, args, sizes, null) : 0;
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void CloseEnumeration(long number) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            // A 64-bit value is passed as a pointer to an 8-byte block, so it arrives intact on
            // 32-bit processes too. The block is freed right after the call.
            args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[0], number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 6 : 10006), 1, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe string Config(string name) {
            // These two names are answered from the last-error state without a native call.
            if (name == "LastError") {
                return GetLastErrorText(_handle);
            } else if (name == "LastErrorCode") {
                return GetLastErrorCode(_handle).ToString() ?? "";
            } else {
                nint* args = stackalloc nint[2];
                int* sizes = stackalloc int[2];
                for (int i=0; i<=1; i++) {
                    sizes[i] = 0;
                }
                // The name is always sent as an 8-bit string under method id 7, with no Windows
                // offset.
                args[0] = Marshal.StringToHGlobalAnsi(name + "\0");
                int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, 7, 1, args, sizes, null) : 0;
                if (args[0] != IntPtr.Zero) {
                    Marshal.FreeHGlobal(args[0]);
                }
                if (err != 0) {
                    throw new FuseException(err, GetLastErrorText(_handle));
                }
                return Marshal.PtrToStringAnsi(args[1]);
            }
        }
        public unsafe void DeleteCache() {
            nint* args = stackalloc nint[1];
            int* sizes = stackalloc int[1];
            for (int i=0; i<=0; i++) {
                sizes[i] = 0;
            }
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 8 : 10008), 0, args, sizes, null) : 0;
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe long EnumerateCachedFiles(int number) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = new System.IntPtr(number);
            long result = 0;
            // The 64-bit result comes back through the last Do argument rather than an args slot.
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 9 : 10009), 1, args, sizes, &result) : 0;
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            return result;
        }
        public unsafe void FileChangeId(string first, string second) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0")
                : Marshal.StringToHGlobalUni(first + "\0"));
            args[1] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0")
                : Marshal.StringToHGlobalUni(second + "\0"));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 10 : 10010), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (args[1] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[1]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FileClose(string text) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 11 : 10011), 1, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FileCloseEx(string text, int first, int second) {
            nint* args = stackalloc nint[4];
            int* sizes = stackalloc int[4];
            for (int i=0; i<=3; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr(first);
            args[2] = new System.IntPtr(second);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 12 : 10012), 3, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FileDelete(string text) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 13 : 10013), 1, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe bool FileExists(string text) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 14 : 10014), 1, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            // A bool result is read from the slot after the inputs. Any nonzero value there is
            // true.
            return (args[1] != IntPtr.Zero) ? true : false;
        }
        public unsafe int FileFlush(string text, int first, int second, nint pointer) {
            nint* args = stackalloc nint[5];
            int* sizes = stackalloc int[5];
            for (int i=0; i<=4; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr(first);
            args[2] = new System.IntPtr(second);
            args[3] = new System.IntPtr(pointer);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 15 : 10015), 4, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            // Only the low 32 bits of the output slot are kept. For example, 0x1_0000_0005 gives
            // 5.
            return (int)(args[4].ToInt64() & 0xFFFFFFFF);
        }
        public unsafe bool FileGetPinned(string text) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 16 : 10016), 1, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            return (args[1] != IntPtr.Zero) ? true : false;
        }
        public unsafe long FileGetSize(string text) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            long result = 0;
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 17 : 10017), 1, args, sizes, &result) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            return result;
        }
        public unsafe bool FileGetStatus(string text, int number) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr(number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 18 : 10018), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            return (args[2] != IntPtr.Zero) ? true : false;
        }
        public unsafe void FileOpen(string text, long first, long second, nint pointer) {
            nint* args = stackalloc nint[5];
            int* sizes = stackalloc int[5];
            for (int i=0; i<=4; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[1], first);
            args[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[2], second);
            args[3] = new System.IntPtr(pointer);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 19 : 10019), 4, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (args[1] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[1]);
            }
            if (args[2] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[2]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FileOpenEx(string text, long first, bool flag, int second, int third, long fourth, nint pointer) {
            nint* args = stackalloc nint[8];
            int* sizes = stackalloc int[8];
            for (int i=0; i<=7; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[1], first);
            args[2] = new System.IntPtr((flag != false ? 1 : 0));
            args[3] = new System.IntPtr(second);
            args[4] = new System.IntPtr(third);
            args[5] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[5], fourth);
            args[6] = new System.IntPtr(pointer);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 20 : 10020), 7, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (args[1] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[1]);
            }
            if (args[5] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[5]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FilePurge(string text) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 21 : 10021), 1, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe bool FileRead(string text, long position, byte[] buffer, int offset, int count) {
            nint* args = stackalloc nint[6];
            int* sizes = stackalloc int[6];
            for (int i=0; i<=5; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[1], position);
            // The array is pinned so the GC cannot move it while native code uses its address. The
            // pin is freed after the call, before the error check.
            GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            args[2] = ((buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0): IntPtr.Zero);
            // sizes[2] carries the whole array length. offset and count travel separately in
            // args[3] and args[4].
            sizes[2] = (buffer != null) ? buffer.Length : 0;
            args[3] = new System.IntPtr(offset);
            args[4] = new System.IntPtr(count);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 22 : 10022), 5, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (args[1] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[1]);
            }
            pin.Free();
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            return (args[5] != IntPtr.Zero) ? true : false;
        }
        public unsafe void FileSetPinned(string text, bool flag) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr((flag != false ? 1 : 0));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 23 : 10023), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FileSetSize(string text, long number, bool flag) {
            nint* args = stackalloc nint[4];
            int* sizes = stackalloc int[4];
            for (int i=0; i<=3; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[1], number);
            args[2] = new System.IntPtr((flag != false ? 1 : 0));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 24 : 10024), 3, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (args[1] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[1]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FileSetSizeEx(string text, long number, int first, int second, bool flag) {
            nint* args = stackalloc nint[6];
            int* sizes = stackalloc int[6];
            for (int i=0; i<=5; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[1], number);
            args[2] = new System.IntPtr(first);
            args[3] = new System.IntPtr(second);
            args[4] = new System.IntPtr((flag != false ? 1 : 0));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 25 : 10025), 5, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (args[1] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[1]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FileTagDelete(string text, int number) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr(number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 26 : 10026), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe bool FileTagExists(string text, int number) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr(number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 27 : 10027), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            return (args[2] != IntPtr.Zero) ? true : false;
        }
        public unsafe byte[] FileTagGet(string text, int number) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr(number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 28 : 10028), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            // Native code returns the data pointer in args[2] and its length in sizes[2]. The
            // bytes are copied into a new managed array.
            byte[] result = new byte[sizes[2]];
            Marshal.Copy(args[2], result, 0, sizes[2]);
            return result;
        }
        public unsafe int FileTagGetSize(string text, int number) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr(number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 29 : 10029), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            return (int)(args[2].ToInt64() & 0xFFFFFFFF);
        }
        public unsafe void FileTagSet(string text, int number, byte[] buffer) {
            nint* args = stackalloc nint[4];
            int* sizes = stackalloc int[4];
            for (int i=0; i<=3; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr(number);
            GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            args[2] = ((buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0): IntPtr.Zero);
            sizes[2] = (buffer != null) ? buffer.Length : 0;
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 30 : 10030), 3, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            pin.Free();
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void FileTouch(string text, long number, int second, bool flag) {
            nint* args = stackalloc nint[5];
            int* sizes = stackalloc int[5];
            for (int i=0; i<=4; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[1], number);
            args[2] = new System.IntPtr(second);
            args[3] = new System.IntPtr((flag != false ? 1 : 0));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 31 : 10031), 4, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (args[1] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[1]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe bool FileWrite(string text, long position, byte[] buffer, int offset, int count) {
            nint* args = stackalloc nint[6];
            int* sizes = stackalloc int[6];
            for (int i=0; i<=5; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[1], position);
            GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            args[2] = ((buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0): IntPtr.Zero);
            sizes[2] = (buffer != null) ? buffer.Length : 0;
            args[3] = new System.IntPtr(offset);
            args[4] = new System.IntPtr(count);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 32 : 10032), 5, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (args[1] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[1]);
            }
            pin.Free();
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            return (args[5] != IntPtr.Zero) ? true : false;
        }
        public unsafe string GetNextEnumeratedFile(long number) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64(args[0], number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 33 : 10033), 1, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
            // The returned string's encoding follows the same OS split as the inputs, ANSI on
            // non-Windows and UTF-16 on Windows.
            return (IsNonWindows() ? Marshal.PtrToStringAnsi(args[1]) : Marshal.PtrToStringUni(args[1]));
        }
        public unsafe void OpenCache(string text, bool flag) {
            nint* args = stackalloc nint[3];
            int* sizes = stackalloc int[3];
            for (int i=0; i<=2; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            args[1] = new System.IntPtr((flag != false ? 1 : 0));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 34 : 10034), 2, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void RefreshStatistics() {
            nint* args = stackalloc nint[1];
            int* sizes = stackalloc int[1];
            for (int i=0; i<=0; i++) {
                sizes[i] = 0;
            }
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 35 : 10035), 0, args, sizes, null) : 0;
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void ResetErrorState(string text) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
                : Marshal.StringToHGlobalUni(text + "\0"));
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 36 : 10036), 1, args, sizes, null) : 0;
            if (args[0] != IntPtr.Zero) {
                Marshal.FreeHGlobal(args[0]);
            }
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
        public unsafe void StartCleanup(int number) {
            nint* args = stackalloc nint[2];
            int* sizes = stackalloc int[2];
            for (int i=0; i<=1; i++) {
                sizes[i] = 0;
            }
            args[0] = new System.IntPtr(number);
            int err = (_handle != IntPtr.Zero) ? InvokeMethodHandler(_handle, (IsNonWindows() ? 37 : 10037), 1, args, sizes, null) : 0;
            if (err != 0) {
                throw new FuseException(err, GetLastErrorText(_handle));
            }
        }
    } /* class NativeCache */

} /* namespace CbfsInterop */
