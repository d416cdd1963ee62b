/*
 * Wraps one native monitor object in a managed class. The constructor picks a table of native
 * entry points and stores it in static delegate fields. It then creates the native object, passing
 * a GCHandle to itself as callback context, and sends an initial setting. Property accessors pass
 * numeric ids to the shared Get and Set entry points, and method wrappers marshal arguments into a
 * pointer array for the Do entry point; both turn nonzero native codes into RegistryException.
 * Native callbacks come back through HandleCallback, which serves stream requests or forwards
 * event ids, and stores any exception as the event error it then returns. Release destroys the
 * native object and frees the context handle.
 */
namespace App.RecordLists {
    /// <summary>
    /// Dispose and the finalizer both go through Release, and the disposed flag makes a second
    /// Release a no-op, so calling Dispose more than once is harmless.
    /// </summary>
    internal class CbfsMonitor : System.IDisposable {
        /// <summary>
        /// These static fields are the call table used by every accessor and wrapper in the class.
        /// Because they are static, each construction reassigns them for every instance in the
        /// process. A branch of the constructor must bind them before the first native call, or
        /// that call hits a null delegate.
        /// </summary>
        public static MonitorCreateDelegate CreateMonitor;

        public static MonitorDestroyDelegate DestroyMonitor;

        public static CheckIndexDelegate CheckIndex;

        public static GetStatusDelegate GetIntProperty;

        public static GetIntDelegate GetIntValue;

        public static GetHandleDelegate GetLongHandle;

        public static GetBoolDelegate GetBoolProperty;

        public static GetPointerDelegate GetStringPointer;

        public static GetValueDelegate GetWideStringPointer;

        public static GetBufferDelegate GetBufferPointer;

        public static SetIntDelegate SetIntProperty;

        public static SetIntPropertyDelegate SetIntPropertyEx;

        public static SetLongDelegate SetLongProperty;

        public static SetBoolDelegate SetBoolProperty;

        public static SetAnsiStringDelegate SetAnsiStringProperty;

        public static SetWideStringDelegate SetWideStringProperty;

        public static SetHandleDelegate SetHandleProperty;

        public static DoMethodDelegate DoMethod;

        public static AnsiEvtStrDelegate AnsiEvtStr;

        public static WideEvtStrDelegate WideEvtStr;

        public static GetLastErrorCodeDelegate GetLastErrorCodeFn;

        public static GetLastErrorDelegate GetLastErrorFn;

        public static SetLastErrorDelegate SetLastErrorFn;

        public static GetEventErrorCodeDelegate GetEventErrorCodeFn;

        public static GetEventErrorDelegate GetEventErrorFn;

        public static SetEventErrorDelegate SetEventErrorFn;

        /// <summary>
        /// Its IntPtr form is handed to CreateMonitor as the context value, and HandleCallback
        /// converts that value back into this instance. It keeps the instance reachable until
        /// Release frees it.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle selfHandle;

        /// <summary>
        /// Set from the constructor's first argument by a cast to _oE. HandleCallback calls its
        /// Fire methods for event ids 1 to 41, and when it is null every callback returns 0 without
        /// dispatch.
        /// </summary>
        private _oE events;

        /// <summary>
        /// Set only at the end of Release, so it is checked before the lock and short-circuits
        /// repeated Dispose calls and a later finalizer run.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Both objects are built with this instance at the end of the constructor and are only
        /// handed out by GetPrimarySink and GetSecondarySink.
        /// </summary>
        private _KL primarySink;

        private _xU secondarySink;

        public string ProductName = "CydaVik";

        public string ProductVersion = "0";

        /// <summary>
        /// Zero means the native object was never created or has been released. Property accessors
        /// return a default or do nothing when it is zero, and method wrappers skip the Do call and
        /// leave the code at 0.
        /// </summary>
        private nint handle = System.IntPtr.Zero;

        /// <summary>
        /// Passed to CreateMonitor as the native callback. Holding the delegate in an instance
        /// field keeps it from being garbage collected while the native object can still call
        /// through it.
        /// </summary>
        private unsafe _gu callbackSink = new _gu(HandleCallback);

        private bool enabled = true;

        /// <summary>
        /// Maps 32-bit stream ids to managed streams for callbacks 500 to 506. The native side
        /// supplies a pointer to the id, and an id with no entry yields null.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.IO.Stream> streams = new System.Collections.Generic.Dictionary<int, System.IO.Stream>();

        /// <summary>
        /// The constructor binds the native table, casts eventSink to _oE, allocates the context
        /// handle, creates the native object, and passes setting to property 8007, in that order. A
        /// failed cast throws InvalidCastException before any native object exists. The owner
        /// argument is not used by the code shown.
        /// </summary>
        public unsafe CbfsMonitor(object eventSink, object owner, string setting) : base() {

            // When the first guard call returns true, the result of IsArmLibraryPresent picks
            // which of the two Linux kinds is passed to the second guard call. The probe only
            // changes that kind value.
            if (cbf240__E.PlatformGuard._FK()) {
                cbf240__E.PlatformGuard._2A(IsArmLibraryPresent() ? cbf240__E.PlatformGuard.PlatformKind.LinuxArm : cbf240__E.PlatformGuard.PlatformKind.Linux);
            }

            // These checks throw before any native object or handle exists, so nothing needs
            // cleanup on these paths. Each message names the platform that is refused.
            if (cbf240__E.PlatformGuard._iB()) {
                throw new RegistryException(-1, "Fatal error: CBMonitor is not available on Linux");
            }

            if (cbf240__E.PlatformGuard._IJ()) {
                throw new RegistryException(-1, "Fatal error: CBMonitor is not available on Android");
            }

            // This branch binds the entry points imported from "__Internal", and it runs only
            // after its nested checks, each of which throws with its own message.
            if (cbf240__E.PlatformGuard._qA()) {
                if (cbf240__E.PlatformGuard._qA()) {
                    throw new RegistryException(-1, "Fatal error: CBMonitor is not available on iOS");
                }

                if (cbf240__E.PlatformGuard._3l()) {
                    throw new RegistryException(-1, "Fatal error: CBMonitor is not available with macOS Catalyst API");
                }

                // The same member names are bound as in the Windows branch, so the rest of the
                // class calls through the table without knowing which import set is active.
                CreateMonitor = IosCreate;
                DestroyMonitor = IosDestroy;
                CheckIndex = IosCheckIndex;
                GetIntProperty = IosGetInt;
                GetIntValue = IosGetIntValue;
                GetLongHandle = IosGetLong;
                GetBoolProperty = IosGetBool;
                GetStringPointer = IosGetAnsiPointer;
                GetWideStringPointer = IosGetWidePointer;
                GetBufferPointer = IosGetBuffer;
                SetIntProperty = IosSetInt;
                SetIntPropertyEx =  IosSetIntEx;
                SetLongProperty = IosSetLong;
                SetBoolProperty = IosSetBool;
                SetAnsiStringProperty = IosSetAnsiString;
                SetWideStringProperty = IosSetWideString;
                SetHandleProperty = IosSetHandle;
                DoMethod = IosDo;
                AnsiEvtStr = IosAnsiEvtStr;
                WideEvtStr = IosWideEvtStr;
                GetLastErrorCodeFn = IosGetLastErrorCode;
                GetLastErrorFn = IosGetLastError;
                SetLastErrorFn = IosSetLastError;
                GetEventErrorCodeFn = IosGetEventErrorCode;
                GetEventErrorFn = IosGetEventError;
                SetEventErrorFn = IosSetEventError;

            } else if (cbf240__E.PlatformGuard._eG() || cbf240__E.PlatformGuard._3l()) {
                throw new RegistryException(-1, "Fatal error: CBMonitor is not available on macOS");
            }  else {

                // GetIntValue and SetIntPropertyEx are bound to imports with the same entry points
                // and signatures as GetIntProperty and SetIntProperty. Property 27, which uses
                // them, therefore reaches the same native functions.
                CreateMonitor = WinCreate;
                DestroyMonitor = WinDestroy;
                CheckIndex = WinCheckIndex;
                GetIntProperty = WinGetInt;
                GetIntValue = WinGetIntValue;
                GetLongHandle = WinGetLong;
                GetBoolProperty = WinGetBool;
                GetStringPointer = WinGetAnsiPointer;
                GetWideStringPointer = WinGetWidePointer;
                GetBufferPointer = WinGetBuffer;
                SetIntProperty = WinSetInt;
                SetIntPropertyEx =  WinSetIntEx;
                SetLongProperty = WinSetLong;
                SetBoolProperty = WinSetBool;
                SetAnsiStringProperty = WinSetAnsiString;
                SetWideStringProperty = WinSetWideString;
                SetHandleProperty = WinSetHandle;
                DoMethod = WinDo;
                AnsiEvtStr = WinAnsiEvtStr;
                WideEvtStr = WinWideEvtStr;
                GetLastErrorCodeFn = WinGetLastErrorCode;
                GetLastErrorFn = WinGetLastError;
                SetLastErrorFn = WinSetLastError;
                GetEventErrorCodeFn = WinGetEventErrorCode;
                GetEventErrorFn = WinGetEventError;
                SetEventErrorFn = WinSetEventError;
            }

            events = (_oE)eventSink;
            // The handle must exist before CreateMonitor, because its IntPtr value is the context
            // that the native object hands back on every callback.
            selfHandle = System.Runtime.InteropServices.GCHandle.Alloc(this);
            // The options argument is 0 off Windows and 1 on Windows, and the key argument is
            // null. The callback delegate and context are fixed for the life of the native object.
            handle = CreateMonitor(callbackSink, (nint)selfHandle, null, IsNonWindows() ? 0 : 1);
            // A zero pointer means creation failed, and construction stops with this exception
            // before the initial setting or the sink objects are made.
            if (handle == System.IntPtr.Zero) throw new RegistryException(-1, "Fatal error: cannot create internal object.");

            // Property 8007 receives the setting string through the ANSI Set import on every
            // platform. The same property id is used by the library presence probe.
            SetAnsiStringProperty(handle, 8007, 0, setting, 0);

            // The sink objects are created only after the native object and its initial setting
            // exist, so they receive a fully created instance.
            primarySink = new _KL(this);
            secondarySink = new _xU(this);   
        }

