using System;
using System.Runtime.InteropServices;

namespace CbfsInterop
{
	/// <summary>
	/// The method wrappers and the release of the native object, ported from the v24 copy of this
	/// core (Cbfs/Nfs/Connect/TorbeLor.cs), keep that copy's method ids; CloseHandle (45) and
	/// ListECPs (46), which no copy has, take the next free ids.
	/// </summary>
	internal partial class TorbeLorion
	{
		/// <summary>
		/// Shared by Dispose (true) and the finalizer (false). After the first run, later calls do
		/// nothing except set the flag again. The constructor refuses a platform before the
		/// GCHandle is allocated, so the finalizer of such an object frees no handle.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				lock (this)
				{
					if (handle != IntPtr.Zero)
					{
						// The native object is destroyed before the handle is freed, so callbacks
						// raised during destruction can still resolve their owner.
						DestroyInstance(handle);
					}
					handle = IntPtr.Zero;
					if (selfHandle.IsAllocated)
						selfHandle.Free();
				}
			}
			disposed = true;
		}

		/// <summary>
		/// Calls through Do follow a common pattern. On Windows the method id is offset by 10000
		/// (here 2 becomes 10002). Inputs occupy the first slots of args, and any output lands in
		/// the slot after the inputs.
		/// </summary>
		public unsafe void AddDeniedProcess(string text, int number, bool flag, int option)
		{
			IntPtr* args = stackalloc IntPtr[5];
			// Every size slot is zeroed so the native side treats each argument as a scalar or a
			// terminated string, not a sized buffer.
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			// The explicit "\0" terminates the copy, so native code can find the end of the
			// string. Each string slot is freed after the call, whether the call succeeded or
			// failed.
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			// Integers and booleans travel by value inside the pointer slot; a boolean becomes 1
			// or 0.
			args[2] = (IntPtr)(flag ? 1 : 0);
			args[3] = (IntPtr)option;
			// Without a native object the call is skipped and reports success, so no exception is
			// raised.
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 2 : 10002, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void AddGrantedProcess(string text, int number, bool flag, int option)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			args[2] = (IntPtr)(flag ? 1 : 0);
			args[3] = (IntPtr)option;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 3 : 10003, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void AddMountingPoint(string text, int number, long size)
		{
			IntPtr* args = stackalloc IntPtr[4];
			int* sizes = stackalloc int[4];
			for (int i = 0; i <= 3; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			// 64-bit values are passed through an 8-byte unmanaged block rather than inline in the
			// slot, so they keep their full width on 32-bit processes.
			args[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[2], size);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 4 : 10004, 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void CloseHandle(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 45 : 10045, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void CloseOpenedFilesSnapshot()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 5 : 10005, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		/// <summary>
		/// LastError and LastErrorCode are answered locally. Any other name goes to method 6, which
		/// takes no Windows offset and always uses ANSI for both the name and the result.
		/// </summary>
		public unsafe string Config(string name)
		{
			if (name == "LastError")
			{
				return GetLastErrorText(handle);
			}
			if (name == "LastErrorCode")
			{
				return ReadLastErrorCode(handle).ToString();
			}
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.StringToHGlobalAnsi(name + "\0");
			int result = handle != IntPtr.Zero ? CallMethod(handle, 6, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			// The result is read from args[1], which the native call fills in.
			return Marshal.PtrToStringAnsi(args[1]);
		}

		public unsafe void CreateOpenedFilesSnapshot()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 7 : 10007, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void CreateStorage()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 8 : 10008, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void DeleteStorage(bool flag)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)(flag ? 1 : 0);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 9 : 10009, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void DisableRouteCache(bool flag)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)(flag ? 1 : 0);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 10 : 10010, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void DispatchEvents()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 11 : 10011, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void EnableRouteCache(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 12 : 10012, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe bool FileMatchesMask(string first, string second, bool flag)
		{
			IntPtr* args = stackalloc IntPtr[4];
			int* sizes = stackalloc int[4];
			for (int i = 0; i <= 3; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[2] = (IntPtr)(flag ? 1 : 0);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 13 : 10013, 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			// Boolean outputs are true when the returned slot is nonzero.
			return args[3] != IntPtr.Zero;
		}

		public unsafe void FlushFile(string text, long first, long second, bool flag)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], first);
			args[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[2], second);
			args[3] = (IntPtr)(flag ? 1 : 0);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 14 : 10014, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe int GetDriverStatus(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 15 : 10015, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			// Integer outputs keep only the low 32 bits, for example 0xFFFFFFFF becomes -1.
			return (int)(args[2].ToInt64() & 4294967295L);
		}

		public unsafe string GetEventFileName()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 16 : 10016, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			if (!IsNonWindows())
			{
				// String outputs are decoded according to the platform width, matching the method
				// id chosen above.
				return Marshal.PtrToStringUni(args[0]);
			}
			return Marshal.PtrToStringAnsi(args[0]);
		}

		public unsafe int GetHandleCreatorProcessId(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 17 : 10017, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return (int)(args[1].ToInt64() & 4294967295L);
		}

		public unsafe string GetHandleCreatorProcessName(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 18 : 10018, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(args[1]);
			}
			return Marshal.PtrToStringAnsi(args[1]);
		}

		public unsafe int GetHandleCreatorThreadId(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 19 : 10019, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return (int)(args[1].ToInt64() & 4294967295L);
		}

		public unsafe long GetHandleCreatorToken(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			long returned = 0L;
			// 64-bit outputs come back through the final pointer argument and not through an args
			// slot.
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 20 : 10020, 1, args, sizes, &returned) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return returned;
		}

		public unsafe long GetModuleVersion(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			long returned = 0L;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 21 : 10021, 2, args, sizes, &returned) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return returned;
		}

		public unsafe int GetOriginatorProcessId()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 22 : 10022, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return (int)(args[0].ToInt64() & 4294967295L);
		}

		public unsafe string GetOriginatorProcessName()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 23 : 10023, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(args[0]);
			}
			return Marshal.PtrToStringAnsi(args[0]);
		}

		public unsafe int GetOriginatorThreadId()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 24 : 10024, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return (int)(args[0].ToInt64() & 4294967295L);
		}

		public unsafe long GetOriginatorToken()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			long returned = 0L;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 25 : 10025, 0, args, sizes, &returned) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return returned;
		}

		public unsafe void Initialize(string text)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 26 : 10026, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe int Install(string first, string second, string third, int number, int option)
		{
			IntPtr* args = stackalloc IntPtr[6];
			int* sizes = stackalloc int[6];
			for (int i = 0; i <= 5; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[2] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			args[3] = (IntPtr)number;
			args[4] = (IntPtr)option;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 27 : 10027, 5, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return (int)(args[5].ToInt64() & 4294967295L);
		}

		public unsafe bool IsCBFSVolume(string text)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 28 : 10028, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[1] != IntPtr.Zero;
		}

		public unsafe bool IsIconRegistered(string text)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 29 : 10029, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[1] != IntPtr.Zero;
		}

		public unsafe void ListECPs(IntPtr context)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = context;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 46 : 10046, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void MountMedia(int number)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)number;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 30 : 10030, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe bool NotifyDirectoryChange(string first, int number, string second, bool flag)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = (IntPtr)number;
			args[2] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[3] = (IntPtr)(flag ? 1 : 0);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 31 : 10031, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[4] != IntPtr.Zero;
		}

		public unsafe bool RegisterIcon(string first, string second, string third)
		{
			IntPtr* args = stackalloc IntPtr[4];
			int* sizes = stackalloc int[4];
			for (int i = 0; i <= 3; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[2] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 32 : 10032, 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[3] != IntPtr.Zero;
		}

		public unsafe bool ReleaseUnusedFiles()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 33 : 10033, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[0] != IntPtr.Zero;
		}

		public unsafe void RemoveDeniedProcess(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 34 : 10034, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void RemoveGrantedProcess(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 35 : 10035, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void RemoveMountingPoint(int number, string text, int option, long size)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			// Here the string is in slot 1, so slots 1 and 3 are the ones freed.
			args[0] = (IntPtr)number;
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[2] = (IntPtr)option;
			args[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[3], size);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 36 : 10036, 4, args, sizes, null) : 0;
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[3] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[3]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe void ResetIcon()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 37 : 10037, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe bool ResetTimeout(int number)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)number;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 38 : 10038, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[1] != IntPtr.Zero;
		}

		public unsafe bool RouteToFile(long value, string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[4];
			int* sizes = stackalloc int[4];
			for (int i = 0; i <= 3; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[2] = (IntPtr)number;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 39 : 10039, 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[3] != IntPtr.Zero;
		}

		public unsafe void SetIcon(string text)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 40 : 10040, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe bool ShutdownSystem(string text, int number, bool first, bool second)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			args[2] = (IntPtr)(first ? 1 : 0);
			args[3] = (IntPtr)(second ? 1 : 0);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 41 : 10041, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[4] != IntPtr.Zero;
		}

		public unsafe int Uninstall(string first, string second, string third, int number)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[2] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			args[3] = (IntPtr)number;
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 42 : 10042, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return (int)(args[4].ToInt64() & 4294967295L);
		}

		public unsafe void UnmountMedia(bool flag)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)(flag ? 1 : 0);
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 43 : 10043, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
		}

		public unsafe bool UnregisterIcon(string first, string second)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			int result = handle != IntPtr.Zero ? CallMethod(handle, IsNonWindows() ? 44 : 10044, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (result != 0)
			{
				throw new FuseException(result, GetLastErrorText(handle));
			}
			return args[2] != IntPtr.Zero;
		}
	}
}
