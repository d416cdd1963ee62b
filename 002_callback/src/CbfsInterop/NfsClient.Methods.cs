using System;
using System.Runtime.InteropServices;

namespace CbfsInterop
{
	/// <summary>
	/// The method wrappers (TorbeLor_NFS_Do) and the release of the native object, ported from the
	/// v24 copy of this core (Cbfs/Nfs/Connect/NfsClient.cs) with their method ids.
	/// </summary>
	internal partial class NfsClient
	{
		/// <summary>
		/// The disposed flag makes a second call, for example the finalizer after Dispose, a no-op, so
		/// the GCHandle is freed only once. The native object is destroyed before the handle is freed,
		/// so no callback can arrive with a freed context.
		/// </summary>
		public void Dispose(bool disposing) {
			if (!_disposed) {
				lock (this) {
					if (_handle != IntPtr.Zero) {
						DestroyObjectFn(_handle);
					}
					_handle = IntPtr.Zero;
					if (_gcHandle.IsAllocated) _gcHandle.Free();
				}
			}
			// Set even when the block was skipped, so the flag only ever moves from false to true.
			_disposed = true;
		}

		/// <summary>
		/// The name ConnectionDictionary reads the connection list by; it is the Config method.
		/// </summary>
		internal string GetConfig(string name) {
			return Config(name);
		}

		/// <summary>
		/// LastError and LastErrorCode are answered in managed code without a native call. Every other
		/// name goes through the native method. The result pointer comes back in args[1] and must be
		/// read only after the call succeeds.
		/// </summary>
		public unsafe string Config(string name) {
			if (name == "LastError") {
				return GetLastErrorText(_handle);
			}
			if (name == "LastErrorCode") {
				return GetLastErrorCode(_handle).ToString() ?? "";
			}
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++) {
				sizes[i] = 0;
			}
			// The name buffer is freed right after the call. args[1] is separate memory owned by the
			// library.
			args[0] = Marshal.StringToHGlobalAnsi(name + "\0");
			// With no native object, result stays 0 and args[1] is never set by the library.
			int result = (_handle != IntPtr.Zero) ? DoFn(_handle, 2, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0) {
				throw new FuseException(result, GetLastErrorText(_handle));
			}
			return Marshal.PtrToStringAnsi(args[1]);
		}

		/// <summary>
		/// The connection id must parse as a 32-bit integer, which is passed inline as the only
		/// argument. A non-numeric string throws FormatException before any native call.
		/// </summary>
		public unsafe void Disconnect(string connectionId) {
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++) {
				sizes[i] = 0;
			}
			args[0] = (IntPtr)(Int32.Parse(connectionId));
			// Method ids follow the same Unix / Windows pairing: the plain id, or 10000 plus the id.
			int result = (_handle != IntPtr.Zero) ? DoFn(_handle, IsUnixLike() ? 3 : 10003, 1, args, sizes, null) : 0;
			if (result != 0) {
				throw new FuseException(result, GetLastErrorText(_handle));
			}
		}

		public unsafe void DoEvents() {
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++) {
				sizes[i] = 0;
			}
			// When the native object is missing, the call is skipped and the method returns without
			// error.
			int result = (_handle != IntPtr.Zero) ? DoFn(_handle, IsUnixLike() ? 4 : 10004, 0, args, sizes, null) : 0;
			if (result != 0) {
				throw new FuseException(result, GetLastErrorText(_handle));
			}
		}

		/// <summary>
		/// Passes 13 inputs and reads one output from args[13]. Integers go inline in the pointer
		/// slots. Each 64-bit value goes in its own 8-byte native block. Strings are NUL-terminated,
		/// ANSI on Unix and UTF-16 on Windows. Every allocated block is freed before a failure is
		/// thrown, so an error does not leak them.
		/// </summary>
		public unsafe int FillDir(string connectionId, string name, long fileId, long cookie, int mode, string user, string group, int linkCount, long size, DateTime ATime, DateTime MTime, DateTime CTime, int fillKey) {
			IntPtr* args = stackalloc IntPtr[14];
			int* sizes = stackalloc int[14];
			for (int i = 0; i <= 13; i++) {
				sizes[i] = 0;
			}
			// connectionId must parse as a 32-bit integer, otherwise FormatException is thrown before
			// anything is allocated.
			args[0] = (IntPtr)(Int32.Parse(connectionId));
			args[1] = IsUnixLike() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			args[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[2], fileId);
			args[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[3], cookie);
			args[4] = (IntPtr)(mode);
			args[5] = IsUnixLike() ? Marshal.StringToHGlobalAnsi(user + "\0") : Marshal.StringToHGlobalUni(user + "\0");
			args[6] = IsUnixLike() ? Marshal.StringToHGlobalAnsi(group + "\0") : Marshal.StringToHGlobalUni(group + "\0");
			args[7] = (IntPtr)(linkCount);
			args[8] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[8], size);
			args[9] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			// Times are sent as UTC file times. Anything that maps before 1601 becomes 0 (see
			// ToFileTime).
			Marshal.WriteInt64(args[9], ToFileTime(ATime));
			args[10] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[10], ToFileTime(MTime));
			args[11] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[11], ToFileTime(CTime));
			args[12] = (IntPtr)(fillKey);
			int result = (_handle != IntPtr.Zero) ? DoFn(_handle, IsUnixLike() ? 5 : 10005, 13, args, sizes, null) : 0;
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[2]);
			}
			if (args[3] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[3]);
			}
			if (args[5] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[5]);
			}
			if (args[6] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[6]);
			}
			if (args[8] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[8]);
			}
			if (args[9] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[9]);
			}
			if (args[10] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[10]);
			}
			if (args[11] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[11]);
			}
			if (result != 0) {
				throw new FuseException(result, GetLastErrorText(_handle));
			}
			// Only the low 32 bits of the returned slot are kept. For example, 0x1_0000_0005 gives 5.
			return (int)((args)[13].ToInt64() & 0xffffffff);
		}

		public unsafe void Shutdown() {
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++) {
				sizes[i] = 0;
			}
			int result = (_handle != IntPtr.Zero) ? DoFn(_handle, IsUnixLike() ? 6 : 10006, 0, args, sizes, null) : 0;
			if (result != 0) {
				throw new FuseException(result, GetLastErrorText(_handle));
			}
		}

		public unsafe void StartListening() {
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++) {
				sizes[i] = 0;
			}
			int result = (_handle != IntPtr.Zero) ? DoFn(_handle, IsUnixLike() ? 7 : 10007, 0, args, sizes, null) : 0;
			if (result != 0) {
				throw new FuseException(result, GetLastErrorText(_handle));
			}
		}

		public unsafe void StopListening() {
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++) {
				sizes[i] = 0;
			}
			int result = (_handle != IntPtr.Zero) ? DoFn(_handle, IsUnixLike() ? 8 : 10008, 0, args, sizes, null) : 0;
			if (result != 0) {
				throw new FuseException(result, GetLastErrorText(_handle));
			}
		}
	}
}