        /// <summary>
        /// This runs only when Dispose was never called, because Dispose suppresses finalization;
        /// it frees native state through the same Release path.
        /// </summary>
        ~CbfsMonitor() {
            Release(false);
        }

        /// <summary>
        /// Computed once at type initialization. Every choice in this class between ANSI and UTF-16
        /// marshaling, and between base and 10000-offset ids, reads this value, so that choice
        /// never changes while the process runs.
        /// </summary>
        private static bool nonWindows = DetectNonWindows();

        private static bool DetectNonWindows() {
            return !System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows);
        }

        private static bool IsNonWindows() {
            return nonWindows;
        }

        public void Dispose() {
            // Dispose of the managed and unmanaged resources.
            Release(true);

            System.GC.SuppressFinalize(this); // Ask the garbage collector not to call the object's Finalize method.
        }

        /// <summary>
        /// The disposing argument does not change what is freed: both the native object and the
        /// context handle are released on either path. Afterwards handle is zero, so getters return
        /// defaults, setters do nothing, and wrappers skip native calls.
        /// </summary>
        public void Release(bool disposing) {
            if (disposed) {
                return;
            }

            // The lock serializes two Release calls that both pass the disposed check. The first
            // destroys the object and zeroes handle, so the second sees zero and skips
            // DestroyMonitor, and IsAllocated stops a second Free.
            lock (this) {
                if (handle != System.IntPtr.Zero) {
                    DestroyMonitor(handle);
                }

                handle = System.IntPtr.Zero;
                // After Free, the context value given to CreateMonitor no longer refers to this
                // instance.
                if (selfHandle.IsAllocated) selfHandle.Free();
            }

            disposed = true;
        }

        /// <summary>
        /// The argument is the address of a 32-bit id, not the id itself. The id is read from that
        /// address and then looked up in streams.
        /// </summary>
        internal System.IO.Stream GetStreamByHandle(nint streamHandle) {
            return GetStreamById(System.Runtime.InteropServices.Marshal.ReadInt32(streamHandle));
        }

        /// <summary>
        /// TryGetValue leaves stream null for an unregistered id, so callers get null rather than
        /// an exception.
        /// </summary>
        internal System.IO.Stream GetStreamById(int id) {
            System.IO.Stream stream = null;
            streams.TryGetValue(id, out stream);
            return stream;
        }

