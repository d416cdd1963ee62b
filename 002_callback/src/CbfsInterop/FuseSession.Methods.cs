using System;

namespace CbfsInterop
{
    /// <summary>
    /// The method wrappers (TorbeLor_FUSE_Do) and the release, ported from the v24 copy
    /// (Cbfs/Nfs/Connect/FuseObject.cs) with that copy's ids; CloseHandle, which no copy has, takes
    /// the next free id (24).
    /// </summary>
    partial class FuseSession : IDisposable
    {
        /// <summary>
        /// Ported from the v24 copy's release. The disposed flag makes a repeated Dispose, or the
        /// finalizer after Dispose, do nothing. The native object is destroyed before the GC
        /// handle is freed, so a callback during shutdown can still resolve its owner.
        /// </summary>
        private void ReleaseNative(bool disposing)
        {
            if(!this.disposed)
            {
                lock(this)
                {
                    if(nativeHandle != IntPtr.Zero)
                        destroyInstance(nativeHandle);
                    nativeHandle = IntPtr.Zero;
                    if(this.selfHandle.IsAllocated)
                        if (this.selfHandle.IsAllocated) this.selfHandle.Free();
                }
            }
            this.disposed = true;
        }

        public unsafe void AddDeniedProcess(String name, int value, bool flag, int option)
        {
            // The slot arrays hold one more entry than the parameter count passed to Do. Here 4
            // inputs go in slots 0 to 3, and slot 4 is left spare.
            IntPtr* parameters = stackalloc IntPtr[5];
            Int32* sizes = stackalloc Int32[5];
            Int32 errorCode;
            for(int i = 0; i <= 4; i++)
            {
                sizes[i] = 0;
            }
            *parameters = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            // Small integers and flags are packed directly into the pointer slot, not passed
            // through allocated memory.
            parameters[1] = (IntPtr)value;
            parameters[2] = (IntPtr)((flag)? 1 : 0);
            parameters[3] = (IntPtr)option;
            // Windows uses method ids offset by 10000 from the Unix ids (2 becomes 10002). The
            // offset goes with the UTF-16 string encoding chosen above. If there is no native
            // object, errorCode stays 0 and nothing is done.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 2 : 10002, 4, parameters, sizes, null) : 0;
            // The unmanaged copy of the name is freed right after the call, so it is valid only
            // for the duration of the Do call. It is freed before the error check so it is not
            // leaked when an exception follows.
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
        }

        public unsafe void AddGrantedProcess(String name, int value, bool flag, int option)
        {
            IntPtr* parameters = stackalloc IntPtr[5];
            Int32* sizes = stackalloc Int32[5];
            Int32 errorCode;
            for(int i = 0; i <= 4; i++)
            {
                sizes[i] = 0;
            }
            *parameters = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            parameters[1] = (IntPtr)value;
            parameters[2] = (IntPtr)((flag)? 1 : 0);
            parameters[3] = (IntPtr)option;
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 3 : 10003, 4, parameters, sizes, null) : 0;
            // This mirrors AddDeniedProcess but uses method 3, or 10003 on Windows. The name is
            // freed before the error check.
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
        }

