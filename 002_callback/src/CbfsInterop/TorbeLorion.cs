/*
 * Wraps a native file-system library object in a managed class. P/Invoke declarations bind to the
 * Windows library, static delegate fields route every call through those bindings, and instance
 * methods read and write numbered native properties. The constructor binds the delegates,
 * allocates a GCHandle to itself and creates the native object, passing a callback and that handle
 * as context. From then on the native side calls DispatchNativeEvent, which recovers the instance
 * and forwards each numbered event to the IWindowsFilterEvents handler or serves stream requests
 * from the streams map. Accessors return defaults while the handle is zero and otherwise turn a
 * non-zero native error code into a FuseException; handler failures travel back as the stored
 * event error code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Text;
using App.SystemUtilities;

namespace CbfsInterop
{
////////////////////////////////////////////////
internal partial class TorbeLorion : IDisposable
{
	/// <summary>
	/// The runtime loader resolves these library names. Every declaration below uses the Windows
	/// name except LinuxSetAnsiString, which uses the Linux one.
	/// </summary>
	const string WindowsLibrary = "torbelor26";
	const string LinuxLibrary = "libtorbelor.26.0.so";
	/// <summary>
	/// NativeCreate receives the callback delegate and an opaque context pointer. The native side
	/// hands that context back on every event, which is how DispatchNativeEvent finds its instance.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Create")]
	static extern IntPtr NativeCreate(
		FileSystemEventCallback pSink,
		IntPtr pContext,
		string lpOemKey,
		int opts
	);
	/// <summary>
	/// Counterpart of NativeCreate; it takes the object pointer that NativeCreate returned.
	/// </summary>
	[DllImport(WindowsLibrary, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Destroy")]
	static extern int NativeDestroy(IntPtr pObj);

	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_CheckIndex")]
	static extern int NativeCheckIndex(IntPtr pObj, int propid, int arridx);

	/// <summary>
	/// The TorbeLor_CBFS_Get export is bound several times with different managed signatures. Each
	/// binding changes only how the return value and the last two arguments are interpreted, so a
	/// caller must pick the binding that matches the property's type.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Get")]
	static extern unsafe int NativeGetInt(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Get")]
	static extern unsafe int NativeGetCount(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
	/// <summary>
	/// For 64-bit values the result comes back through pllVal, not through the return value. The
	/// accessors pass the address of a local and ignore the returned pointer.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Get")]
	static extern unsafe IntPtr NativeGetInt64(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllVal);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Get")]
	static extern unsafe Boolean NativeGetBool(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Get")]
	static extern unsafe IntPtr NativeGetAnsiString(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
	/// <summary>
	/// The ANSI and Unicode string bindings differ only in CharSet. The accessors read the returned
	/// pointer with the matching Marshal.PtrToStringAnsi or PtrToStringUni call.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Get")]
	static extern unsafe IntPtr NativeGetUnicodeString(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
	/// <summary>
	/// Unlike the other getters, this binding takes an int pointer rather than an int value in the
	/// fourth argument slot.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Get")]
	static extern unsafe IntPtr NativeGetBuffer(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

	/// <summary>
	/// TorbeLor_CBFS_Set is likewise bound once per value type. Each binding returns an int that
	/// the setters treat as an error code when it is non-zero, and every setter in this class
	/// passes 0 as cbVal.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Set")]
	static extern int NativeSetInt(IntPtr pObj, int propid, int arridx, int val, int cbVal);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Set")]
	static extern int NativeSetCount(IntPtr pObj, int propid, int arridx, int val, int cbVal);
	/// <summary>
	/// The Int64 is passed by reference, so the native side receives a pointer to the 64-bit value
	/// rather than the value itself.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Set")]
	static extern int NativeSetInt64(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Set")]
	static extern int NativeSetBool(IntPtr pObj, int propid, int arridx, Boolean val, int cbVal);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Set")]
	static extern int NativeSetAnsiString(IntPtr pObj, int propid, int arridx, string val, int cbVal);
	[DllImport(WindowsLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Set")]
	static extern int NativeSetUnicodeString(IntPtr pObj, int propid, int arridx, string val, int cbVal);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Set")]
	static extern int NativeSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

	/// <summary>
	/// Takes parallel pointers to parameter values and their sizes, plus an out slot for a 64-bit
	/// result.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Do")]
	static extern unsafe int NativeCallMethod(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);

	/// <summary>
	/// TorbeLor_EvtStr is bound twice, once for ANSI and once for Unicode. EvtStrDispatch chooses
	/// between them by its option argument.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	static extern IntPtr NativeEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);
	[DllImport(WindowsLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	static extern IntPtr NativeEvtStrUnicode(IntPtr pEvtStr, int id, string pVal, int opt);

	/// <summary>
	/// The last-error pair reports the outcome of the most recent property call on pObj. The
	/// getters read it right after each call, because their return value carries data rather than a
	/// status.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_GetLastErrorCode")]
	static extern int NativeGetLastErrorCode(IntPtr pObj);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_GetLastError")]
	static extern IntPtr NativeGetLastError(IntPtr pObj);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode")]
	static extern int NativeSetLastErrorAndCode(IntPtr pObj, int code, string message);
	/// <summary>
	/// The event-error pair is kept separately from the last-error pair. It holds the error raised
	/// by an event handler, and DispatchNativeEvent returns its code to the native caller.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_GetEventErrorCode")]
	static extern int NativeGetEventErrorCode(IntPtr pObj);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_GetEventError")]
	static extern IntPtr NativeGetEventError(IntPtr pObj);
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode")]
	static extern int NativeSetEventErrorAndCode(IntPtr pObj, int code, string message);

	/// <summary>
	/// Bound to the Linux library name. Only IsLinuxLibraryAvailable calls it, to probe whether
	/// that library can be loaded.
	/// </summary>
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_CBFS_Set")]
	static extern int LinuxSetAnsiString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

	/// <summary>
	/// Each delegate type mirrors one native declaration above, so that calls go through the static
	/// fields below instead of calling the DllImports directly.
	/// </summary>
	public delegate IntPtr CreateInstanceDelegate(FileSystemEventCallback pSink, IntPtr pContext, String lpOemKey, int opts);
    public delegate int DestroyInstanceDelegate(IntPtr pObj);
    public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);
    public unsafe delegate int GetIndexedIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate int GetCountDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetInt64Delegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);
    public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetAnsiStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetUnicodeStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetBufferDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
	public delegate int SetIntegerDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
    public delegate int SetCountDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
    public delegate int SetInt64Delegate(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);
    public delegate int SetBoolDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
    public delegate int SetAnsiStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
    public delegate int SetUnicodeStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
    public delegate int SetPointerDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);
    public unsafe delegate int CallMethodDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);
    public delegate IntPtr EvtStrAnsiDelegate(IntPtr pEvtStr, int id, String pVal, int opt);
    public delegate IntPtr EvtStrUnicodeDelegate(IntPtr pEvtStr, int id, String pVal, int opt);
    public delegate int SetLastErrorDelegate(IntPtr pObj, int code, string message);

	public delegate int GetLastErrorCodeDelegate(IntPtr pObj);
    public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
    public delegate int GetEventErrorCodeDelegate(IntPtr pObj);
    public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);

    public delegate int SetEventErrorDelegate(IntPtr pObj, int code, string message);

    /// <summary>
    /// These static fields are shared by every instance. A constructor that gets past the platform
    /// checks assigns them to the Windows bindings, and every accessor calls through them, so they
    /// stay null until the first such construction.
    /// </summary>
    public static CreateInstanceDelegate CreateInstance;
    public static DestroyInstanceDelegate DestroyInstance;
    public static CheckIndexDelegate CheckIndex;
    public static GetIndexedIntDelegate GetInt;
    public static GetCountDelegate GetCount;
    public static GetInt64Delegate GetInt64;
    public static GetBoolDelegate GetBool;
    public static GetAnsiStringDelegate GetAnsiString;
    public static GetUnicodeStringDelegate GetUnicodeString;
    public static GetBufferDelegate GetBuffer;
    public static SetIntegerDelegate SetInt;
    public static SetCountDelegate SetCount;
    public static SetInt64Delegate SetInt64;
    public static SetBoolDelegate SetBool;
    public static SetAnsiStringDelegate SetAnsiString;
    public static SetUnicodeStringDelegate SetUnicodeString;
    public static SetPointerDelegate SetPointer;
    public static CallMethodDelegate CallMethod;
    public static EvtStrAnsiDelegate EvtStrAnsi;
    public static EvtStrUnicodeDelegate EvtStrUnicode;
	public static GetLastErrorCodeDelegate GetLastErrorCode;
    public static GetLastErrorDelegate GetLastError;
    public static SetLastErrorDelegate SetLastErrorAndCode;
	public static GetEventErrorCodeDelegate GetEventErrorCode;
	public static GetEventErrorDelegate GetEventError;

    public static SetEventErrorDelegate SetEventErrorAndCode;

    /// <summary>
    /// Allocated in the constructor. Its IntPtr form is the context given to the native object, and
    /// DispatchNativeEvent turns it back into this instance.
    /// </summary>
    private GCHandle selfHandle;

	/// <summary>
	/// Public fields that the constructor sets to "TorbeLor" and "0". SetProductName and
	/// SetProductVersion overwrite them with whatever string they are given.
	/// </summary>
	public string ProductName;
	public string ProductVersion;
	/// <summary>
	/// Native object pointer, zero until creation succeeds. While it is zero, every accessor
	/// returns a default instead of calling native code.
	/// </summary>
	private IntPtr handle;
	/// <summary>
	/// Holds the constructor argument cast to IWindowsFilterEvents. A null argument leaves it null,
	/// and DispatchNativeEvent then returns 0 without dispatching.
	/// </summary>
	private IWindowsFilterEvents events;
	/// <summary>
	/// Held in a field so the delegate given to the native object stays reachable as long as this
	/// instance. A delegate that the garbage collector reclaims while native code still holds its
	/// function pointer cannot be called back.
	/// </summary>
	private FileSystemEventCallback eventCallback;
	private bool enabledFlag;
    private ConnectionSettings settings;
    private FileOperations fileOperations;
    private DirectoryOperations directoryOperations;
    private SecurityOperations securityOperations;
    /// <summary>
    /// Maps stream ids to managed streams for the stream cases in DispatchNativeEvent. A lookup by
    /// an unknown id yields null.
    /// </summary>
    private Dictionary<int, Stream> streams;
    private bool disposed;

	void Initialize()
	{
	}  

	
	public void SetProductName(string sRuntimeLicense) { ProductName = sRuntimeLicense; }
	public void SetProductVersion(string sLicense) { ProductVersion = sLicense; }

    /// <summary>
    /// Option 1 goes to the ANSI binding and option 2 to the Unicode one, and the option is also
    /// passed through to native code unchanged. Any other value throws FuseException with code -1
    /// before anything reaches native code.
    /// </summary>
    internal static IntPtr EvtStrDispatch(IntPtr pEvtStr, int id, string value, int option)
	{
        IntPtr result = IntPtr.Zero;
        switch (option)
        {
            case 1: // Ansi
                result = EvtStrAnsi(pEvtStr, id, value, option); break;
            case 2: // Unicode
                result = EvtStrUnicode(pEvtStr, id, value, option); break;
            default:
                throw new FuseException(-1, "Fatal error: invalid EvtStr option.");
		}
		return result;
	}
	
	
	
	/// <summary>
	/// A null error writes code 0 and a null message, which clears the stored event error.
	/// Otherwise the exception's code and message are stored, and a non-zero code becomes the
	/// return value of DispatchNativeEvent.
	/// </summary>
	public void SetEventError(FuseException error)
	{
		if (null == error)
			SetEventErrorAndCode(handle, 0, null);
		else
		{
			SetEventErrorAndCode(handle, error.GetCode(), error.GetMessage());			
		}
	}
	
	/// <summary>
	/// Clears the stored event error before throwing. A later GetEventException on the same object
	/// then finds code 0, so the same error is not thrown twice.
	/// </summary>
	private void ThrowPendingEventError()
	{
		FuseException error = GetEventException();
		if (null != error) 
		{
			SetEventError(null);
			throw error;
		}
	}
	
	
	/// <summary>
	/// Returns null when there is no native object or the stored code is 0. Otherwise it pairs the
	/// code with the event error text: a stored code of 5, for example, gives a FuseException with
	/// code 5 and that text.
	/// </summary>
	protected FuseException GetEventException()
	{
		if(IntPtr.Zero == handle) return null;
		int err = ReadEventErrorCode(handle);
		if (err!=0)
			return new FuseException(err, ReadEventErrorText(handle));
		return null;
	}
	
	/// <summary>
	/// Returns 0 for values that cannot be a Windows file time. Checked case by case, a Local value
	/// returns 0 only when its UTC year is before 1601, and any other kind returns 0 only when its
	/// own year is before 1601. Everything else goes through ToFileTimeUtc, which converts a Local
	/// value to UTC first. A Utc value with year 1500 gives 0; one with year 1601 or later gives
	/// its 100-nanosecond count from the start of 1601.
	/// </summary>
	private static long ToFileTime(DateTime dt)
	{			
		if ((dt.Kind == DateTimeKind.Local || dt.Year < 1601) && (dt.Kind != DateTimeKind.Local || dt.ToUniversalTime().Year < 1601))
			return 0;
		return dt.ToFileTimeUtc();
	}


	/// <summary>
	/// Reads the last-error message as ANSI text at the pointer the native object returns. The
	/// accessors pair this text with the last-error code to build their FuseException.
	/// </summary>
	private string GetLastErrorText(IntPtr obj)
	{
		string text = Marshal.PtrToStringAnsi(GetLastError(obj));
		return new string(text.ToCharArray()); //copy
	}

	private int ReadLastErrorCode(IntPtr obj)
	{
		return GetLastErrorCode(obj);
	}
	
	/// <summary>
	/// Same as GetLastErrorText, but reads the event-error slot. GetEventException uses it once it
	/// has found a non-zero code.
	/// </summary>
	private string ReadEventErrorText(IntPtr obj)
	{
		string text = Marshal.PtrToStringAnsi(GetEventError(obj));
		return new string(text.ToCharArray()); //copy
	}

	private int ReadEventErrorCode(IntPtr obj)
	{
		return GetEventErrorCode(obj);
	}
	
	public void SetEnabledFlag(bool value)
	{
		enabledFlag = value;
	}

	public bool GetEnabledFlag()
	{
		return enabledFlag;
	}

	/// <summary>
	/// The defaults and the event callback are set first, before any platform check. The fields are
	/// therefore filled even when the constructor throws further down.
	/// </summary>
	public unsafe TorbeLorion(object events, object reserved, string licenseKey)
	{
	    ProductName = "TorbeLor";
        ProductVersion = "0";
        handle = IntPtr.Zero;
        eventCallback = new FileSystemEventCallback(DispatchNativeEvent);
        enabledFlag = true;
		streams = new Dictionary<int, Stream>();

		// Linux, Android, iOS, macOS and Mac Catalyst each throw FuseException with code -1 before
		// the native library is touched. Only the final branch binds the delegates.
		if (PlatformDetector.IsLinux()) {
			throw new FuseException(-1, "Fatal error: CBFS is not available on Linux");
		} else if (PlatformDetector.IsAndroid()) {
			throw new FuseException(-1, "Fatal error: CBFS is not available on Android");
		} else if (PlatformDetector.IsIOS()) {
			throw new FuseException(-1, "Fatal error: CBFS is not available on iOS");
		} else if (PlatformDetector.IsMacOS() || PlatformDetector.IsMacCatalystPlatform()) {
			throw new FuseException(-1, "Fatal error: CBFS is not available on macOS");
		} else {
			// Every construction rebinds the shared static delegates, each time to the same
			// DllImports.
			CreateInstance = NativeCreate;
			DestroyInstance = NativeDestroy;
			CheckIndex = NativeCheckIndex;
			GetInt = NativeGetInt;
			GetCount = NativeGetCount;
			GetInt64 = NativeGetInt64;
			GetBool = NativeGetBool;
			GetAnsiString = NativeGetAnsiString;
			GetUnicodeString = NativeGetUnicodeString;
			GetBuffer = NativeGetBuffer;
			SetInt = NativeSetInt;
			SetCount = NativeSetCount;
			SetInt64 = NativeSetInt64;
			SetBool = NativeSetBool;
			SetAnsiString = NativeSetAnsiString;
			SetUnicodeString = NativeSetUnicodeString;
			SetPointer = NativeSetPointer;
			CallMethod = NativeCallMethod;
			EvtStrAnsi = NativeEvtStrAnsi;
			EvtStrUnicode = NativeEvtStrUnicode;
			GetLastErrorCode = NativeGetLastErrorCode;
			GetLastError = NativeGetLastError;
			SetLastErrorAndCode = NativeSetLastErrorAndCode;
			GetEventErrorCode = NativeGetEventErrorCode;
			GetEventError = NativeGetEventError;
			SetEventErrorAndCode = NativeSetEventErrorAndCode;
		}
		// A non-null argument of another type makes this cast throw InvalidCastException, after
		// the delegates have already been bound.
		this.events = (IWindowsFilterEvents)events;
        // Allocated before CreateInstance so that its pointer can be passed as the context the
        // native side hands back to DispatchNativeEvent.
        selfHandle = GCHandle.Alloc(this);
        // The options argument is 1 on Windows and 0 elsewhere, as decided by IsNonWindows. The
        // key argument passed here is null.
        handle = CreateInstance(eventCallback, (IntPtr)selfHandle, null, IsNonWindows() ? 0 : 1);
		// A zero result means creation failed. The license key write and the helper objects below
		// are then never reached.
		if (handle == IntPtr.Zero)
			throw new FuseException(-1, "Fatal error: cannot create internal object.");
        // The license key goes to property 8007 as an ANSI string right after creation, before any
        // helper object exists.
        SetAnsiString(handle, 8007, 0, licenseKey, 0);
        // Each helper receives this instance, so the helpers are built only once the native handle
        // is valid.
        settings = new ConnectionSettings(this);
        fileOperations = new FileOperations(this);
        directoryOperations = new DirectoryOperations(this);
        securityOperations = new SecurityOperations(this);
	}

	~TorbeLorion()
	{
		Dispose(false);
	}

    /// <summary>
    /// Filled on the first call to IsNonWindows and reused afterwards. RuntimeInformation decides
    /// the value, independently of PlatformDetector.
    /// </summary>
    static bool? isNonWindows = null;
    private static bool IsNonWindows()
    {
        if (!isNonWindows.HasValue)
            isNonWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        return isNonWindows.Value;
    }

	/// <summary>
	/// Runs Dispose(true), then suppresses finalization so the finalizer does not also run
	/// Dispose(false).
	/// </summary>
	public void Dispose()
	{
	    Dispose(true);
		GC.SuppressFinalize(this);
	}
	
    /// <summary>
    /// The native side passes a pointer to a 32-bit stream id. That id is read and looked up in
    /// streams.
    /// </summary>
    internal Stream GetStreamFromHandle(IntPtr streamHandle)
    {
        return GetStreamById(Marshal.ReadInt32(streamHandle));
    }

    /// <summary>
    /// TryGetValue leaves stream null for an unknown id, so callers receive null rather than an
    /// exception.
    /// </summary>
    internal Stream GetStreamById(int streamId)
    {
		Stream stream = null;
        streams.TryGetValue(streamId, out stream);
        return stream;
    }

   	/// <summary>
   	/// The native object calls this for every event. The context is the IntPtr form of selfHandle;
   	/// if its target is gone or the events field is null, the method returns 0 without calling any
   	/// handler. Ids 1 to 59 go to the matching IWindowsFilterEvents Fire method, ids 500 to 506
   	/// serve stream requests against the streams map, and any other id does nothing. The result is
   	/// the event error code the native object holds after dispatch.
   	/// </summary>
   	internal unsafe static int DispatchNativeEvent(IntPtr context, int eventId, int paramCount, IntPtr *parameters, int *sizes) {
		GCHandle gch = (GCHandle)context;
		TorbeLorion inst = (TorbeLorion)gch.Target;
		if (inst == null || inst.events == null) // disposed
			return 0;

		// The thread is pinned to its OS thread while application handlers run, because the driver
		// calls in on its own threads. EndThreadAffinity runs in a finally block, so every exit
		// path releases the affinity; an exception thrown by a handler becomes the event error.
		Thread.BeginThreadAffinity();

        try {
        switch (eventId)
        {

            // Each of ids 1 to 59 forwards paramCount and the raw native parameter and size
            // pointers unchanged to its Fire method.
            case 1:
                inst.events.FireCanFileBeDeleted(paramCount, parameters, sizes);
                break;
            case 2:
                inst.events.FireCleanupFile(paramCount, parameters, sizes);
                break;
            case 3:
                inst.events.FireCloseDirectoryEnumeration(paramCount, parameters, sizes);
                break;
            case 4:
                inst.events.FireCloseFile(paramCount, parameters, sizes);
                break;
            case 5:
                inst.events.FireCloseHardLinksEnumeration(paramCount, parameters, sizes);
                break;
            case 6:
                inst.events.FireCloseNamedStreamsEnumeration(paramCount, parameters, sizes);
                break;
            case 7:
                inst.events.FireCloseQuotasEnumeration(paramCount, parameters, sizes);
                break;
            case 8:
                inst.events.FireCreateFile(paramCount, parameters, sizes);
                break;
            case 9:
                inst.events.FireCreateHardLink(paramCount, parameters, sizes);
                break;
            case 10:
                inst.events.FireDeleteFile(paramCount, parameters, sizes);
                break;
            case 11:
                inst.events.FireDeleteObjectId(paramCount, parameters, sizes);
                break;
            case 12:
                inst.events.FireDeleteReparsePoint(paramCount, parameters, sizes);
                break;
            case 13:
                inst.events.FireECP(paramCount, parameters, sizes);
                break;
            case 14:
                inst.events.FireEjected(paramCount, parameters, sizes);
                break;
            case 15:
                inst.events.FireEnumerateDirectory(paramCount, parameters, sizes);
                break;
            case 16:
                inst.events.FireEnumerateHardLinks(paramCount, parameters, sizes);
                break;
            case 17:
                inst.events.FireEnumerateNamedStreams(paramCount, parameters, sizes);
                break;
            case 18:
                inst.events.FireError(paramCount, parameters, sizes);
                break;
            case 19:
                inst.events.FireFlushFile(paramCount, parameters, sizes);
                break;
            case 20:
                inst.events.FireFsctl(paramCount, parameters, sizes);
                break;
            case 21:
                inst.events.FireGetDefaultQuotaInfo(paramCount, parameters, sizes);
                break;
            case 22:
                inst.events.FireGetFileInfo(paramCount, parameters, sizes);
                break;
            case 23:
                inst.events.FireGetFileNameByFileId(paramCount, parameters, sizes);
                break;
            case 24:
                inst.events.FireGetFileSecurity(paramCount, parameters, sizes);
                break;
            case 25:
                inst.events.FireGetObjectId(paramCount, parameters, sizes);
                break;
            case 26:
                inst.events.FireGetReparsePoint(paramCount, parameters, sizes);
                break;
            case 27:
                inst.events.FireGetVolumeId(paramCount, parameters, sizes);
                break;
            case 28:
                inst.events.FireGetVolumeLabel(paramCount, parameters, sizes);
                break;
            case 29:
                inst.events.FireGetVolumeSize(paramCount, parameters, sizes);
                break;
            case 30:
                inst.events.FireIoctl(paramCount, parameters, sizes);
                break;
            case 31:
                inst.events.FireIsDirectoryEmpty(paramCount, parameters, sizes);
                break;
            case 32:
                inst.events.FireLockFile(paramCount, parameters, sizes);
                break;
            case 33:
                inst.events.FireMount(paramCount, parameters, sizes);
                break;
            case 34:
                inst.events.FireOffloadReadFile(paramCount, parameters, sizes);
                break;
            case 35:
                inst.events.FireOffloadWriteFile(paramCount, parameters, sizes);
                break;
            case 36:
                inst.events.FireOpenFile(paramCount, parameters, sizes);
                break;
            case 37:
                inst.events.FireQueryAllocatedRanges(paramCount, parameters, sizes);
                break;
            case 38:
                inst.events.FireQueryCompressionInfo(paramCount, parameters, sizes);
                break;
            case 39:
                inst.events.FireQueryEa(paramCount, parameters, sizes);
                break;
            case 40:
                inst.events.FireQueryQuotas(paramCount, parameters, sizes);
                break;
            case 41:
                inst.events.FireReadFile(paramCount, parameters, sizes);
                break;
            case 42:
                inst.events.FireRenameOrMoveFile(paramCount, parameters, sizes);
                break;
            case 43:
                inst.events.FireSetAllocationSize(paramCount, parameters, sizes);
                break;
            case 44:
                inst.events.FireSetDefaultQuotaInfo(paramCount, parameters, sizes);
                break;
            case 45:
                inst.events.FireSetEa(paramCount, parameters, sizes);
                break;
            case 46:
                inst.events.FireSetFileAttributes(paramCount, parameters, sizes);
                break;
            case 47:
                inst.events.FireSetFileSecurity(paramCount, parameters, sizes);
                break;
            case 48:
                inst.events.FireSetFileSize(paramCount, parameters, sizes);
                break;
            case 49:
                inst.events.FireSetObjectId(paramCount, parameters, sizes);
                break;
            case 50:
                inst.events.FireSetQuotas(paramCount, parameters, sizes);
                break;
            case 51:
                inst.events.FireSetReparsePoint(paramCount, parameters, sizes);
                break;
            case 52:
                inst.events.FireSetValidDataLength(paramCount, parameters, sizes);
                break;
            case 53:
                inst.events.FireSetVolumeLabel(paramCount, parameters, sizes);
                break;
            case 54:
                inst.events.FireUnlockFile(paramCount, parameters, sizes);
                break;
            case 55:
                inst.events.FireUnmount(paramCount, parameters, sizes);
                break;
            case 56:
                inst.events.FireWorkerThreadCreation(paramCount, parameters, sizes);
                break;
            case 57:
                inst.events.FireWorkerThreadTermination(paramCount, parameters, sizes);
                break;
            case 58:
                inst.events.FireWriteFile(paramCount, parameters, sizes);
                break;
            case 59:
                inst.events.FireZeroizeFileRange(paramCount, parameters, sizes);
                break;
            // parameters[0] points at the stream id and parameters[1] at the native buffer.
            // sizes[1] arrives as the requested length and leaves as the count that Stream.Read
            // returned. With a request of 4096 and a read of 100, sizes[1] becomes 100 while all
            // 4096 buffer bytes are copied out, of which only the first 100 came from the stream.
            case 500: 		// SSRead (sequential stream read)
	            Stream readStream = inst.GetStreamFromHandle(parameters[0]);
				byte[] readBuffer = new byte[sizes[1]];
				sizes[1] = readStream.Read(readBuffer, 0, readBuffer.Length);
				Marshal.Copy(readBuffer, 0, parameters[1], readBuffer.Length);
				break;
	        // The native buffer is copied into a managed array of sizes[1] bytes and written in
	        // full. sizes[1] is then set to that same length, so a completed write reports the
	        // whole count; if Stream.Write throws, the catch below records the error instead.
	        case 501:		// SSWrite (sequential stream write)
				Stream writeStream = inst.GetStreamFromHandle(parameters[0]);
				byte[] writeBuffer = new byte[sizes[1]];
				Marshal.Copy(parameters[1], writeBuffer, 0, sizes[1]);
				writeStream.Write(writeBuffer, 0, writeBuffer.Length);
				sizes[1] = writeBuffer.Length;
				break;
			// parameters[1] points at a 64-bit offset and parameters[2] at a 32-bit origin. The
			// origin is cast directly to SeekOrigin, where 0, 1 and 2 mean Begin, Current and End.
			case 502:		// SSSeek
				Stream seekStream = inst.GetStreamFromHandle(parameters[0]);
				long offset = Marshal.ReadInt64(parameters[1]);
				SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(parameters[2]);
				// The new position is written back through the same pointer as a 64-bit value.
				Marshal.WriteInt64(parameters[1], seekStream.Seek(offset, origin));
				break;
			// As in the other stream cases, any exception thrown here is caught below. It is
			// stored as event error code -1 unless it is a FuseException, which keeps its own
			// code.
			case 503:		// SSFlush
				Stream flushStream = inst.GetStreamFromHandle(parameters[0]);
		        flushStream.Flush();
				break;
			// Unlike the other stream cases, this one tolerates an unknown id: a null stream is
			// skipped without an exception.
			case 504:		// SSClose
				Stream closeStream = inst.GetStreamFromHandle(parameters[0]);
				if (closeStream != null)
					closeStream.Close();
				break;
			// SSOpen needs no managed work. The case accepts the id without touching streams.
			case 505:		// SSOpen
				break;
			// Here parameters[1] is an output slot rather than an input.
			case 506:		// SSGetLength
				Stream lengthStream = inst.GetStreamFromHandle(parameters[0]);
				// The length goes back as a 64-bit value, like the seek result.
				Marshal.WriteInt64(parameters[1], lengthStream.Length);
				break;
        }
        } catch (FuseException ex) {
		// A FuseException keeps its own code and message when stored as the event error.
		inst.SetEventError(ex);
        } catch (Exception ex) {
		// Any other exception becomes code -1 with its message, so the native caller still gets a
		// non-zero result for a failed handler.
		inst.SetEventError(new FuseException(-1, ex.Message));
        } finally {
		Thread.EndThreadAffinity();
        }

		// Read after the finally block. A failed handler returns its error's code; a successful
		// dispatch returns whatever code the slot already held, which is 0 once it has been
		// cleared.
		return inst.ReadEventErrorCode(inst.handle);
   }
	
	/// <summary>
	/// Reads property 8000 as a code page number. On a non-Windows platform a value of 0 is
	/// replaced by code page 28591 before the lookup, while on Windows 0 is passed to
	/// Encoding.GetEncoding as is. A zero handle, an unknown code page or any other failure returns
	/// null, which PtrToNativeString treats as utf-8.
	/// </summary>
	internal unsafe string GetNativeEncodingName()
	{
		if (handle == IntPtr.Zero) return null;

		try
		{
	    	int cp = GetInt(handle, 8000, 0, 0, null);
		    if ((cp == 0) && IsNonWindows())
		    {
		        cp = 28591;
		    }
			return Encoding.GetEncoding(cp).BodyName;
		}
		catch { return null; }
	}

    /// <summary>
    /// Getters check GetLastErrorCode after the call because the returned pointer carries data, not
    /// a status. Property 8001 is read as ANSI text.
    /// </summary>
    internal unsafe string ReadOutputString()
    {
        if (handle == IntPtr.Zero)
            return null;

        IntPtr ptr = GetAnsiString(handle, 8001, 0, 0, null);
        int err = GetLastErrorCode(handle);
        if (err != 0)
            throw new FuseException(err, GetLastErrorText(handle));
        return Marshal.PtrToStringAnsi(ptr);
    }

    /// <summary>
    /// Setters check the int that the native Set returns, not the last-error code. A zero handle
    /// makes the write a silent no-op.
    /// </summary>
    internal void WriteOutputString(string value)
    {
        if (handle == IntPtr.Zero)
            return;
        int err = SetAnsiString(handle, 8001, 0, value, 0);
        if (err != 0)
            throw new FuseException(err, GetLastErrorText(handle));
    }

    /// <summary>
    /// Properties 1 to 57 each have a read and a write method of this shape. A zero handle yields
    /// the type's default (0, false or an empty string), the index goes through as arridx (0 for
    /// scalar properties), and a non-zero error code throws FuseException with the native error
    /// text. Property 1 is scalar.
    /// </summary>
    internal unsafe int ReadSetting1Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 1, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    /// <summary>
    /// Mirrors ReadSetting1Int with the same property id 1 and arridx 0, so a value written here is
    /// what that reader asks the native side for.
    /// </summary>
    internal void WriteSetting1Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 1, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Indexed property: the caller's index goes through as arridx without a range check. An
    /// out-of-range index is left for the native side to report through the last-error code.
    /// </summary>
    internal unsafe int ReadSetting2Int(int index)
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 2, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    /// <summary>
    /// Uses the same property id 2 and index pair as ReadSetting2Int. For example,
    /// WriteSetting2Int(3, 7) passes propid 2, arridx 3 and value 7.
    /// </summary>
    internal void WriteSetting2Int(int index, int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 2, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Boolean properties use the GetBool binding, and the default on a zero handle is false.
    /// </summary>
    internal unsafe Boolean ReadSetting3Bool(int index)
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 3, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting3Bool(int index, Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 3, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting4Int(int index)
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 4, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting4Int(int index, int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 4, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// String properties use two ids. On Windows the Unicode binding is called with the id plus
    /// 10000, here 10005, and read with PtrToStringUni; elsewhere the ANSI binding is called with
    /// id 5 and read with PtrToStringAnsi. A zero handle returns an empty string rather than null.
    /// </summary>
    internal unsafe String ReadSetting5String(int index)
    {
		if (handle == IntPtr.Zero)
		return "";
		IntPtr ret = (IsNonWindows() ? GetAnsiString(handle, 5, index, 0, null) : GetUnicodeString(handle, 10005, index, 0, null));
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
	  if(!IsNonWindows())
		  return Marshal.PtrToStringUni(ret);
	  return Marshal.PtrToStringAnsi(ret);
    }
    /// <summary>
    /// Picks the binding and id the same way as ReadSetting5String, so on Windows the value travels
    /// through property 10005.
    /// </summary>
    internal void WriteSetting5String(int index, String value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = (IsNonWindows() ? SetAnsiString(handle, 5, index, value, 0) : SetUnicodeString(handle, 10005, index, value, 0));
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Scalar property 6, with arridx fixed at 0.
    /// </summary>
    internal unsafe int ReadSetting6Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 6, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting6Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 6, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting7Int(int index)
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 7, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting7Int(int index, int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 7, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Indexed boolean property. The read and write methods pass the same property id 8, so the
    /// same index names the same element in both directions.
    /// </summary>
    internal unsafe Boolean ReadSetting8Bool(int index)
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 8, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting8Bool(int index, Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 8, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting9Int(int index)
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 9, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting9Int(int index, int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 9, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Same two-id scheme as setting 5: id 10010 with the Unicode binding on Windows, id 10 with
    /// the ANSI binding elsewhere.
    /// </summary>
    internal unsafe String ReadSetting10String(int index)
    {
		if (handle == IntPtr.Zero)
		return "";
		IntPtr ret = (IsNonWindows() ? GetAnsiString(handle, 10, index, 0, null) : GetUnicodeString(handle, 10010, index, 0, null));
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
	  if(!IsNonWindows())
		  return Marshal.PtrToStringUni(ret);
	  return Marshal.PtrToStringAnsi(ret);
    }
    internal void WriteSetting10String(int index, String value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = (IsNonWindows() ? SetAnsiString(handle, 10, index, value, 0) : SetUnicodeString(handle, 10010, index, value, 0));
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting11Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 11, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting11Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 11, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Properties 12 and 36 go through the GetCount and SetCount bindings rather than GetInt and
    /// SetInt. Both reach the same native Get and Set exports with identical arguments.
    /// </summary>
    internal unsafe int ReadSetting12Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetCount(handle, 12, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting12Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetCount(handle, 12, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Scalar string property: Unicode id 10013 on Windows, ANSI id 13 elsewhere, with arridx 0.
    /// </summary>
    internal unsafe String ReadSetting13String()
    {
		if (handle == IntPtr.Zero)
		return "";
		IntPtr ret = (IsNonWindows() ? GetAnsiString(handle, 13, 0, 0, null) : GetUnicodeString(handle, 10013, 0, 0, null));
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
	  if(!IsNonWindows())
		  return Marshal.PtrToStringUni(ret);
	  return Marshal.PtrToStringAnsi(ret);
    }
    internal void WriteSetting13String(String value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = (IsNonWindows() ? SetAnsiString(handle, 13, 0, value, 0) : SetUnicodeString(handle, 10013, 0, value, 0));
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting14Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 14, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting14Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 14, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting15Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 15, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting15Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 15, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting16Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 16, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting16Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 16, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting17Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 17, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting17Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 17, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// 64-bit properties pass the address of a zeroed local for the native side to fill. The
    /// pointer the call returns is ignored, so if nothing is written and no error is set, the
    /// result stays 0.
    /// </summary>
    internal unsafe long ReadSetting18Int64()
    {
		if (handle == IntPtr.Zero)
		return (long)0;
		Int64 ret = 0;
		GetInt64(handle, 18, 0, 0, &ret);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (long)ret;
    }
    /// <summary>
    /// The value parameter is passed by ref, so the native call receives the address of this
    /// method's own copy of the value.
    /// </summary>
    internal void WriteSetting18Int64(long value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt64(handle, 18, 0, ref value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting19Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 19, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting19Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 19, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting20Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 20, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting20Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 20, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting21Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 21, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting21Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 21, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Indexed 64-bit property, using the same out-pointer scheme as setting 18 with the caller's
    /// index as arridx.
    /// </summary>
    internal unsafe long ReadSetting22Int64(int index)
    {
		if (handle == IntPtr.Zero)
		return (long)0;
		Int64 ret = 0;
		GetInt64(handle, 22, index, 0, &ret);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (long)ret;
    }
    internal void WriteSetting22Int64(int index, long value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt64(handle, 22, index, ref value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting23Int(int index)
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 23, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting23Int(int index, int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 23, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Indexed string property: Unicode id 10024 on Windows, ANSI id 24 elsewhere.
    /// </summary>
    internal unsafe String ReadSetting24String(int index)
    {
		if (handle == IntPtr.Zero)
		return "";
		IntPtr ret = (IsNonWindows() ? GetAnsiString(handle, 24, index, 0, null) : GetUnicodeString(handle, 10024, index, 0, null));
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
	  if(!IsNonWindows())
		  return Marshal.PtrToStringUni(ret);
	  return Marshal.PtrToStringAnsi(ret);
    }
    internal void WriteSetting24String(int index, String value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = (IsNonWindows() ? SetAnsiString(handle, 24, index, value, 0) : SetUnicodeString(handle, 10024, index, value, 0));
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting25Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 25, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting25Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 25, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting26Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 26, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting26Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 26, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting27Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 27, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting27Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 27, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Indexed boolean property 28, passing the index through as arridx like setting 8.
    /// </summary>
    internal unsafe Boolean ReadSetting28Bool(int index)
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 28, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting28Bool(int index, Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 28, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Indexed string property: Unicode id 10029 on Windows, ANSI id 29 elsewhere.
    /// </summary>
    internal unsafe String ReadSetting29String(int index)
    {
		if (handle == IntPtr.Zero)
		return "";
		IntPtr ret = (IsNonWindows() ? GetAnsiString(handle, 29, index, 0, null) : GetUnicodeString(handle, 10029, index, 0, null));
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
	  if(!IsNonWindows())
		  return Marshal.PtrToStringUni(ret);
	  return Marshal.PtrToStringAnsi(ret);
    }
    internal void WriteSetting29String(int index, String value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = (IsNonWindows() ? SetAnsiString(handle, 29, index, value, 0) : SetUnicodeString(handle, 10029, index, value, 0));
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting30Int(int index)
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 30, index, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting30Int(int index, int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 30, index, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Indexed string property: Unicode id 10031 on Windows, ANSI id 31 elsewhere.
    /// </summary>
    internal unsafe String ReadSetting31String(int index)
    {
		if (handle == IntPtr.Zero)
		return "";
		IntPtr ret = (IsNonWindows() ? GetAnsiString(handle, 31, index, 0, null) : GetUnicodeString(handle, 10031, index, 0, null));
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
	  if(!IsNonWindows())
		  return Marshal.PtrToStringUni(ret);
	  return Marshal.PtrToStringAnsi(ret);
    }
    internal void WriteSetting31String(int index, String value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = (IsNonWindows() ? SetAnsiString(handle, 31, index, value, 0) : SetUnicodeString(handle, 10031, index, value, 0));
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting32Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 32, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting32Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 32, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting33Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 33, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting33Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 33, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting34Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 34, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting34Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 34, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting35Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 35, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting35Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 35, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Uses the count binding, as property 12 does.
    /// </summary>
    internal unsafe int ReadSetting36Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetCount(handle, 36, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting36Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetCount(handle, 36, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting37Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 37, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting37Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 37, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Scalar string property: Unicode id 10038 on Windows, ANSI id 38 elsewhere, with arridx 0.
    /// </summary>
    internal unsafe String ReadSetting38String()
    {
		if (handle == IntPtr.Zero)
		return "";
		IntPtr ret = (IsNonWindows() ? GetAnsiString(handle, 38, 0, 0, null) : GetUnicodeString(handle, 10038, 0, 0, null));
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
	  if(!IsNonWindows())
		  return Marshal.PtrToStringUni(ret);
	  return Marshal.PtrToStringAnsi(ret);
    }
    internal void WriteSetting38String(String value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = (IsNonWindows() ? SetAnsiString(handle, 38, 0, value, 0) : SetUnicodeString(handle, 10038, 0, value, 0));
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting39Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 39, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting39Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 39, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe int ReadSetting40Int()
    {
		if (handle == IntPtr.Zero)
		return (int)0;
		int ret = GetInt(handle, 40, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (int)ret;
    }
    internal void WriteSetting40Int(int value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt(handle, 40, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting41Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 41, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting41Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 41, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting42Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 42, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting42Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 42, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting43Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 43, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting43Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 43, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting44Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 44, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting44Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 44, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting45Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 45, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting45Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 45, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting46Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 46, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting46Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 46, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Scalar 64-bit property 47, read through a pointer to a zeroed local like setting 18.
    /// </summary>
    internal unsafe long ReadSetting47Int64()
    {
		if (handle == IntPtr.Zero)
		return (long)0;
		Int64 ret = 0;
		GetInt64(handle, 47, 0, 0, &ret);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (long)ret;
    }
    internal void WriteSetting47Int64(long value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetInt64(handle, 47, 0, ref value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting48Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 48, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting48Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 48, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting49Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 49, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting49Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 49, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting50Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 50, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting50Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 50, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting51Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 51, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting51Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 51, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting52Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 52, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting52Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 52, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting53Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 53, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting53Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 53, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting54Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 54, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting54Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 54, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting55Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 55, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting55Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 55, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    internal unsafe Boolean ReadSetting56Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 56, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting56Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 56, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Property 57 is the last in the numbered series. Like every other boolean reader here, it
    /// returns false on a zero handle.
    /// </summary>
    internal unsafe Boolean ReadSetting57Bool()
    {
		if (handle == IntPtr.Zero)
		return (Boolean)false;
		Boolean ret = GetBool(handle, 57, 0, 0, null);
		int err = GetLastErrorCode(handle);
		if (err != 0)
	        throw new FuseException(err, GetLastErrorText(handle));
		return (Boolean)ret;
    }
    internal void WriteSetting57Bool(Boolean value)
    {
	    if (handle == IntPtr.Zero) return;
		int err = SetBool(handle, 57, 0, value, 0);
		if (err != 0)
			throw new FuseException(err, GetLastErrorText(handle));
    }
    /// <summary>
    /// Return the helper objects the constructor created, each built with a reference back to this
    /// instance.
    /// </summary>
    internal ConnectionSettings GetSettings() { return settings; }
    internal FileOperations GetFileOperations() { return fileOperations; }
    internal DirectoryOperations GetDirectoryOperations() { return directoryOperations; }
    internal SecurityOperations GetSecurityOperations() { return securityOperations; }
    /// <summary>
    /// Probes the Linux library by calling its Set export with a zero object pointer and an empty
    /// string. Only DllNotFoundException counts as absent. Any other exception, such as one caused
    /// by the zero pointer, is swallowed, and the library is reported as present.
    /// </summary>
    private Boolean IsLinuxLibraryAvailable()
    {
    	try {
		LinuxSetAnsiString(IntPtr.Zero, 8007, 0, "", 0);
	    }
	    catch(DllNotFoundException) {
            return false;
	    }
	    catch(Exception) {
	    }
        return true;
    }
    /// <summary>
    /// Decodes a NUL-terminated byte string in the native object's encoding. A zero pointer or an
    /// empty string gives an empty string, and a null encoding name from GetNativeEncodingName
    /// falls back to utf-8. If the encoding lookup or the decode throws, Marshal.PtrToStringAnsi
    /// decodes the same pointer instead.
    /// </summary>
    private unsafe String PtrToNativeString(IntPtr pChar)
    {
        if (pChar == IntPtr.Zero)
		    return "";
		string encodingName = GetNativeEncodingName();
		if (encodingName == null) {
			encodingName = "utf-8";
	    }
		
		// Scans for the first zero byte to find the length. For the bytes 0x41 0x42 0x00 the loop
		// stops at length 2, and utf-8 decoding yields "AB".
		int length = 0;
		byte *pB = (byte *)pChar;
        while (0 != *(byte *)(pB + length))
			length++;
		if (length == 0)
			return String.Empty;
	    // The bytes are copied into a managed array so that the decoder works on a buffer of known
	    // length rather than on native memory.
	    byte[] pBuf = new byte[length];
        Marshal.Copy(pChar, pBuf, 0, length);
		String sResult;
		try 
		{
			sResult = Encoding.GetEncoding(encodingName).GetString(pBuf);
		}
		catch (Exception)
		{
			//Invalid code page
			//Try ansi string or with system default code page
			sResult = Marshal.PtrToStringAnsi(pChar);
		}
 		return sResult;
    }
}
}
