/*
 * Receives events from the native library and reads and writes its numbered properties.
 * DispatchCallback is the single entry the native side calls: it recovers the session from the
 * context pointer, forwards ids 1 to 25 to the IFuseOperations object, serves ids 500 to 506
 * against the registered Stream objects, and returns the native event error code. Each accessor
 * returns a default value when no native instance exists, otherwise calls one typed Get or Set
 * delegate with a fixed property id and index, then raises FuseException on a nonzero status. Text
 * properties use narrow ids and ANSI strings off Windows and ids raised by 10000 with UTF-16 on
 * Windows.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Text;
using App.SystemUtilities;
using System.Security;

namespace CbfsInterop
{
    /// <summary>
    /// The FuseSession class implements the core API functionality.
    /// </summary>
    partial class FuseSession : IDisposable{

        /// <summary>
        /// pStreamPtr points to a 32-bit stream id rather than being the id; the id is read from
        /// that memory and then looked up.
        /// </summary>
        internal Stream GetStreamByHandle(IntPtr pStreamPtr) {
            return GetStreamById(Marshal.ReadInt32(pStreamPtr));
        }

        /// <summary>
        /// An unregistered id yields null; of the stream events only 504 checks for that, and in
        /// the other cases the resulting exception is caught by DispatchCallback and stored as the
        /// event error.
        /// </summary>
        internal Stream GetStreamById(int id) {
            Stream stream = null;
            streams.TryGetValue(id, out stream);
            return stream;
            }

        /// <summary>
        /// Static so one callback serves every session; id is the GCHandle that the constructor
        /// passed to Create as the context pointer, and evtid selects the work, with cparam values
        /// in param and their sizes in cbparam.
        /// </summary>
        internal static unsafe int DispatchCallback(IntPtr id, int evtid, int cparam, IntPtr* param, int* cbparam) {
            
            // Casting the IntPtr back to a GCHandle recovers the session; this needs the handle to
            // be still allocated when the native side calls.
            GCHandle handle = (GCHandle) id;
            FuseSession refobj = ((FuseSession)handle.Target);

			// With no live session or no operations object, the event is reported as succeeded by
			// returning 0, and the event error is not consulted.
			if (refobj == null || refobj.operations == null)
				return 0;

            // Tells the runtime host that the handlers depend on the current OS thread's identity;
            // the finally block ends it on every path, including exceptions.
            Thread.BeginThreadAffinity();
            try {
			// Ids 1 to 25 each go to one handler with the raw argument arrays; decoding param and
			// cbparam is left to the operations object.
			switch (evtid) {
				case 1:
					refobj.operations.FireAccess(cparam, param, cbparam);
					break;
				case 2:
					refobj.operations.FireChmod(cparam, param, cbparam);
					break;
				case 3:
					refobj.operations.FireChown(cparam, param, cbparam);
					break;
				case 4:
					refobj.operations.FireCopyFileRange(cparam, param, cbparam);
					break;
				case 5:
					refobj.operations.FireCreate(cparam, param, cbparam);
					break;
				case 6:
					refobj.operations.FireDestroy(cparam, param, cbparam);
					break;
				case 7:
					refobj.operations.FireError(cparam, param, cbparam);
					break;
				case 8:
					refobj.operations.FireFAllocate(cparam, param, cbparam);
					break;
				case 9:
					refobj.operations.FireFlush(cparam, param, cbparam);
					break;
				case 10:
					refobj.operations.FireFSync(cparam, param, cbparam);
					break;
				case 11:
					refobj.operations.FireGetAttr(cparam, param, cbparam);
					break;
				case 12:
					refobj.operations.FireInit(cparam, param, cbparam);
					break;
				case 13:
					refobj.operations.FireLock(cparam, param, cbparam);
					break;
				case 14:
					refobj.operations.FireMkDir(cparam, param, cbparam);
					break;
				case 15:
					refobj.operations.FireOpen(cparam, param, cbparam);
					break;
				case 16:
					refobj.operations.FireRead(cparam, param, cbparam);
					break;
				case 17:
					refobj.operations.FireReadDir(cparam, param, cbparam);
					break;
				case 18:
					refobj.operations.FireRelease(cparam, param, cbparam);
					break;
				case 19:
					refobj.operations.FireRename(cparam, param, cbparam);
					break;
				case 20:
					refobj.operations.FireRmDir(cparam, param, cbparam);
					break;
				case 21:
					refobj.operations.FireStatFS(cparam, param, cbparam);
					break;
				case 22:
					refobj.operations.FireTruncate(cparam, param, cbparam);
					break;
				case 23:
					refobj.operations.FireUnlink(cparam, param, cbparam);
					break;
				case 24:
					refobj.operations.FireUTime(cparam, param, cbparam);
					break;
				case 25:
					refobj.operations.FireWrite(cparam, param, cbparam);
					break;

                // Ids outside 1 to 25 reach this inner switch, which serves stream requests from
                // the native side; an id it does not list does nothing and the call returns the
                // current event error code.
                default:
					switch (evtid) {
				case 500:
					{
                    // Read: param[0] points to the stream id, param[1] to the native buffer and
                    // cbparam[1] holds its size.
                    Stream source = refobj.GetStreamByHandle(param[0]);
                    // A negative size makes this allocation throw, and the exception is stored as
                    // the event error.
                    byte[] buffer = new byte[cbparam[1]];
					// The count actually read replaces the requested size, so the native side
					// learns how many bytes are valid; at end of stream it is 0.
					cbparam[1] = source.Read(buffer, 0, buffer.Length);
					// The whole buffer is copied, so for a request of 4096 bytes of which the
					// stream returns 100, cbparam[1] becomes 100 and the remaining 3996 copied
					// bytes are zero.
					Marshal.Copy(buffer, 0, param[1], buffer.Length);
					break;
					}
				case 501:
					{
                    // Write: cbparam[1] bytes are copied out of native memory at param[1], written
                    // to the stream, and the same count is reported back as written.
                    Stream target = refobj.GetStreamByHandle(param[0]);
                    byte[] buffer = new byte[cbparam[1]];
                    Marshal.Copy(param[1], buffer, 0, cbparam[1]);
                    target.Write(buffer, 0, buffer.Length);
                    cbparam[1] = buffer.Length;
					break;
					}
				case 502:
					{
                    // Seek: param[1] points to a 64-bit offset that is replaced with the new
                    // position, and param[2] to a 32-bit SeekOrigin (0 Begin, 1 Current, 2 End);
                    // offset -10 with origin 2 on a 100-byte stream writes back 90.
                    Stream stream = refobj.GetStreamByHandle(param[0]);
                    long offset = Marshal.ReadInt64(param[1]);
					SeekOrigin origin = (SeekOrigin) Marshal.ReadInt32(param[2]);
                    // The position is written back as a 64-bit value.
                    Marshal.WriteInt64(param[1], stream.Seek(offset, origin));
					break;
					}
				case 503:
					{
						// Flush: passes straight to the stream; an unknown id ends in an exception
						// that becomes the event error.
						Stream stream = refobj.GetStreamByHandle(param[0]);
						stream.Flush();
						break;
					}
				case 504:
					{
                        // Close: an unknown id is ignored here, so closing the same id twice does
                        // not fail on the lookup.
                        Stream stream = refobj.GetStreamByHandle(param[0]);
                        if (stream != null)
                            stream.Close();
						break;
					}
				case 505:
					{
                        // Event 505 is accepted and does nothing.
                        break;
					}
				case 506:
					{
                        // Length: the stream length is written as 64 bits to the slot at param[1].
                        Stream stream = refobj.GetStreamByHandle(param[0]);
                        // The length is written back as a 64-bit value.
                        Marshal.WriteInt64(param[1], stream.Length);
						break;
					}

			 	}
				// Ends the outer default case once the inner switch has finished.
				break;
            }                   
            }
            catch (Exception ex) {
                // An exception must not unwind into native code, so it becomes the event error.
                refobj.SetEventErrorFrom(ex as FuseException ?? new FuseException(-1, ex.Message));
            }
            finally {
                // Pairs with BeginThreadAffinity above.
                Thread.EndThreadAffinity();
            }

            // The result is whatever event error code the native object now holds, so an exception
            // stored by the catch block reaches the native caller as its nonzero code.
            return refobj.ReadEventErrorCode(refobj.nativeHandle);
        }

        /// <summary>
        /// Property 8000 holds a code page; the method returns the encoding's body name, or null
        /// without a native instance or on any failure.
        /// </summary>
        internal unsafe string GetEncodingName() {
			if (nativeHandle == IntPtr.Zero)
				return null;

            try
            {
				int enc = (int) getInt(nativeHandle, 8000, 0, 0, null);
                // Off Windows a code page of 0 is replaced by 28591, the ISO-8859-1 code page,
                // whose body name is "iso-8859-1".
                if (enc == 0 && IsNonWindows())
                    enc = 28591;
                return System.Text.Encoding.GetEncoding(enc).BodyName;
            }
            catch
            {
                return null;
            }
        }
   
        /// <summary>
        /// Property 8001 is read as an ANSI string pointer; the error code is checked before
        /// decoding because Get reports failure through the last error, not through its result.
        /// </summary>
        internal unsafe string GetStringValue() {
			if (nativeHandle == IntPtr.Zero)
				return null;

			IntPtr ptr = getPointer(nativeHandle, 8001, 0, 0, null);


			int err = getErrorCode(nativeHandle);
            if (err != 0)
                throw new FuseException(err, ReadLastError(nativeHandle));

            return Marshal.PtrToStringAnsi(ptr);
        }

        /// <summary>
        /// Set reports its status directly, so a nonzero result is thrown without reading the error
        /// code separately.
        /// </summary>
        internal void SetStringValue(string val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setString(nativeHandle, 8001, 0, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 1 is a scalar read with index 0; every getter here follows the same call, then
        /// check, then return order.
        /// </summary>
        internal unsafe int GetIntValue() {
			if (nativeHandle == IntPtr.Zero)
				return 0;

            int result = (int) getInt(nativeHandle, 1, 0, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetIntValue(int val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setInt(nativeHandle, 1, 0, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 2 is an array read at the given index; a native index error shows up as a
        /// nonzero last error code.
        /// </summary>
        internal unsafe int GetIndexedInt(int index) {
			if (nativeHandle == IntPtr.Zero)
				return 0;

            int result = (int) getInt(nativeHandle, 2, index, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetIndexedInt(int index, int val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setInt(nativeHandle, 2, index, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 3 is an indexed bool; the getBool return is marshalled from a 4-byte BOOL.
        /// </summary>
        internal unsafe bool GetIndexedBool(int index) {
			if (nativeHandle == IntPtr.Zero)
				return false;

            bool result = (bool) getBool(nativeHandle, 3, index, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetIndexedBool(int index, bool val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setBool(nativeHandle, 3, index, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 4 is read and written as an int at the caller's index.
        /// </summary>
        internal unsafe int GetIndexedCount(int index) {
			if (nativeHandle == IntPtr.Zero)
				return 0;

            int result = (int) getInt(nativeHandle, 4, index, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetIndexedCount(int index, int val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setInt(nativeHandle, 4, index, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Without a native instance the result is the empty string rather than null.
        /// </summary>
        internal unsafe string GetIndexedText(int index) {
			if (nativeHandle == IntPtr.Zero)
				return "";

            // Windows reads the wide form at id 10005, other platforms the narrow form at id 5;
            // the decoding on return uses the same test so pointer and decoder match.
            IntPtr ptr = IsNonWindows() ? getPointer(nativeHandle, 5, index, 0, null) : getWideString(nativeHandle, 10005, index, 0, null);


			int err = getErrorCode(nativeHandle);
            if (err != 0)
                throw new FuseException(err, ReadLastError(nativeHandle));

            return !IsNonWindows() ? Marshal.PtrToStringUni(ptr) : Marshal.PtrToStringAnsi(ptr);
        }

        /// <summary>
        /// Text is written as ANSI at id 5 off Windows and as UTF-16 at id 10005 on Windows.
        /// </summary>
        internal void SetIndexedText(int index, string val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = IsNonWindows() ? setString(nativeHandle, 5, index, val, 0) : setText(nativeHandle, 10005, index, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 6 is a scalar int read at index 0.
        /// </summary>
        internal unsafe int GetTimeoutValue() {
			if (nativeHandle == IntPtr.Zero)
				return 0;

            int result = (int) getInt(nativeHandle, 6, 0, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetTimeoutValue(int val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setInt(nativeHandle, 6, 0, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 7 is an indexed int.
        /// </summary>
        internal unsafe int GetRetryCount(int index) {
			if (nativeHandle == IntPtr.Zero)
				return 0;

            int result = (int) getInt(nativeHandle, 7, index, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetRetryCount(int index, int val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setInt(nativeHandle, 7, index, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 8 is an indexed bool.
        /// </summary>
        internal unsafe bool GetEnabledFlag(int index) {
			if (nativeHandle == IntPtr.Zero)
				return false;

            bool result = (bool) getBool(nativeHandle, 8, index, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetEnabledFlag(int index, bool val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setBool(nativeHandle, 8, index, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 9 is an indexed int.
        /// </summary>
        internal unsafe int GetBufferSize(int index) {
			if (nativeHandle == IntPtr.Zero)
				return 0;

            int result = (int) getInt(nativeHandle, 9, index, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetBufferSize(int index, int val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setInt(nativeHandle, 9, index, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 10 follows the same narrow and wide split as property 5, using 10010 on
        /// Windows.
        /// </summary>
        internal unsafe string GetIndexedName(int index) {
			if (nativeHandle == IntPtr.Zero)
				return "";

            IntPtr ptr = IsNonWindows() ? getPointer(nativeHandle, 10, index, 0, null) : getWideString(nativeHandle, 10010, index, 0, null);


			int err = getErrorCode(nativeHandle);
            if (err != 0)
                throw new FuseException(err, ReadLastError(nativeHandle));

            return !IsNonWindows() ? Marshal.PtrToStringUni(ptr) : Marshal.PtrToStringAnsi(ptr);
        }

        internal void SetIndexedName(int index, string val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = IsNonWindows() ? setString(nativeHandle, 10, index, val, 0) : setText(nativeHandle, 10010, index, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 11 is a scalar bool; without a native instance it reads as false.
        /// </summary>
        internal unsafe bool IsReady() {
			if (nativeHandle == IntPtr.Zero)
				return false;

            bool result = (bool) getBool(nativeHandle, 11, 0, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetReady(bool val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setBool(nativeHandle, 11, 0, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Property 12 goes through the small-int delegates, which share the Get and Set exports
        /// with the int ones.
        /// </summary>
        internal unsafe int GetWorkerCount() {
			if (nativeHandle == IntPtr.Zero)
				return 0;

            int result = (int) getSmallInt(nativeHandle, 12, 0, 0, null);
            int ret_code = getErrorCode(nativeHandle);
            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));

            return result;
        }


        internal void SetWorkerCount(int val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setSmallInt(nativeHandle, 12, 0, val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        internal unsafe long GetTotalBytes() {
			if (nativeHandle == IntPtr.Zero)
				return 0;

			// The value arrives through the pointer to this local, not through getLong's return
			// value, which is ignored; for a native value of 5000000000 val holds 5000000000 after
			// the call.
			long val = 0;
            getLong(nativeHandle, 13, 0, 0, &val);


			int err = getErrorCode(nativeHandle);
            if (err != 0)
                throw new FuseException(err, ReadLastError(nativeHandle));

            return val;
        }


        internal void SetTotalBytes(long val) {
			if (nativeHandle == IntPtr.Zero)
				return;

            int ret_code = setLong(nativeHandle, 13, 0, ref val, 0);

            if (ret_code != 0)
                throw new FuseException(ret_code, ReadLastError(nativeHandle));
        }

        /// <summary>
        /// Returns the router created in the constructor.
        /// </summary>
        internal EventRouter GetEvents() {
			return eventRouter;
        }

        /// <summary>
        /// Returns the binder created in the constructor.
        /// </summary>
        internal SessionBinder GetBindings() {
			return sessionBinder;
        }


        /// <summary>
        /// Calls an import with a zero handle only to force the runtime to load the library;
        /// DllNotFoundException means it could not be found, while any other exception still counts
        /// as available.
        /// </summary>
        private bool IsLibraryAvailable(){
			try
			{
                AndroidSetString(IntPtr.Zero, 8007, 0, "", 0);
			}
			catch (DllNotFoundException)
			{
				return false;
			}
			catch (Exception)
			{
			}
			return true;
		}

        /// <summary>
        /// Decodes a null-terminated native string with the session's encoding, falling back to
        /// UTF-8 when none can be read; a null pointer or a zero first byte gives the empty string.
        /// </summary>
        private unsafe string DecodeNativeString(IntPtr lpPtr)
		{
			if (lpPtr == IntPtr.Zero)
				return "";
			string enc = GetEncodingName();
            if (enc == null)
                enc = "utf-8";

			int cnt = 0;
			byte* dp = (byte *) lpPtr;

			// Counts bytes up to the terminator, so for the bytes 0x41 0x42 0x00 cnt ends at 2 and
			// two bytes are decoded.
			while (*(dp + cnt) != 0)
				cnt++;

			if (cnt == 0)
				return string.Empty;

			byte[] buf = new byte[cnt];
			Marshal.Copy(lpPtr, buf, 0, cnt);

			string result;

			try {
				result = System.Text.Encoding.GetEncoding(enc).GetString(buf);
			} catch (Exception) {
                // If the encoding name is unknown, the ANSI decoder reads the same bytes instead.
                result = Marshal.PtrToStringAnsi(lpPtr);
			}

            return result;
		}

        /// <summary>
        /// Cached platform test, computed on first use and reused for the life of the process.
        /// </summary>
        static System.Nullable<bool> isNonWindows = null;

        /// <summary>
        /// Two threads calling at once may both compute the value, but they store the same result.
        /// </summary>
        private static bool IsNonWindows()
        {
            if (isNonWindows == null){
                isNonWindows = !(RuntimeInformation.IsOSPlatform(OSPlatform.Windows));
            }
            return (bool)isNonWindows;
        }
	}
}