        /// <summary>
        /// This is the static target of callbackSink. The context argument is the IntPtr form of
        /// selfHandle, eventId selects the action, and values and sizes are parallel arrays holding
        /// paramCount native arguments and their sizes. The return value is the native object's
        /// event error code read after handling, so an error stored by the catch block reaches the
        /// native caller.
        /// </summary>
        internal static unsafe int HandleCallback(nint context, int eventId, int paramCount, nint* values, int* sizes) {
            CbfsMonitor monitor = (CbfsMonitor)((System.Runtime.InteropServices.GCHandle)context).Target;
            // With no instance or no _oE sink, nothing is dispatched, and 0 is returned without
            // reading or changing the native event error.
            if (monitor == null || monitor.events == null) return 0;

            // This tells the host that the handler depends on the current OS thread. The matching
            // EndThreadAffinity sits in finally, so it runs even when a handler throws.
            System.Threading.Thread.BeginThreadAffinity();
            try {
            switch (eventId) {
                // Stream Methods
                case 500: {
                    // Read request: sizes[1] is the byte count asked for and values[1] is the
                    // native buffer. sizes[1] is overwritten with the count the stream returned,
                    // while the copy writes the whole array. For example, a 4096-byte request on a
                    // stream with 100 bytes left sets sizes[1] to 100 and copies 4096 bytes, of
                    // which the first 100 are data.
                    System.IO.Stream stream = monitor.GetStreamByHandle(values[0]);
                    byte[] buffer = new byte[sizes[1]];
                    sizes[1] = stream.Read(buffer, 0, buffer.Length);
                    System.Runtime.InteropServices.Marshal.Copy(buffer, 0, values[1], buffer.Length);
                    break;
                }
                case 501:
                {
                    // Write request: sizes[1] bytes are copied from the native buffer at values[1]
                    // into a managed array and written in one call. sizes[1] is then set to that
                    // same length, which reports the whole block as written.
                    System.IO.Stream stream = monitor.GetStreamByHandle(values[0]);
                    byte[] buffer = new byte[sizes[1]];
                    System.Runtime.InteropServices.Marshal.Copy(values[1], buffer, 0, sizes[1]);
                    stream.Write(buffer, 0, buffer.Length);
                    sizes[1] = buffer.Length;
                    break;
                }
                case 502:
                {
                    // Seek request: values[1] points to a 64-bit offset and values[2] to a 32-bit
                    // origin, cast to SeekOrigin (0 Begin, 1 Current, 2 End). The new position
                    // overwrites the offset in place. For example, offset -10 with origin 2 on a
                    // 100-byte seekable stream writes back 90.
                    System.IO.Stream stream = monitor.GetStreamByHandle(values[0]);
                    long offset = System.Runtime.InteropServices.Marshal.ReadInt64(values[1]);
                    System.IO.SeekOrigin origin = (System.IO.SeekOrigin)System.Runtime.InteropServices.Marshal.ReadInt32(values[2]);
                    System.Runtime.InteropServices.Marshal.WriteInt64(values[1], stream.Seek(offset, origin));
                    break;
                }
                case 503:
                {
                    // Flush request. Only the stream id in values[0] is read.
                    System.IO.Stream stream = monitor.GetStreamByHandle(values[0]);
                    stream.Flush();
                    break;
                }
                case 504:
                {
                    // Close is the only stream case that checks for null. In the other stream
                    // cases, an unknown id leads to a NullReferenceException, which the catch
                    // block stores as event error -1 with that exception's message. The entry
                    // stays in streams after Close.
                    System.IO.Stream stream = monitor.GetStreamByHandle(values[0]);
                    if (stream != null) stream.Close();
                    break;
                }
                // Length request. The length is written to values[1] as a 64-bit value.
                case 506:
                {
                    // A stream that cannot seek throws NotSupportedException from Length, and that
                    // too comes back to the native caller as an event error.
                    System.IO.Stream stream = monitor.GetStreamByHandle(values[0]);
                    System.Runtime.InteropServices.Marshal.WriteInt64(values[1], stream.Length);
                    break;
                }
                case 1:
                {
                    // Event ids 1 to 41 each pass paramCount, values and sizes unchanged to one
                    // Fire method on the _oE object. Decoding those arrays, and any writing back
                    // into them, happens inside that method, so results reach the native side
                    // through the same pointers.
                    monitor.events.FireAfterFilterAttachToVolume(paramCount, values, sizes);
                    break;
                }
                case 2:
                {
                    monitor.events.FireAfterFilterDetachFromVolume(paramCount, values, sizes);
                    break;
                }
                case 3:
                {
                    monitor.events.FireBeforeFilterAttachToVolume(paramCount, values, sizes);
                    break;
                }
                case 4:
                {
                    monitor.events.FireBypassIORequest(paramCount, values, sizes);
                    break;
                }
                case 5:
                {
                    // Event 5 follows the same path as the others. An exception thrown while
                    // handling it is stored as the event error, like any other exception.
                    monitor.events.FireError(paramCount, values, sizes);
                    break;
                }
                case 6:
                {
                    monitor.events.FireFilterStart(paramCount, values, sizes);
                    break;
                }
                case 7:
                {
                    monitor.events.FireFilterStop(paramCount, values, sizes);
                    break;
                }
                case 8:
                {
                    monitor.events.FireNotifyCanFileBeDeleted(paramCount, values, sizes);
                    break;
                }
                case 9:
                {
                    monitor.events.FireNotifyCleanupFile(paramCount, values, sizes);
                    break;
                }
                case 10:
                {
                    monitor.events.FireNotifyCloseFile(paramCount, values, sizes);
                    break;
                }
                case 11:
                {
                    monitor.events.FireNotifyCreateFile(paramCount, values, sizes);
                    break;
                }
                case 12:
                {
                    monitor.events.FireNotifyCreateHardLink(paramCount, values, sizes);
                    break;
                }
                case 13:
                {
                    monitor.events.FireNotifyDeleteFile(paramCount, values, sizes);
                    break;
                }
                case 14:
                {
                    monitor.events.FireNotifyDeleteReparsePoint(paramCount, values, sizes);
                    break;
                }
                case 15:
                {
                    monitor.events.FireNotifyEnumerateDirectory(paramCount, values, sizes);
                    break;
                }
                case 16:
                {
                    monitor.events.FireNotifyFilterAttachToVolume(paramCount, values, sizes);
                    break;
                }
                case 17:
                {
                    monitor.events.FireNotifyFilterDetachFromVolume(paramCount, values, sizes);
                    break;
                }
                case 18:
                {
                    monitor.events.FireNotifyFsctl(paramCount, values, sizes);
                    break;
                }
                case 19:
                {
                    monitor.events.FireNotifyGetFileSecurity(paramCount, values, sizes);
                    break;
                }
                case 20:
                {
                    monitor.events.FireNotifyGetFileSizes(paramCount, values, sizes);
                    break;
                }
                case 21:
                {
                    monitor.events.FireNotifyGetReparsePoint(paramCount, values, sizes);
                    break;
                }
                case 22:
                {
                    monitor.events.FireNotifyIoctl(paramCount, values, sizes);
                    break;
                }
                case 23:
                {
                    monitor.events.FireNotifyLock(paramCount, values, sizes);
                    break;
                }
                case 24:
                {
                    monitor.events.FireNotifyOpenFile(paramCount, values, sizes);
                    break;
                }
                case 25:
                {
                    monitor.events.FireNotifyQueryEa(paramCount, values, sizes);
                    break;
                }
                case 26:
                {
                    monitor.events.FireNotifyQueryFileInfo(paramCount, values, sizes);
                    break;
                }
                case 27:
                {
                    monitor.events.FireNotifyReadFile(paramCount, values, sizes);
                    break;
                }
                case 28:
                {
                    monitor.events.FireNotifyRenameOrMoveFile(paramCount, values, sizes);
                    break;
                }
                case 29:
                {
                    monitor.events.FireNotifySetAllocationSize(paramCount, values, sizes);
                    break;
                }
                case 30:
                {
                    monitor.events.FireNotifySetEa(paramCount, values, sizes);
                    break;
                }
                case 31:
                {
                    monitor.events.FireNotifySetFileAttributes(paramCount, values, sizes);
                    break;
                }
                case 32:
                {
                    monitor.events.FireNotifySetFileInfo(paramCount, values, sizes);
                    break;
                }
                case 33:
                {
                    monitor.events.FireNotifySetFileSecurity(paramCount, values, sizes);
                    break;
                }
                case 34:
                {
                    monitor.events.FireNotifySetFileSize(paramCount, values, sizes);
                    break;
                }
                case 35:
                {
                    monitor.events.FireNotifySetReparsePoint(paramCount, values, sizes);
                    break;
                }
                case 36:
                {
                    monitor.events.FireNotifyUnlockAll(paramCount, values, sizes);
                    break;
                }
                case 37:
                {
                    monitor.events.FireNotifyUnlockAllByKey(paramCount, values, sizes);
                    break;
                }
                case 38:
                {
                    monitor.events.FireNotifyUnlockSingle(paramCount, values, sizes);
                    break;
                }
                case 39:
                {
                    monitor.events.FireNotifyWriteFile(paramCount, values, sizes);
                    break;
                }
                case 40:
                {
                    monitor.events.FireWorkerThreadCreation(paramCount, values, sizes);
                    break;
                }
                case 41:
                {
                    monitor.events.FireWorkerThreadTermination(paramCount, values, sizes);
                    break;
                }

                // Id 505 and any unlisted id do nothing and fall through to returning the native
                // object's current event error code.
                case 505: {
                    break;
                }

                default: {
                    break;
                }

            }
            } catch (System.Exception ex) {
                // A RegistryException keeps its own code and message. Any other exception becomes
                // a RegistryException with code -1 and the original message, so every handler
                // failure reaches the native side as a code.
                monitor.SetEventError(ex as RegistryException ?? new RegistryException(-1, ex.Message));
            } finally {
                System.Threading.Thread.EndThreadAffinity();
            }

            // The code is read back from the native object rather than computed here. A failure
            // stored by the catch block is therefore what the native caller receives.
            return monitor.GetEventErrorCode(monitor.handle);
        }

