/*
 * Builds a session around one native library instance. The constructor chooses the platform's
 * imports and stores them in the static delegate fields, allocates a GCHandle to the session and
 * passes it to Create together with the DispatchCallback delegate, so native events find their way
 * back to this object. Once Create has produced a handle, it sets the caller name and creates the
 * EventRouter and SessionBinder, which both receive the session. The error helpers read and write
 * the native last error and event error, which DispatchCallback and the property accessors use to
 * carry failures across the native boundary. Dispose and the finalizer both call ReleaseNative,
 * passing true and false respectively.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using App.SystemUtilities;
using System.Reflection;

namespace CbfsInterop
{
	/// <summary>
    /// The FuseSession class implements the core API functionality.
    /// </summary>
    partial class FuseSession : IDisposable
    {
		#region Constructor/Destructors

        /// <summary>
        /// Creates an instance of FuseSession.
        /// </summary>
        public unsafe FuseSession(Object caller, Object context, String callerName)
        {
			// Default library name and key, both replaceable later through SetLibraryName and
			// SetConfigKey.
			LibraryName = "TorbeLor";
            ConfigKey = "0";

            nativeHandle = IntPtr.Zero;

            // The delegate is kept in a field because a delegate handed to native code must stay
            // reachable from managed code for as long as the native side may call it.
            eventCallback = new WindowsFilterEventCallback(DispatchCallback);

            // Errors are thrown by default; SetThrowOnError changes the setting.
            throwOnError = true;

			// Maps the 32-bit stream ids that native stream events carry to the streams that serve
			// them.
			streams = new System.Collections.Generic.Dictionary<System.Int32, Stream>();

			// The delegate fields are static, so each constructor overwrites them for every
			// session; any platform not matched by the tests falls through to the Windows imports.
			if (PlatformDetector.IsLinux()) {
				createInstance = LinuxCreateInstance;
				destroyInstance = LinuxDestroyInstance;
				checkIndex = LinuxCheckIndex;
				getInt = LinuxGetInt;
				getSmallInt = LinuxGetSmallInt;
				getLong = LinuxGetLong;
				getBool = LinuxGetBool;
				getPointer = LinuxGetPointer;
				getWideString = LinuxGetWideString;
				getBinary = LinuxGetBinary;
				setInt = LinuxSetInt;
				setSmallInt = LinuxSetSmallInt;
				setLong = LinuxSetLong;
				setBool = LinuxSetBool;
				setString = LinuxSetString;
				setText = LinuxSetText;
				setPointer = LinuxSetPointer;
				invokeMethod = LinuxInvokeMethod;
				eventString = LinuxEventString;
				eventStringOption = LinuxEventStringOption;
				getErrorCode = LinuxGetErrorCode;
				getErrorPtr = LinuxGetErrorPtr;
				setError = LinuxSetError;
				getEventErrorCode = LinuxGetEventErrorCode;
				getEventError = LinuxGetEventError;
				setEventError = LinuxSetEventError;
			}
			else if (PlatformDetector.IsAndroid()) {
                // using Mono.Android, forcing load of unmanaged library
                Assembly assembly_Mono_Android = Assembly.Load("Mono.Android");
                // Java.Lang.JavaSystem is found by reflection in Mono.Android, so this code needs
                // no compile-time reference to that assembly.
                var javaSystem = assembly_Mono_Android.GetType("Java.Lang.JavaSystem");
                var loadLibraryMethod = javaSystem.GetMethod("LoadLibrary", 
                    BindingFlags.Static | BindingFlags.Public);
                // Java's loadLibrary turns "torbelor.26.0" into libtorbelor.26.0.so, the file the
                // Android imports name.
                loadLibraryMethod.Invoke(null, new Object[] { "torbelor.26.0" });
                
				createInstance = AndroidCreateInstance;
				destroyInstance = AndroidDestroyInstance;
				checkIndex = AndroidCheckIndex;
				getInt = AndroidGetInt;
				getSmallInt = AndroidGetSmallInt;
				getLong = AndroidGetLong;
				getBool = AndroidGetBool;
				getPointer = AndroidGetPointer;
				getWideString = AndroidGetWideString;
				getBinary = AndroidGetBinary;
				setInt = AndroidSetInt;
				setSmallInt = AndroidSetSmallInt;
				setLong = AndroidSetLong;
				setBool = AndroidSetBool;
				setString = AndroidSetString;
				setText = AndroidSetText;
				setPointer = AndroidSetPointer;
				invokeMethod = AndroidInvokeMethod;
				eventString = AndroidEventString;
				eventStringOption = AndroidEventStringOption;
				getErrorCode = AndroidGetErrorCode;
				getErrorPtr = AndroidGetErrorPtr;
				setError = AndroidSetError;
				getEventErrorCode = AndroidGetEventErrorCode;
				getEventError = AndroidGetEventError;
				setEventError = AndroidSetEventError;
			}
			else if (PlatformDetector.IsIOS()) {
				createInstance = IosCreateInstance;
				destroyInstance = IosDestroyInstance;
				checkIndex = IosCheckIndex;
				getInt = IosGetInt;
				getSmallInt = IosGetSmallInt;
				getLong = IosGetLong;
				getBool = IosGetBool;
				getPointer = IosGetPointer;
				getWideString = IosGetWideString;
				getBinary = IosGetBinary;
				setInt = IosSetInt;
				setSmallInt = IosSetSmallInt;
				setLong = IosSetLong;
				setBool = IosSetBool;
				setString = IosSetString;
				setText = IosSetText;
				setPointer = IosSetPointer;
				invokeMethod = IosInvokeMethod;
				eventString = IosEventString;
				eventStringOption = IosEventStringOption;
				getErrorCode = IosGetErrorCode;
				getErrorPtr = IosGetErrorPtr;
				setError = IosSetError;
				getEventErrorCode = IosGetEventErrorCode;
				getEventError = IosGetEventError;
				setEventError = IosSetEventError;
			}
			else if (PlatformDetector.IsMacOS() || PlatformDetector.IsMacCatalystPlatform()) {
				createInstance = MacCreateInstance;
				destroyInstance = MacDestroyInstance;
				checkIndex = MacCheckIndex;
				getInt = MacGetInt;
				getSmallInt = MacGetSmallInt;
				getLong = MacGetLong;
				getBool = MacGetBool;
				getPointer = MacGetPointer;
				getWideString = MacGetWideString;
				getBinary = MacGetBinary;
				setInt = MacSetInt;
				setSmallInt = MacSetSmallInt;
				setLong = MacSetLong;
				setBool = MacSetBool;
				setString = MacSetString;
				setText = MacSetText;
				setPointer = MacSetPointer;
				invokeMethod = MacInvokeMethod;
				eventString = MacEventString;
				eventStringOption = MacEventStringOption;
				getErrorCode = MacGetErrorCode;
				getErrorPtr = MacGetErrorPtr;
				setError = MacSetError;
				getEventErrorCode = MacGetEventErrorCode;
				getEventError = MacGetEventError;
				setEventError = MacSetEventError;
			}
			else {
				createInstance = WinCreateInstance;
				destroyInstance = WinDestroyInstance;
				checkIndex = WinCheckIndex;
				getInt = WinGetInt;
				getSmallInt = WinGetSmallInt;
				getLong = WinGetLong;
				getBool = WinGetBool;
				getPointer = WinGetPointer;
				getWideString = WinGetWideString;
				getBinary = WinGetBinary;
				setInt = WinSetInt;
				setSmallInt = WinSetSmallInt;
				setLong = WinSetLong;
				setBool = WinSetBool;
				setString = WinSetString;
				setText = WinSetText;
				setPointer = WinSetPointer;
				invokeMethod = WinInvokeMethod;
				eventString = WinEventString;
				eventStringOption = WinEventStringOption;
				getErrorCode = WinGetErrorCode;
				getErrorPtr = WinGetErrorPtr;
				setError = WinSetError;
				getEventErrorCode = WinGetEventErrorCode;
				getEventError = WinGetEventError;
				setEventError = WinSetEventError;
			}

			// A caller that does not implement IFuseOperations makes this cast throw
			// InvalidCastException; a null caller leaves operations null, and DispatchCallback
			// then reports every event as succeeded.
			operations = (IFuseOperations) caller;

		
        // The handle keeps the session reachable while native code holds its address, and it is
        // what DispatchCallback casts back from the context pointer.
        selfHandle = GCHandle.Alloc(this);

			// The key is passed as null; options are 1 on Windows and 0 elsewhere.
			nativeHandle = createInstance(eventCallback, (IntPtr) this.selfHandle, null, !IsNonWindows() ? (int)1 : (int)0);
   
            if (nativeHandle == IntPtr.Zero)
				throw new FuseException(-1, "Fatal error: cannot create internal object.");

            // The caller name is stored under property 8007 through the ANSI setter on every
            // platform.
            setString(nativeHandle, 8007, 0, callerName, 0);

			eventRouter = new EventRouter(this);

			sessionBinder = new SessionBinder(this);


					
        }

        /// <summary>
        /// The FuseSession class destructor (deallocator).
        /// </summary>
        ~FuseSession()
        {
            // Finalizer path: ReleaseNative receives false, while Dispose passes true.
            ReleaseNative(false);
        }

		#endregion

		#region Internal

        private void OnInitialize() { }

        public void SetLibraryName(string value) { LibraryName = value; }

        public void SetConfigKey(string value) { ConfigKey = value; }

        /// <summary>
        /// opt picks the string marshalling: 1 sends pVal as ANSI, 2 as UTF-16, and any other value
        /// throws before the native side is called.
        /// </summary>
        internal static IntPtr DispatchEventString(IntPtr pEvtStr, int id, string pVal, int opt)
        {
            switch (opt)
            {
                case 1:
                    return eventString(pEvtStr, id, pVal, opt);
                case 2:
                    return eventStringOption(pEvtStr, id, pVal, opt);
                default:
                    throw new FuseException(-1, "Fatal error: invalid EvtStr option.");
            }
        }

        /// <summary>
        /// Returns 0 instead of throwing for dates before 1601, the earliest value ToFileTimeUtc
        /// accepts. A UTC or unspecified date of 1600-12-31 gives 0; a local date gives 0 only when
        /// its UTC form falls before 1601, otherwise it is converted to UTC file time.
        /// </summary>
        private static long ToFileTimeValue(DateTime value)
        {
            if (value.Kind == DateTimeKind.Local || value.Year < 1601)
            {
                if (value.Kind != DateTimeKind.Local || value.ToUniversalTime().Year < 1601)
                    return 0L;
            }
            return value.ToFileTimeUtc();
        }

        /// <summary>
        /// Copies the native ANSI last error text into a managed string.
        /// </summary>
        private string ReadLastError(IntPtr handle)
        {
            return string.Copy(Marshal.PtrToStringAnsi(getErrorPtr(handle)));
        }

        private int ReadLastErrorCode(IntPtr handle)
        {
            return getErrorCode(handle);
        }

        /// <summary>
        /// Same for the event error text.
        /// </summary>
        private string ReadEventError(IntPtr handle)
        {
            return string.Copy(Marshal.PtrToStringAnsi(getEventError(handle)));
        }

        private int ReadEventErrorCode(IntPtr handle)
        {
            return getEventErrorCode(handle);
        }

        /// <summary>
        /// A null error clears the native event error with code 0; otherwise the exception's code
        /// and text are stored for DispatchCallback to return.
        /// </summary>
        public void SetEventErrorFrom(FuseException error)
        {
            if (error == null)
            {
                setEventError(nativeHandle, 0, null);
                return;
            }
            setEventError(nativeHandle, error.GetCode(), error.GetMessageText());
        }

        /// <summary>
        /// The pending error is cleared before it is thrown, so a later check does not raise it
        /// again.
        /// </summary>
        private void ThrowPendingError()
        {
            FuseException error = GetPendingError();
            if (error != null)
            {
                SetEventErrorFrom(null);
                throw error;
            }
        }

        /// <summary>
        /// Builds an exception only for a nonzero event error code; a zero code or missing native
        /// instance gives null.
        /// </summary>
        protected FuseException GetPendingError()
        {
            if (nativeHandle == IntPtr.Zero)
                return null;

            int code = ReadEventErrorCode(nativeHandle);
            if (code != 0)
                return new FuseException(code, ReadEventError(nativeHandle));

            return null;
        }

        public void SetThrowOnError(bool value) { throwOnError = value; }

        public bool GetThrowOnError() { return throwOnError; }

		#endregion


		#region Properties

        /// <summary>
        /// Set to "TorbeLor" by the constructor and changed through SetLibraryName.
        /// </summary>
        public String LibraryName;

        /// <summary>
        /// Set to "0" by the constructor and changed through SetConfigKey.
        /// </summary>
        public String ConfigKey;

        private bool throwOnError;

        /// <summary>
        /// Allocated in the constructor; its IntPtr form is the context Create receives.
        /// </summary>
        private GCHandle selfHandle;

        private IFuseOperations operations;

        private bool disposed;

        private EventRouter eventRouter;

        private SessionBinder sessionBinder;

        /// <summary>
        /// Zero until Create succeeds; every accessor returns its default value while it is zero.
        /// </summary>
        private IntPtr nativeHandle;

        private WindowsFilterEventCallback eventCallback;

        /// <summary>
        /// Looked up by GetStreamById with the id each stream event supplies.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, Stream> streams;

		#endregion

        /// <summary>
        /// Dispose the class.
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after the release keeps the finalizer from calling
            // ReleaseNative a second time.
            ReleaseNative(true);
            GC.SuppressFinalize(this);
        }

    }
}