        public unsafe void CloseHandle(Int64 handle)
        {
            // No v24 copy has this method; it follows the one-input pattern of the others, with
            // the 64-bit handle in an 8-byte block, and takes the next free id (24).
            IntPtr* parameters = stackalloc IntPtr[2];
            Int32* sizes = stackalloc Int32[2];
            Int32 errorCode;
            for(int i = 0; i <= 1; i++)
            {
                sizes[i] = 0;
            }
            parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], handle);
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 24 : 10024, 1, parameters, sizes, null) : 0;
            if((parameters[0]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((parameters[0]));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
        }

        public unsafe String Config(String name)
        {
            // These two names are answered from the native last-error state directly, without a Do
            // call.
            if(name == "LastError")
                return ReadLastError(nativeHandle);
            if(name == "LastErrorCode")
                return ReadLastErrorCode(nativeHandle).ToString();
            IntPtr* parameters = stackalloc IntPtr[2];
            Int32* sizes = stackalloc Int32[2];
            Int32 errorCode;
            for(int i = 0; i <= 1; i++)
            {
                sizes[i] = 0;
            }
            *parameters = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0");
            // When there is no native object, the call is skipped and errorCode stays 0, so no
            // exception is thrown.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, 4, 1, parameters, sizes, null) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi((IntPtr)parameters[1]);
        }

        public unsafe Int32 FileTimeToNanoseconds(DateTime value)
        {
            IntPtr* parameters = stackalloc IntPtr[2];
            Int32* sizes = stackalloc Int32[2];
            Int32 errorCode;
            for(int i = 0; i <= 1; i++)
            {
                sizes[i] = 0;
            }
            // 64-bit inputs go through an 8-byte unmanaged block instead of a pointer slot, so the
            // full value also fits in a 32-bit process where IntPtr is 4 bytes.
            parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], ToFileTimeValue(value));
            // A zero handle skips the call and returns the low bits of slot 1.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 5 : 10005, 1, parameters, sizes, null) : 0;
            if((parameters[0]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((parameters[0]));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            // The result comes back in the spare slot, and only its low 32 bits are kept. For
            // example, a slot holding 0xFFFFFFFF becomes -1.
            return (Int32)(((long)(parameters[1]) & 0xffffffff));
        }

        public unsafe Int64 FileTimeToUnixTime(DateTime value)
        {
            IntPtr* parameters = stackalloc IntPtr[2];
            Int32* sizes = stackalloc Int32[2];
            Int32 errorCode;
            for(int i = 0; i <= 1; i++)
            {
                sizes[i] = 0;
            }
            parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], ToFileTimeValue(value));
            Int64 result = 0;
            // This variant receives its 64-bit result through the last Do argument instead of a
            // slot.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 6 : 10006, 1, parameters, sizes, &result) : 0;
            if((parameters[0]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((parameters[0]));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            return result;
        }

        public unsafe Int32 FillDir(Int64 fillerContext, Int64 offset, String name, Int64 ino, int mode, int uid, int gid, int linkCount, Int64 size, DateTime ATime, DateTime MTime, DateTime CTime)
        {
            // There are 12 inputs in slots 0 to 11 (v26 added the offset in slot 1), and slot 12
            // is the result slot read at the end.
            IntPtr* parameters = stackalloc IntPtr[13];
            Int32* sizes = stackalloc Int32[13];
            Int32 errorCode;
            for(int i = 0; i <= 12; i++)
            {
                sizes[i] = 0;
            }
            parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], fillerContext);
            parameters[1] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[1], offset);
            parameters[2] = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            parameters[3] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[3], ino);
            // Mode, user id, group id and link count are packed inline in slots 4 to 7. Only the
            // allocated slots 0 to 3 and 8 to 11 are freed below.
            parameters[4] = (IntPtr)mode;
            parameters[5] = (IntPtr)uid;
            parameters[6] = (IntPtr)gid;
            parameters[7] = (IntPtr)linkCount;
            parameters[8] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[8], size);
            parameters[9] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            // Times go through ToFileTimeValue, so any instant before 1601 UTC is sent as 0.
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[9], ToFileTimeValue(ATime));
            parameters[10] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[10], ToFileTimeValue(MTime));
            parameters[11] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[11], ToFileTimeValue(CTime));
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 7 : 10007, 12, parameters, sizes, null) : 0;
            for(int i = 0; i <= 11; i++)
            {
                if(i < 4 || i > 7) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[i]);
            }
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            // Only the low 32 bits of result slot 12 are returned.
            return (Int32)(((long)(parameters[12]) & 0xffffffff));
        }

        public unsafe Int32 GetDriverStatus(String value)
        {
            IntPtr* parameters = stackalloc IntPtr[2];
            Int32* sizes = stackalloc Int32[2];
            Int32 errorCode;
            for(int i = 0; i <= 1; i++)
            {
                sizes[i] = 0;
            }
            *parameters = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(value + "\0");
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 8 : 10008, 1, parameters, sizes, null) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            // Only the low 32 bits of the result slot are returned.
            return (Int32)(((long)(parameters[1]) & 0xffffffff));
        }

        public unsafe Int64 GetDriverVersion(String value)
        {
            IntPtr* parameters = stackalloc IntPtr[2];
            Int32* sizes = stackalloc Int32[2];
            Int32 errorCode;
            for(int i = 0; i <= 1; i++)
            {
                sizes[i] = 0;
            }
            *parameters = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(value + "\0");
            Int64 result = 0;
            // The 64-bit result arrives through the last Do argument.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 9 : 10009, 1, parameters, sizes, &result) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            return result;
        }

        public unsafe Int32 GetGid()
        {
            IntPtr* parameters = stackalloc IntPtr[1];
            Int32* sizes = stackalloc Int32[1];
            Int32 errorCode;
            for(int i = 0; i <= 0; i++)
            {
                sizes[i] = 0;
            }
            // With zero inputs, the engine writes the result into slot 0.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 10 : 10010, 0, parameters, sizes, null) : 0;
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            // Only the low 32 bits of slot 0 are returned.
            return (Int32)(((long)(*parameters) & 0xffffffff));
        }

        public unsafe Int32 GetOriginatorProcessId()
        {
            IntPtr* parameters = stackalloc IntPtr[1];
            Int32* sizes = stackalloc Int32[1];
            Int32 errorCode;
            for(int i = 0; i <= 0; i++)
            {
                sizes[i] = 0;
            }
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 11 : 10011, 0, parameters, sizes, null) : 0;
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            return (Int32)(((long)(*parameters) & 0xffffffff));
        }

        public unsafe String GetOriginatorProcessName()
        {
            IntPtr* parameters = stackalloc IntPtr[1];
            Int32* sizes = stackalloc Int32[1];
            Int32 errorCode;
            for(int i = 0; i <= 0; i++)
            {
                sizes[i] = 0;
            }
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 12 : 10012, 0, parameters, sizes, null) : 0;
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            // The returned string is read from a pointer the engine placed in slot 0. That pointer
            // is not freed here. The text is UTF-16 on Windows and ANSI elsewhere.
            return (IsNonWindows())? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*parameters) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*parameters);
        }

        public unsafe Int32 GetOriginatorThreadId()
        {
            IntPtr* parameters = stackalloc IntPtr[1];
            Int32* sizes = stackalloc Int32[1];
            Int32 errorCode;
            for(int i = 0; i <= 0; i++)
            {
                sizes[i] = 0;
            }
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 13 : 10013, 0, parameters, sizes, null) : 0;
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            return (Int32)(((long)(*parameters) & 0xffffffff));
        }

        public unsafe Int64 GetOriginatorToken()
        {
            IntPtr* parameters = stackalloc IntPtr[1];
            Int32* sizes = stackalloc Int32[1];
            Int32 errorCode;
            for(int i = 0; i <= 0; i++)
            {
                sizes[i] = 0;
            }
            Int64 result = 0;
            // The 64-bit result arrives through the last Do argument, not the slot.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 14 : 10014, 0, parameters, sizes, &result) : 0;
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            return result;
        }

        public unsafe Int32 GetUid()
        {
            IntPtr* parameters = stackalloc IntPtr[1];
            Int32* sizes = stackalloc Int32[1];
            Int32 errorCode;
            for(int i = 0; i <= 0; i++)
            {
                sizes[i] = 0;
            }
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 15 : 10015, 0, parameters, sizes, null) : 0;
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            return (Int32)(((long)(*parameters) & 0xffffffff));
        }

        public unsafe void Initialize(String path)
        {
            IntPtr* parameters = stackalloc IntPtr[2];
            Int32* sizes = stackalloc Int32[2];
            Int32 errorCode;
            for(int i = 0; i <= 1; i++)
            {
                sizes[i] = 0;
            }
            *parameters = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            // The path is freed after the call regardless of the outcome.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 16 : 10016, 1, parameters, sizes, null) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
        }

        public unsafe Int32 Install(String source, String destination, String data, int flags)
        {
            IntPtr* parameters = stackalloc IntPtr[5];
            Int32* sizes = stackalloc Int32[5];
            Int32 errorCode;
            for(int i = 0; i <= 4; i++)
            {
                sizes[i] = 0;
            }
            parameters[0] = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(source + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(source + "\0");
            parameters[1] = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(destination + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(destination + "\0");
            // A null source, destination or data string is sent as an empty string, for the same
            // reason as with the option name.
            parameters[2] = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(data + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(data + "\0");
            parameters[3] = (IntPtr)flags;
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 17 : 10017, 4, parameters, sizes, null) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if((parameters[1]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[1]);
            if((parameters[2]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[2]);
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            // Slots 0 to 3 are the inputs, and the low 32 bits of slot 4 are the result.
            return (Int32)(((long)(parameters[4]) & 0xffffffff));
        }

        public unsafe void Mount(String path)
        {
            IntPtr* parameters = stackalloc IntPtr[2];
            Int32* sizes = stackalloc Int32[2];
            Int32 errorCode;
            for(int i = 0; i <= 1; i++)
            {
                sizes[i] = 0;
            }
            *parameters = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            // The path is freed after the call regardless of the outcome.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 18 : 10018, 1, parameters, sizes, null) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
        }

        public unsafe void RemoveDeniedProcess(String path, int mode)
        {
            IntPtr* parameters = stackalloc IntPtr[3];
            Int32* sizes = stackalloc Int32[3];
            Int32 errorCode;
            for(int i = 0; i <= 2; i++)
            {
                sizes[i] = 0;
            }
            *parameters = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            parameters[1] = (IntPtr)mode;
            // The mode is packed inline in slot 1.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 19 : 10019, 2, parameters, sizes, null) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
        }

        public unsafe void RemoveGrantedProcess(String path, int owner)
        {
            IntPtr* parameters = stackalloc IntPtr[3];
            Int32* sizes = stackalloc Int32[3];
            Int32 errorCode;
            for(int i = 0; i <= 2; i++)
            {
                sizes[i] = 0;
            }
            *parameters = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            parameters[1] = (IntPtr)owner;
            // The owner id is packed inline in slot 1.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 20 : 10020, 2, parameters, sizes, null) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
        }

        public unsafe Int32 Uninstall(String source, String destination, String data, int flags)
        {
            IntPtr* parameters = stackalloc IntPtr[5];
            Int32* sizes = stackalloc Int32[5];
            Int32 errorCode;
            for(int i = 0; i <= 4; i++)
            {
                sizes[i] = 0;
            }
            parameters[0] = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(source + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(source + "\0");
            parameters[1] = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(destination + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(destination + "\0");
            // A null source, destination or data string is sent as an empty string.
            parameters[2] = (IsNonWindows())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(data + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(data + "\0");
            parameters[3] = (IntPtr)flags;
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 21 : 10021, 4, parameters, sizes, null) : 0;
            if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
            if((parameters[1]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[1]);
            if((parameters[2]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[2]);
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            // Slots 0 to 3 are the inputs, and the low 32 bits of slot 4 are the result.
            return (Int32)(((long)(parameters[4]) & 0xffffffff));
        }

        public unsafe DateTime UnixTimeToFileTime(Int64 value, int kind)
        {
            IntPtr* parameters = stackalloc IntPtr[3];
            Int32* sizes = stackalloc Int32[3];
            Int32 errorCode;
            for(int i = 0; i <= 2; i++)
            {
                sizes[i] = 0;
            }
            parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], value);
            parameters[1] = (IntPtr)kind;
            Int64 result = 0;
            // The 64-bit value is passed through an allocated block, and the kind is packed inline
            // in slot 1.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 22 : 10022, 2, parameters, sizes, &result) : 0;
            if((parameters[0]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((parameters[0]));
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
            // The result is read as a UTC file time, so the returned DateTime has Kind Utc. A
            // negative value makes FromFileTimeUtc throw ArgumentOutOfRangeException.
            return DateTime.FromFileTimeUtc(result);
        }

        public unsafe void Unmount()
        {
            IntPtr* parameters = stackalloc IntPtr[1];
            Int32* sizes = stackalloc Int32[1];
            Int32 errorCode;
            for(int i = 0; i <= 0; i++)
            {
                sizes[i] = 0;
            }
            // There are no inputs. With no native object, this does nothing and does not throw.
            errorCode = (nativeHandle != IntPtr.Zero)? invokeMethod(nativeHandle, (IsNonWindows())? 23 : 10023, 0, parameters, sizes, null) : 0;
            if(errorCode != 0)
                throw new FuseException(errorCode, ReadLastError(nativeHandle));
        }
    }
}