        /// <summary>
        /// Option 1 sends value through the ANSI import and option 2 through the Unicode import of
        /// the same native function, and the option itself is passed on as well. Any other option
        /// throws before native code is called.
        /// </summary>
        internal static nint InvokeEvtStr(nint evtStr, int id, string value, int option) {
            switch (option) {
                case 1: {
                    return AnsiEvtStr(evtStr, id, value, option);
                }
                case 2: {
                    return WideEvtStr(evtStr, id, value, option);
                }
                default: {
                    throw new RegistryException(-1, "Fatal error: invalid EvtStr option.");
                }
            }
        }

        /// <summary>
        /// Reads the code page from property 8000 and returns the BodyName of the matching .NET
        /// encoding. It returns null when no native object exists or when reading or resolving the
        /// code page throws.
        /// </summary>
        internal unsafe string GetEncodingName() {
            if (handle == System.IntPtr.Zero) {
                return null;
            }

            try {
                // Option 8000 MUST be the Code Page.
                int codePage = GetIntProperty(handle, 8000, 0, 0, null);
                // A code page of 0 is replaced by 28591 only when not on Windows. On Windows, 0 is
                // passed to Encoding.GetEncoding unchanged.
                if (codePage == 0 && IsNonWindows()) {
                    codePage = 28591;
                }

                
                // GetEncoding throws for a code page the runtime cannot map, and the catch below
                // turns that into null instead of an exception.
                return System.Text.Encoding.GetEncoding(codePage).BodyName;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Property 8001 is read as an ANSI string on every platform, unlike the numbered string
        /// properties below that switch to a wide id on Windows. The Get return value here is the
        /// string pointer, so failure is detected through the last error code.
        /// </summary>
        internal unsafe string GetConfigString() {
            if (handle == System.IntPtr.Zero) {
                return null;
            }

            nint value = GetStringPointer(handle, 8001, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
        }

        /// <summary>
        /// The Set entry points return their status directly, so no separate last error query is
        /// made. Without a native object the call is a silent no-op.
        /// </summary>
        internal void SetConfigString(string value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetAnsiStringProperty(handle,  8001, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// Property 1 is read as a bool. Like the other getters, it returns a default when no
        /// native object exists and throws RegistryException with the native last error text when
        /// the code read after the call is nonzero.
        /// </summary>
        internal unsafe bool GetActive() {
            if (handle == System.IntPtr.Zero) {
                return false;
            }
            
            bool value = GetBoolProperty(handle, 1, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        /// <summary>
        /// A nonzero status from Set becomes a RegistryException whose code is that status and
        /// whose message is the native last error text.
        /// </summary>
        internal void SetActive(bool value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }
            
            int code = SetBoolProperty(handle,  1, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// String properties use id N as ANSI off Windows and 10000 + N as UTF-16 on Windows; this
        /// one reads 2 or 10002. The pointer is decoded with the matching PtrToString call into a
        /// new managed string and is not freed here.
        /// </summary>
        internal unsafe string GetStringProperty2() {
            if (handle == System.IntPtr.Zero) {
                return "";
            }

            nint value = IsNonWindows() ? GetStringPointer(handle, 2, 0, 0, null) : GetWideStringPointer(handle, 10002, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
            }

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
        }

        /// <summary>
        /// Uses the same pair of ids as the getter. The chosen import's CharSet decides whether
        /// value is marshaled as ANSI or UTF-16.
        /// </summary>
        internal void SetStringProperty2(string value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = IsNonWindows() ? SetAnsiStringProperty(handle, 2, 0, value, 0) : SetWideStringProperty(handle, 10002, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// An integer property comes back as the Get return value. The trailing pointer is null
        /// because nothing is written through it, and the index argument is 0 because the property
        /// is not indexed.
        /// </summary>
        internal unsafe int GetIntProperty3() {
            if (handle == System.IntPtr.Zero) {
                return 0;
            }
            
            int value = GetIntProperty(handle, 3, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIntProperty3(int value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetIntProperty(handle,  3, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// The index goes into the arridx slot. An index the native side rejects shows up as a
        /// nonzero last error code and so as a RegistryException; no range check is done in managed
        /// code.
        /// </summary>
        internal unsafe int GetIndexedIntProperty4(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0;
            }
            
            int value = GetIntProperty(handle, 4, index, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIndexedIntProperty4(int index, int value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetIntProperty(handle,  4, index, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// A 64-bit value does not fit the Get return value, so the native side writes it into the
        /// local through the pointer, and the returned nint is ignored. If the call fails, the last
        /// error check throws before the initial 0 can be returned.
        /// </summary>
        internal unsafe long GetLongProperty5(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 5, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        /// <summary>
        /// The long is passed by ref, so the native side receives its address, the same form the
        /// getter uses through a pointer.
        /// </summary>
        internal void SetLongProperty5(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  5, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe string GetIndexedStringProperty6(int index) {
            if (handle == System.IntPtr.Zero) {
                return "";
            }

            // Indexed string properties use the same id scheme as the plain ones (6 or 10006) and
            // add the index in arridx.
            nint value = IsNonWindows() ? GetStringPointer(handle, 6, index, 0, null) : GetWideStringPointer(handle, 10006, index, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
            }

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
        }

        internal void SetIndexedStringProperty6(int index, string value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = IsNonWindows() ? SetAnsiStringProperty(handle, 6, index, value, 0) : SetWideStringProperty(handle, 10006, index, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// Ids 7, 8, 10, 11 and 12 repeat this pattern: an indexed 64-bit value written through a
        /// pointer, then a last error check. They differ only in the property id.
        /// </summary>
        internal unsafe long GetIndexedLongProperty7(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 7, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIndexedLongProperty7(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            // An index the native side rejects comes back as a nonzero status and is thrown with
            // the last error text. A missing native object makes the set a silent no-op.
            int code = SetLongProperty(handle,  7, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetIndexedLongProperty8(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 8, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIndexedLongProperty8(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  8, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe string GetIndexedStringProperty9(int index) {
            if (handle == System.IntPtr.Zero) {
                return "";
            }

            // The decoded string is copied before returning, so later native calls that reuse the
            // buffer do not change the returned value.
            nint value = IsNonWindows() ? GetStringPointer(handle, 9, index, 0, null) : GetWideStringPointer(handle, 10009, index, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
            }

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
        }

        internal void SetIndexedStringProperty9(int index, string value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = IsNonWindows() ? SetAnsiStringProperty(handle, 9, index, value, 0) : SetWideStringProperty(handle, 10009, index, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetIndexedLongProperty10(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 10, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIndexedLongProperty10(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  10, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetIndexedLongProperty11(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 11, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIndexedLongProperty11(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  11, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetIndexedLongProperty12(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 12, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIndexedLongProperty12(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  12, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// Properties 13, 14 and 15 are plain integers at index 0. A getter with no native object
        /// returns 0, which can't be told apart from a stored 0 without checking the handle.
        /// </summary>
        internal unsafe int GetIntProperty13() {
            if (handle == System.IntPtr.Zero) {
                return 0;
            }
            
            int value = GetIntProperty(handle, 13, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIntProperty13(int value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetIntProperty(handle,  13, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe int GetIntProperty14() {
            if (handle == System.IntPtr.Zero) {
                return 0;
            }
            
            int value = GetIntProperty(handle, 14, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIntProperty14(int value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetIntProperty(handle,  14, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe int GetIntProperty15() {
            if (handle == System.IntPtr.Zero) {
                return 0;
            }
            
            int value = GetIntProperty(handle, 15, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIntProperty15(int value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetIntProperty(handle,  15, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// Indexed integer: the value is the Get return value and the index goes in arridx, as for
        /// property 4.
        /// </summary>
        internal unsafe int GetIndexedIntProperty16(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0;
            }
            
            int value = GetIntProperty(handle, 16, index, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIndexedIntProperty16(int index, int value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetIntProperty(handle,  16, index, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// The 64-bit accessors for ids 17, 19, 20, 22, 23 and 24 take an index. A caller that has
        /// no array semantics passes 0, as the non-indexed property 28 does internally.
        /// </summary>
        internal unsafe long GetLongProperty17(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 17, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetLongProperty17(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  17, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe string GetStringProperty18(int index) {
            if (handle == System.IntPtr.Zero) {
                return "";
            }

            // On Windows the wide id 10018 is used and the pointer is read as UTF-16; elsewhere id
            // 18 is used and read as ANSI, so the id and the decoding must always change together.
            nint value = IsNonWindows() ? GetStringPointer(handle, 18, index, 0, null) : GetWideStringPointer(handle, 10018, index, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
            }

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
        }

        internal void SetStringProperty18(int index, string value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = IsNonWindows() ? SetAnsiStringProperty(handle, 18, index, value, 0) : SetWideStringProperty(handle, 10018, index, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetLongProperty19(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 19, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetLongProperty19(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  19, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetLongProperty20(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 20, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetLongProperty20(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  20, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe string GetStringProperty21(int index) {
            if (handle == System.IntPtr.Zero) {
                return "";
            }

            nint value = IsNonWindows() ? GetStringPointer(handle, 21, index, 0, null) : GetWideStringPointer(handle, 10021, index, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
            }

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
        }

        internal void SetStringProperty21(int index, string value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = IsNonWindows() ? SetAnsiStringProperty(handle, 21, index, value, 0) : SetWideStringProperty(handle, 10021, index, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetLongProperty22(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 22, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetLongProperty22(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  22, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetLongProperty23(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 23, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetLongProperty23(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  23, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe long GetLongProperty24(int index) {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 24, index, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetLongProperty24(int index, long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  24, index, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// The bool comes from the Get return value through the import's default bool marshaling,
        /// under which any nonzero 32-bit native value reads as true.
        /// </summary>
        internal unsafe bool GetBoolProperty25() {
            if (handle == System.IntPtr.Zero) {
                return false;
            }
            
            bool value = GetBoolProperty(handle, 25, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetBoolProperty25(bool value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }
            
            int code = SetBoolProperty(handle,  25, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal unsafe bool GetBoolProperty26() {
            if (handle == System.IntPtr.Zero) {
                return false;
            }
            
            bool value = GetBoolProperty(handle, 26, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        /// <summary>
        /// The import marshals value as a bool, so the native side receives the runtime's default
        /// bool form rather than a single byte.
        /// </summary>
        internal void SetBoolProperty26(bool value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }
            
            int code = SetBoolProperty(handle,  26, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// Reads through GetIntValue and writes through SetIntPropertyEx. Both are bound to the
        /// same entry points and signatures as the other integer accessors, so property 27 behaves
        /// like properties 3, 13, 14 and 15.
        /// </summary>
        internal unsafe int GetIntProperty27() {
            if (handle == System.IntPtr.Zero) {
                return 0;
            }
            
            int value = GetIntValue(handle, 27, 0, 0, null);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetIntProperty27(int value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetIntPropertyEx(handle,  27, 0, value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        /// <summary>
        /// Non-indexed 64-bit property: arridx is 0 and the value comes back through the pointer,
        /// just as in the indexed long getters.
        /// </summary>
        internal unsafe long GetLongProperty28() {
            if (handle == System.IntPtr.Zero) {
                return 0L;
            }
            
            long value = 0L;
            GetLongHandle(handle, 28, 0, 0, &value);

            int code = GetLastErrorCodeFn(handle);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }

            return value;
        }

        internal void SetLongProperty28(long value) {
            if (handle == System.IntPtr.Zero) {
                return;
            }

            int code = SetLongProperty(handle,  28, 0, ref value, 0);
            if (code != 0) {
                throw new RegistryException(code, GetLastErrorText(handle));
            }
        }

        internal _KL GetPrimarySink() {
            return primarySink;
        }

        internal _xU GetSecondarySink() {
            return secondarySink;
        }

        /// <summary>
        /// Method wrappers lay out arguments in a stackalloc values array with one extra slot for
        /// the result. Here the two arguments use slots 0 and 1, the native method writes the
        /// result into slot 2, and a nonzero result reads as true. All entries of sizes are set to
        /// 0 before the call.
        /// </summary>
        public unsafe bool CheckPathAccess(string path, long flags) {
            nint* values = stackalloc nint[3];
            int* sizes = stackalloc int[3];

            int code;
            for(int index = 0; index <= 2; index++) {
                sizes[index] = 0;
            }

            // Strings are copied into unmanaged memory, ANSI off Windows and UTF-16 on Windows. An
            // explicit NUL is appended on top of the terminator that the Marshal call adds.
            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            // A long is not placed in the slot itself. It is written into its own 8-byte unmanaged
            // block, and the slot holds that block's address.
            values[1] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[1], flags);

            // Method ids follow the property scheme, here 2 off Windows and 10002 on Windows. With
            // no native object the call is skipped and code stays 0, so no exception is raised.
            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 2 : 10002, 2, values, sizes, null) : 0;

            // The argument blocks are freed before the error check, so they are released whether
            // or not the call failed. The result slot is read afterwards because it holds a value,
            // not one of these blocks.
            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[2] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// Two strings go in slots 0 and 1, five longs each sit behind their own 8-byte block in
        /// slots 2 to 6, and the result goes in slot 7. cparam is 7, the argument count, not the
        /// array length of 8.
        /// </summary>
        public unsafe bool SetPathRule(string path, string name, long value1, long value2, long value3, long value4, long value5) {
            nint* values = stackalloc nint[8];
            int* sizes = stackalloc int[8];

            int code;
            for(int index = 0; index <= 7; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            values[1] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            values[2] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[2], value1);
            values[3] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[3], value2);
            values[4] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[4], value3);
            values[5] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[5], value4);
            values[6] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[6], value5);

            // Method 3 off Windows and 10003 on Windows. Every argument block is freed below
            // before any exception is raised.
            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 3 : 10003, 7, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);
            if (values[2] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[2]);
            if (values[3] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[3]);
            if (values[4] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[4]);
            if (values[5] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[5]);
            if (values[6] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[6]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[7] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// Same layout as CheckPathAccess, a path string and a long behind a pointer with the
        /// result in slot 2, sent to method 4 or 10004.
        /// </summary>
        public unsafe bool ClearPathAccess(string path, long flags) {
            nint* values = stackalloc nint[3];
            int* sizes = stackalloc int[3];

            int code;
            for(int index = 0; index <= 2; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            values[1] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[1], flags);

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 4 : 10004, 2, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[2] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// Same argument layout and cparam as SetPathRule, sent to method 5 or 10005 instead.
        /// </summary>
        public unsafe bool SetPathRuleEx(string path, string name, long value1, long value2, long value3, long value4, long value5) {
            nint* values = stackalloc nint[8];
            int* sizes = stackalloc int[8];

            int code;
            for(int index = 0; index <= 7; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            values[1] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            values[2] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[2], value1);
            values[3] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[3], value2);
            values[4] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[4], value3);
            values[5] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[5], value4);
            values[6] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[6], value5);

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 5 : 10005, 7, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);
            if (values[2] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[2]);
            if (values[3] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[3]);
            if (values[4] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[4]);
            if (values[5] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[5]);
            if (values[6] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[6]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[7] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// Two names are answered from the native last error state without a Do call: "LastError"
        /// gives the last error text and "LastErrorCode" gives the code as a decimal string. Any
        /// other name goes to method 6 as ANSI on every platform, and the result in slot 1 is
        /// decoded as ANSI.
        /// </summary>
        public unsafe string GetNamedValue(string name) {
            if (name == "LastError") return GetLastErrorText(handle);
            if (name == "LastErrorCode") return GetLastErrorCode(handle).ToString() ?? "";

            nint* values = stackalloc nint[2];
            int* sizes = stackalloc int[2];

            int code;
            for(int index = 0; index <= 1; index++) {
                sizes[index] = 0;
            }

            values[0] = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0");  

            code = handle != System.IntPtr.Zero ? DoMethod(handle, 6, 1, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(values[1]);  

        }

        /// <summary>
        /// With no arguments, cparam is 0 and slot 0 is the result slot, read as a bool.
        /// </summary>
        public unsafe bool GetStartedFlag() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 7 : 10007, 0, values, sizes, null) : 0;


            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[0] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// Same shape as GetStartedFlag, sent to method 8 or 10008.
        /// </summary>
        public unsafe bool GetStoppedFlag() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 8 : 10008, 0, values, sizes, null) : 0;


            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[0] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// A path string and a long flag value behind a pointer, sent to method 9 or 10009, with
        /// the bool result in slot 2.
        /// </summary>
        public unsafe bool AddExclusion(string path, long flags) {
            nint* values = stackalloc nint[3];
            int* sizes = stackalloc int[3];

            int code;
            for(int index = 0; index <= 2; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            values[1] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[1], flags);

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 9 : 10009, 2, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[2] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// Mirrors AddExclusion with method 10 or 10010, using the same argument layout and the
        /// same freeing order.
        /// </summary>
        public unsafe bool RemoveExclusion(string path, long flags) {
            nint* values = stackalloc nint[3];
            int* sizes = stackalloc int[3];

            int code;
            for(int index = 0; index <= 2; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            values[1] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
            System.Runtime.InteropServices.Marshal.WriteInt64(values[1], flags);

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 10 : 10010, 2, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[2] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// The bool goes directly into slot 2 as 1 or 0 with no unmanaged block, so only the two
        /// string slots are freed afterwards. Slot 3 holds the result.
        /// </summary>
        public unsafe bool SetSettingFlag(string name, string value, bool flag) {
            nint* values = stackalloc nint[4];
            int* sizes = stackalloc int[4];

            int code;
            for(int index = 0; index <= 3; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            values[1] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(value + "\0");
            values[2] = (flag) ? (System.IntPtr)1 : (System.IntPtr)0;

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 11 : 10011, 3, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[3] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// The string pointer returned in slot 1 is decoded with the platform's encoding into a new
        /// managed string and is not freed here.
        /// </summary>
        public unsafe string GetSettingText(string name) {
            nint* values = stackalloc nint[2];
            int* sizes= stackalloc int[2];

            int code;
            for(int index = 0; index <= 1; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 12 : 10012, 1, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(values[1]);
            }
            
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(values[1]);
        }

        /// <summary>
        /// The pointer-sized result is narrowed with an unchecked cast that keeps the low 32 bits.
        /// A slot value of 0x100000005 gives 5, and 0xFFFFFFFF gives -1.
        /// </summary>
        public unsafe int GetSettingNumber(string name) {
            nint* values = stackalloc nint[2];
            int* sizes= stackalloc int[2];

            int code;
            for(int index = 0; index <= 1; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 13 : 10013, 1, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));

            return unchecked((int)values[1].ToInt64());
        }

        /// <summary>
        /// The 64-bit result is written through the last Do argument into a local, and it is read
        /// from that local rather than from slot 1. With no native object the method returns 0.
        /// </summary>
        public unsafe long GetCapacity(string name) {
            nint* values = stackalloc nint[2];
            int* sizes= stackalloc int[2];

            int code;
            for(int index = 0; index <= 1; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");

            long result = 0L;
            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 14 : 10014, 1, values, sizes, &result) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return result;
        }

        /// <summary>
        /// No input arguments; the name pointer arrives in slot 0 and is decoded as UTF-16 on
        /// Windows or ANSI elsewhere.
        /// </summary>
        public unsafe string GetName() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 15 : 10015, 0, values, sizes, null) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(values[0]);
            }
            
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(values[0]);
        }

        public unsafe string GetMapping(string name) {
            nint* values = stackalloc nint[2];
            int* sizes= stackalloc int[2];

            int code;
            for(int index = 0; index <= 1; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 16 : 10016, 1, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(values[1]);
            }
            
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(values[1]);
        }

        /// <summary>
        /// The native method writes a FILETIME count of 100-nanosecond ticks through the last
        /// argument, and FromFileTimeUtc converts it to a UTC DateTime. With no native object the
        /// count stays 0 and the FILETIME epoch is returned; a negative count makes FromFileTimeUtc
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public unsafe System.DateTime GetTimestamp() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            long fileTime = 0L;
            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 17 : 10017, 0, values, sizes, &fileTime) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return System.DateTime.FromFileTimeUtc(fileTime);
        }

        /// <summary>
        /// The count comes back in slot 0 and is narrowed to 32 bits in the same way as in
        /// GetSettingNumber.
        /// </summary>
        public unsafe int GetCount() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 18 : 10018, 0, values, sizes, null) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return unchecked((int)values[0].ToInt64());
        }

        /// <summary>
        /// The version pointer arrives in slot 0 and is decoded with the platform encoding, in the
        /// same way as GetName and GetDescription.
        /// </summary>
        public unsafe string GetVersion() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 19 : 10019, 0, values, sizes, null) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(values[0]);
            }
            
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(values[0]);
        }

        /// <summary>
        /// Same shape as GetCount, sent to method 20 or 10020.
        /// </summary>
        public unsafe int GetHandleCount() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 20 : 10020, 0, values, sizes, null) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return unchecked((int)values[0].ToInt64());
        }

        /// <summary>
        /// Slot 0 points to a pointer-sized cell holding the text pointer, slot 1 passes the
        /// caller's buffer through, and slot 2 points to a 4-byte cell holding size. After the call
        /// both cells are read back, so the native side can substitute another string and a new
        /// size. Both ref parameters are updated before the error check, so they change even when
        /// the call throws.
        /// </summary>
        public unsafe void QueryAttribute(ref string text, nint buffer, ref int size) {
            nint* values = stackalloc nint[4];
            int* sizes = stackalloc int[4];

            for(int index = 0; index <= 3; index++) {
                sizes[index] = 0;
            }

            nint textPointer = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(text + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(text + "\0");
            values[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(nint)));
            System.Runtime.InteropServices.Marshal.WriteIntPtr(values[0], textPointer);
            values[1] = buffer;
            values[2] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)));
            System.Runtime.InteropServices.Marshal.WriteInt32(values[2], size);

            int code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 21 : 10021, 3, values, sizes, null) : 0;

            // The cell may now hold a pointer other than textPointer. The text is decoded from
            // whatever the cell holds, and only the block allocated here is freed.
            nint resultPointer = System.Runtime.InteropServices.Marshal.ReadIntPtr(values[0], 0);
            text = IsNonWindows() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(resultPointer) : System.Runtime.InteropServices.Marshal.PtrToStringUni(resultPointer);
            if (textPointer != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(textPointer);
            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);

            size = System.Runtime.InteropServices.Marshal.ReadInt32(values[2]);
            if (values[2] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[2]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
        }

        /// <summary>
        /// The description pointer arrives in slot 0 and is not freed here.
        /// </summary>
        public unsafe string GetDescription() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 22 : 10022, 0, values, sizes, null) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));

            if (!IsNonWindows()) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(values[0]);
            }
            
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(values[0]);
        }

        /// <summary>
        /// One string argument and no result is read. A failure shows up only as the exception.
        /// </summary>
        public unsafe void ClearState(string name) {
            nint* values = stackalloc nint[2];
            int* sizes= stackalloc int[2];

            int code;
            for(int index = 0; index <= 1; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 23 : 10023, 1, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
        }

        /// <summary>
        /// Flags go directly into slot 4 while the other five arguments are strings, so the freeing
        /// below skips slot 4, which holds a value, not an allocation. Slot 6 holds the result.
        /// </summary>
        public unsafe bool ConfigureRule(string path, string name, string scope, string pattern, int flags, string extra) {
            nint* values = stackalloc nint[7];
            int* sizes = stackalloc int[7];

            int code;
            for(int index = 0; index <= 6; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            values[1] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            values[2] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(scope + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(scope + "\0");
            values[3] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(pattern + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(pattern + "\0");
            values[4] = (System.IntPtr)flags;
            values[5] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(extra + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(extra + "\0");

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 24 : 10024, 6, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);
            if (values[2] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[2]);
            if (values[3] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[3]);
            if (values[5] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[5]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[6] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// The int goes directly into slot 0 through the IntPtr conversion, which sign-extends a
        /// negative value to pointer width. The result in slot 1 is narrowed with an unchecked
        /// cast.
        /// </summary>
        public unsafe int GetNumber(int value) {
            nint* values = stackalloc nint[2];
            int* sizes= stackalloc int[2];

            int code;
            for(int index = 0; index <= 1; index++) {
                sizes[index] = 0;
            }

            values[0] = (System.IntPtr)value;

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 25 : 10025, 1, values, sizes, null) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));

            return unchecked((int)values[1].ToInt64());
        }

        /// <summary>
        /// Slot 0 holds a string, slot 1 holds the index directly, and slots 2 and 3 hold the two
        /// bools as 1 or 0. Only slot 0 is freed, and slot 4 holds the result.
        /// </summary>
        public unsafe bool SetFlagPair(string name, int index, bool first, bool second) {
            nint* values = stackalloc nint[5];
            int* sizes = stackalloc int[5];

            int code;
            for(int position = 0; position <= 4; position++) {
                sizes[position] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            values[1] = (System.IntPtr)index;
            values[2] = (first) ? (System.IntPtr)1 : (System.IntPtr)0;
            values[3] = (second) ? (System.IntPtr)1 : (System.IntPtr)0;

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 26 : 10026, 4, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[4] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// No arguments and no result; a nonzero code from method 27 or 10027 is the only outcome
        /// checked.
        /// </summary>
        public unsafe void ResetState() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 27 : 10027, 0, values, sizes, null) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
        }

        /// <summary>
        /// Same shape as ResetState, sent to method 28 or 10028.
        /// </summary>
        public unsafe void CommitState() {
            nint* values = stackalloc nint[1];
            int* sizes = stackalloc int[1];

            int code;
            for(int index = 0; index <= 0; index++) {
                sizes[index] = 0;
            }


            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 28 : 10028, 0, values, sizes, null) : 0;

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
        }

        /// <summary>
        /// Three strings go in slots 0 to 2, flags go directly in slot 3, and the result goes in
        /// slot 4. Only the string slots are freed.
        /// </summary>
        public unsafe bool RegisterItem(string name, string path, string description, int flags) {
            nint* values = stackalloc nint[5];
            int* sizes = stackalloc int[5];

            int code;
            for(int index = 0; index <= 4; index++) {
                sizes[index] = 0;
            }

            values[0] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
            values[1] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
            values[2] = IsNonWindows() ? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(description + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(description + "\0");
            values[3] = (System.IntPtr)flags;

            code = handle != System.IntPtr.Zero ? DoMethod(handle, IsNonWindows() ? 29 : 10029, 4, values, sizes, null) : 0;

            if (values[0] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[0]);
            if (values[1] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[1]);
            if (values[2] != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(values[2]);

            if (code != 0) throw new RegistryException(code, GetLastErrorText(handle));
            return (values[4] != System.IntPtr.Zero) ? true : false;
        }

        /// <summary>
        /// Calls the shared library's Set entry point with a zero object handle. Only
        /// DllNotFoundException counts as absent. Any other exception, such as a missing entry
        /// point or a failure inside the call, is treated as present, and so is a normal return.
        /// </summary>
        private bool IsArmLibraryPresent() {
            try {
                ArmSetAnsiString(System.IntPtr.Zero, 8007, 0, "", 0);
            } catch (System.DllNotFoundException) {
                return false;
            } catch (System.Exception) {
                // Ignore .net exception
            }

            return true;
        }

        /// <summary>
        /// The delegate types mirror the extern signatures so either import set can be stored in
        /// the static fields. The common shape is object pointer, property id and array index,
        /// followed by a value or by a pointer that receives a 64-bit output.
        /// </summary>
        public unsafe delegate nint GetValueDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        public delegate int SetHandleDelegate(nint pObj, int propid, int arridx, nint val, int cbVal);

        public delegate int SetWideStringDelegate(nint pObj, int propid, int arridx, string val, int cbVal);

        /// <summary>
        /// The native side writes the 64-bit value through pllVal, and the nint return is ignored
        /// by the long getters.
        /// </summary>
        public unsafe delegate nint GetHandleDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);

        public delegate int SetLongDelegate(nint pObj, int propid, int arridx, ref long val, int cbVal);

        public delegate nint WideEvtStrDelegate(nint pEvtStr, int id, string pVal, int opt);

        /// <summary>
        /// pContext is returned as the context argument of every callback, and pSink is the
        /// callback HandleCallback sits behind.
        /// </summary>
        public delegate nint MonitorCreateDelegate(_gu pSink, nint pContext, string lpOemKey, int opts);

        public delegate nint GetLastErrorDelegate(nint pObj);

        /// <summary>
        /// param and cbparam are the values and sizes arrays, and cparam counts only the arguments,
        /// not the result slot. pllVal receives 64-bit results such as the timestamp and capacity.
        /// </summary>
        public unsafe delegate int DoMethodDelegate(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);

        public unsafe delegate int GetStatusDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        public delegate int GetEventErrorCodeDelegate(nint pObj);

        public delegate nint AnsiEvtStrDelegate(nint pEvtStr, int id, string pVal, int opt);

        public delegate int MonitorDestroyDelegate(nint pObj);

        public unsafe delegate bool GetBoolDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        public delegate int CheckIndexDelegate(nint pObj, int propid, int arridx);

        public unsafe delegate int GetIntDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        public unsafe delegate nint GetPointerDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        public delegate int SetIntDelegate(nint pObj, int propid, int arridx, int val, int cbVal);

        public delegate int SetBoolDelegate(nint pObj, int propid, int arridx, bool val, int cbVal);

        public delegate int GetLastErrorCodeDelegate(nint pObj);

        public delegate int SetIntPropertyDelegate(nint pObj, int propid, int arridx, int val, int cbVal);

        public delegate int SetEventErrorDelegate(nint pObj, int code, string message);

        public delegate int SetAnsiStringDelegate(nint pObj, int propid, int arridx, string val, int cbVal);

        public delegate int SetLastErrorDelegate(nint pObj, int code, string message);

        /// <summary>
        /// pcbVal is where a buffer length is returned alongside the buffer pointer.
        /// </summary>
        public unsafe delegate nint GetBufferDelegate(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

        public delegate nint GetEventErrorDelegate(nint pObj);

        /// <summary>
        /// The Windows table loads "cydavik24" with StdCall and the CharSet given on each entry.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Create", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint WinCreate(_gu pSink, nint pContext, string lpOemKey, int opts);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinDestroy(nint pObj);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinCheckIndex(nint pObj, int propid, int arridx);

        /// <summary>
        /// Several imports share the Get entry point and differ only in managed return type, so the
        /// same native call is read as int, nint or bool depending on which table member the caller
        /// uses.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int WinGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int WinGetIntValue(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern nint WinGetLong(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern bool WinGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern nint WinGetAnsiPointer(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern nint WinGetWidePointer(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern nint WinGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetInt(nint pObj, int propid, int arridx, int val, int cbVal);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetIntEx(nint pObj, int propid, int arridx, int val, int cbVal);

        /// <summary>
        /// ref long makes the runtime pass the address of the value, matching the pointer the
        /// getter imports use.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetLong(nint pObj, int propid, int arridx, ref long val, int cbVal);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetAnsiString(nint pObj, int propid, int arridx, string val, int cbVal);

        /// <summary>
        /// The Unicode CharSet marshals val as UTF-16. The Windows string setters pair this import
        /// with the 10000-offset ids.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetWideString(nint pObj, int propid, int arridx, string val, int cbVal);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetHandle(nint pObj, int propid, int arridx, nint val, int cbVal);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_Do", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int WinDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);

        /// <summary>
        /// Both EvtStr imports bind the same entry point and differ only in CharSet. InvokeEvtStr
        /// picks one of them from its option argument.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_EvtStr", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint WinAnsiEvtStr(nint pEvtStr, int id, string pVal, int opt);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_EvtStr", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint WinWideEvtStr(nint pEvtStr, int id, string pVal, int opt);

        /// <summary>
        /// Used only by the presence probe. If the shared library cannot be loaded, the first call
        /// throws DllNotFoundException.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int ArmSetAnsiString(nint pObj, int propid, int arridx, string val, int cbVal);

        /// <summary>
        /// Imports from "__Internal" resolve against native code linked into the running process
        /// rather than a separately loaded library.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Create", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint IosCreate(_gu pSink, nint pContext, string lpOemKey, int opts);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosDestroy(nint pObj);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosCheckIndex(nint pObj, int propid, int arridx);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int IosGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int IosGetIntValue(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern nint IosGetLong(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern bool IosGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern nint IosGetAnsiPointer(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern nint IosGetWidePointer(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Get", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern nint IosGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetInt(nint pObj, int propid, int arridx, int val, int cbVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetIntEx(nint pObj, int propid, int arridx, int val, int cbVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetLong(nint pObj, int propid, int arridx, ref long val, int cbVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetAnsiString(nint pObj, int propid, int arridx, string val, int cbVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetWideString(nint pObj, int propid, int arridx, string val, int cbVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Set", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetHandle(nint pObj, int propid, int arridx, nint val, int cbVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_Do", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int IosDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_EvtStr", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint IosAnsiEvtStr(nint pEvtStr, int id, string pVal, int opt);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_EvtStr", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint IosWideEvtStr(nint pEvtStr, int id, string pVal, int opt);

        /// <summary>
        /// The getters return a code or a pointer to an ANSI message, and the setters take both.
        /// HandleCallback reads the event pair back for its return value, while accessors use the
        /// last error pair for their exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinGetLastErrorCode(nint pObj);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint WinGetLastError(nint pObj);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetLastError(nint pObj, int code, string message);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinGetEventErrorCode(nint pObj);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint WinGetEventError(nint pObj);

        [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WinSetEventError(nint pObj, int code, string message);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosGetLastErrorCode(nint pObj);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint IosGetLastError(nint pObj);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetLastError(nint pObj, int code, string message);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosGetEventErrorCode(nint pObj);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern nint IosGetEventError(nint pObj);

        [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int IosSetEventError(nint pObj, int code, string message);

        public void SetProductName(string name) {
            ProductName = name;
        }

        public void SetProductVersion(string version) {
            ProductVersion = version;
        }

        /// <summary>
        /// Decodes the native ANSI last error message and copies it into a new managed string, so
        /// the result does not change if the native message buffer is later reused.
        /// </summary>
        private string GetLastErrorText(nint instance) {
            return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(GetLastErrorFn(instance)));
        }

        private int GetLastErrorCode(nint instance) {
            return GetLastErrorCodeFn(instance);
        }

        /// <summary>
        /// Works like GetLastErrorText but reads the event error message that SetEventError stores.
        /// </summary>
        private string GetEventErrorText(nint instance) {
            return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(GetEventErrorFn(instance)));
        }

        private int GetEventErrorCode(nint instance) {
            return GetEventErrorCodeFn(instance);
        }

        /// <summary>
        /// A null error clears the stored event error by setting code 0 with a null message.
        /// Otherwise the code and message come from the two accessors on the exception, and
        /// HandleCallback then returns that code.
        /// </summary>
        public void SetEventError(RegistryException error) {
            if (error == null) {
                SetEventErrorFn(handle, 0, null);
                return;
            }

            SetEventErrorFn(handle, error._hd(),error._Uu());
        }

        /// <summary>
        /// A nonzero event error code becomes a new RegistryException carrying the stored event
        /// message; zero, or a released object, gives null. The stored error is read without being
        /// cleared.
        /// </summary>
        protected RegistryException GetPendingError() {
            if (handle == System.IntPtr.Zero) {
                return null;
            }

            int code = GetEventErrorCode(handle);
            if (code != 0) {
                return new RegistryException(code, GetEventErrorText(handle));
            }
            
            return null;
        }

        public void SetEnabled(bool value) {
            enabled = value;
        }

        public bool IsEnabled() {
            return enabled;
        }
    }
}
