/*
 * Wraps one native callback-registry object in a managed class. The constructor picks a set of
 * P/Invoke bindings for the current platform, stores them in shared static delegate fields, and
 * creates the native object. It passes a GCHandle to itself as the native context together with a
 * managed callback. From then on, HandleRegistryEvent turns native event ids into calls on the
 * IRegistryEvents sink, or serves stream read, write, seek, flush, close and length requests
 * itself. Property access goes through small helpers that pass a numeric property id and array
 * index, and turn a nonzero native error code into a RegistryException carrying the native error
 * text.
 */
namespace CbfFilter {

internal partial class CbRegistry : System.IDisposable {
    /// <summary>
    /// Library file names per platform. The DllImport attributes below repeat these same literals
    /// instead of using the constants, so renaming a library means editing every matching attribute
    /// as well as the constant.
    /// </summary>
    private const string WindowsLibrary = "cydavik24";
    private const string LinuxLibrary = "libcydavik.so.24.0";
    private const string LinuxAltLibrary = "libcydavik.24.0.so";
    private const string MacLibrary = "libcydavik.24.0.dylib";
    /// <summary>
    /// The "__Internal" name makes the runtime look up entry points in the main executable instead
    /// of a separate shared library, which is how statically linked native code is reached.
    /// </summary>
    private const string InternalLibrary = "__Internal";
    /// <summary>
    /// First of five groups, one per library name, that bind the same native entry points. Create
    /// takes the managed callback, a context pointer handed back on every callback, a string and an
    /// option flag. It returns the native object pointer, or zero on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Create"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr WinCreate(NativeEventHandlerProc p0,System.IntPtr p1,string p2,int p3);
    /// <summary>
    /// Destroy and CheckIndex take the native object pointer first, like every entry point after
    /// Create. Their int result is the native status code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Destroy"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinDestroy(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_CheckIndex"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinCheckIndex(System.IntPtr p0,int p1,int p2);
    /// <summary>
    /// The single native Get entry point is bound seven times with different managed return types,
    /// so one export serves ints, counts, 64-bit values, booleans, ANSI and UTF-16 strings and
    /// buffers. The caller must pick the overload matching the property id's value kind. A
    /// mismatched overload reinterprets the native return value instead of failing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int WinGetInt(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int WinGetCount(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    /// <summary>
    /// The pointer-sized return of this overload is not used by ReadLong. The 64-bit value comes
    /// back through the last long* argument, which ReadLong points at a local.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr WinGetLong(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static bool WinGetBool(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr WinGetString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    /// <summary>
    /// Paired by ReadText on Windows with the property id offset by 10000. The returned pointer is
    /// decoded as UTF-16.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr WinGetWideString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr WinGetBuffer(System.IntPtr p0,int p1,int p2,int* p3,long* p4);
    /// <summary>
    /// The Set entry point is bound seven times, one per value kind. Unlike the getters, each
    /// setter returns the native error code directly, so callers check the return value rather than
    /// querying the last error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetInt(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetDword(System.IntPtr p0,int p1,int p2,int p3,int p4);
    /// <summary>
    /// The 64-bit value is passed by reference, so the native side receives its address rather than
    /// the value itself.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetLong(System.IntPtr p0,int p1,int p2,ref long p3,int p4);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetBool(System.IntPtr p0,int p1,int p2,bool p3,int p4);
    /// <summary>
    /// The string setter has ANSI and Unicode bindings. WriteText chooses the Unicode one on
    /// Windows together with the 10000 id offset, and the ANSI one elsewhere.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetWideString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetPointer(System.IntPtr p0,int p1,int p2,System.IntPtr p3,int p4);
    /// <summary>
    /// Do takes a method id, a parameter count, parallel arrays of parameter pointers and sizes,
    /// and a pointer for a 64-bit result. It has the same array layout as the callback parameters
    /// that HandleRegistryEvent receives.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_Do"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int WinDo(System.IntPtr p0,int p1,int p2,System.IntPtr* p3,int* p4,long* p5);
    /// <summary>
    /// The event-string entry point has ANSI and Unicode bindings. InvokeEvtStr selects between
    /// them by its option argument.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr WinEvtStr(System.IntPtr p0,int p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr WinEvtStrWide(System.IntPtr p0,int p1,string p2,int p3);
    /// <summary>
    /// Same entry points and signatures as the Windows group, bound to the versioned shared-object
    /// file name used on Linux.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Create"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxCreate(NativeEventHandlerProc p0,System.IntPtr p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Destroy"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxDestroy(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_CheckIndex"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxCheckIndex(System.IntPtr p0,int p1,int p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int LinuxGetInt(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int LinuxGetCount(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr LinuxGetLong(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static bool LinuxGetBool(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr LinuxGetString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr LinuxGetWideString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr LinuxGetBuffer(System.IntPtr p0,int p1,int p2,int* p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetInt(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetDword(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetLong(System.IntPtr p0,int p1,int p2,ref long p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetBool(System.IntPtr p0,int p1,int p2,bool p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetWideString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetPointer(System.IntPtr p0,int p1,int p2,System.IntPtr p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_Do"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int LinuxDo(System.IntPtr p0,int p1,int p2,System.IntPtr* p3,int* p4,long* p5);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxEvtStr(System.IntPtr p0,int p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxEvtStrWide(System.IntPtr p0,int p1,string p2,int p3);
    /// <summary>
    /// Third binding set, for the alternative Linux file name with the version before the
    /// extension. IsLibraryAvailable probes this set.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Create"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxAltCreate(NativeEventHandlerProc p0,System.IntPtr p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Destroy"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltDestroy(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_CheckIndex"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltCheckIndex(System.IntPtr p0,int p1,int p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int LinuxAltGetInt(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int LinuxAltGetCount(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr LinuxAltGetLong(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static bool LinuxAltGetBool(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr LinuxAltGetString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr LinuxAltGetWideString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr LinuxAltGetBuffer(System.IntPtr p0,int p1,int p2,int* p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetInt(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetDword(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetLong(System.IntPtr p0,int p1,int p2,ref long p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetBool(System.IntPtr p0,int p1,int p2,bool p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetWideString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetPointer(System.IntPtr p0,int p1,int p2,System.IntPtr p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_Do"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int LinuxAltDo(System.IntPtr p0,int p1,int p2,System.IntPtr* p3,int* p4,long* p5);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxAltEvtStr(System.IntPtr p0,int p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxAltEvtStrWide(System.IntPtr p0,int p1,string p2,int p3);
    /// <summary>
    /// Binding set for the macOS dynamic library file name, with signatures identical to the groups
    /// above.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Create"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr MacCreate(NativeEventHandlerProc p0,System.IntPtr p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Destroy"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacDestroy(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_CheckIndex"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacCheckIndex(System.IntPtr p0,int p1,int p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int MacGetInt(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int MacGetCount(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr MacGetLong(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static bool MacGetBool(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr MacGetString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr MacGetWideString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr MacGetBuffer(System.IntPtr p0,int p1,int p2,int* p3,long* p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetInt(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetDword(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetLong(System.IntPtr p0,int p1,int p2,ref long p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetBool(System.IntPtr p0,int p1,int p2,bool p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetWideString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetPointer(System.IntPtr p0,int p1,int p2,System.IntPtr p3,int p4);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_Do"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int MacDo(System.IntPtr p0,int p1,int p2,System.IntPtr* p3,int* p4,long* p5);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr MacEvtStr(System.IntPtr p0,int p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr MacEvtStrWide(System.IntPtr p0,int p1,string p2,int p3);
    /// <summary>
    /// Binding set resolved from the main executable, used where native code is linked statically.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Create"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr InternalCreate(NativeEventHandlerProc p0,System.IntPtr p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Destroy"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalDestroy(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_CheckIndex"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalCheckIndex(System.IntPtr p0,int p1,int p2);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int InternalGetInt(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int InternalGetCount(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr InternalGetLong(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static bool InternalGetBool(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr InternalGetString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr InternalGetWideString(System.IntPtr p0,int p1,int p2,int p3,long* p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Get"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static System.IntPtr InternalGetBuffer(System.IntPtr p0,int p1,int p2,int* p3,long* p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetInt(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetDword(System.IntPtr p0,int p1,int p2,int p3,int p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetLong(System.IntPtr p0,int p1,int p2,ref long p3,int p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetBool(System.IntPtr p0,int p1,int p2,bool p3,int p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetWideString(System.IntPtr p0,int p1,int p2,string p3,int p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Set"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetPointer(System.IntPtr p0,int p1,int p2,System.IntPtr p3,int p4);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_Do"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] unsafe extern static int InternalDo(System.IntPtr p0,int p1,int p2,System.IntPtr* p3,int* p4,long* p5);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr InternalEvtStr(System.IntPtr p0,int p1,string p2,int p3);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_EvtStr"
    , CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr InternalEvtStrWide(System.IntPtr p0,int p1,string p2,int p3);
    /// <summary>
    /// Error accessors for each library name. The "last error" pair reports failures of property
    /// calls, while the "event error" pair holds an error stored from inside a callback. Both are
    /// kept on the native object, so each takes the object pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_GetLastErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinGetLastErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_GetLastError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr WinGetLastError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_SetLastErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetLastErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_GetEventErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinGetEventErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_GetEventError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr WinGetEventError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("cydavik24", EntryPoint = "CydaVik_CBRegistry_SetEventErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int WinSetEventErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_GetLastErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxGetLastErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_GetLastError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxGetLastError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_SetLastErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetLastErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_GetEventErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxGetEventErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_GetEventError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxGetEventError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.so.24.0", EntryPoint = "CydaVik_CBRegistry_SetEventErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxSetEventErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_GetLastErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltGetLastErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_GetLastError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxAltGetLastError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_SetLastErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetLastErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_GetEventErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltGetEventErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_GetEventError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr LinuxAltGetEventError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.so", EntryPoint = "CydaVik_CBRegistry_SetEventErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int LinuxAltSetEventErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_GetLastErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacGetLastErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_GetLastError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr MacGetLastError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_SetLastErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetLastErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_GetEventErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacGetEventErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_GetEventError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr MacGetEventError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("libcydavik.24.0.dylib", EntryPoint = "CydaVik_CBRegistry_SetEventErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int MacSetEventErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_GetLastErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalGetLastErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_GetLastError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr InternalGetLastError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_SetLastErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetLastErrorAndCode(System.IntPtr p0,int p1,string p2);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_GetEventErrorCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalGetEventErrorCode(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_GetEventError"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static System.IntPtr InternalGetEventError(System.IntPtr p0);
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "CydaVik_CBRegistry_SetEventErrorAndCode"
    , CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall
    )  ] extern static int InternalSetEventErrorAndCode(System.IntPtr p0,int p1,string p2);
    /// <summary>
    /// Calls the native event-string function through the static delegates, so at least one
    /// CbRegistry must have been constructed first. Option 1 uses the ANSI binding and option 2 the
    /// UTF-16 one, and the option is also passed on to the native call unchanged. Any other value,
    /// such as 0, throws a RegistryException with code -1 before any native call.
    /// </summary>
    internal static System.IntPtr InvokeEvtStr(System.IntPtr evtStr,int id,string value,int option){
        switch (option) {
        case 1:
            return EvtStrHandle.Invoke(evtStr, id, value, option);
        case 2:
            return EvtStrWideHandle.Invoke(evtStr, id, value, option);
        default:
            throw new RegistryException(-1, "Fatal error: invalid EvtStr option.");
        }
    }
    /// <summary>
    /// Converts a DateTime to a Windows file time, or returns 0 when the date falls before 1601,
    /// where the file-time range starts and ToFileTimeUtc would throw. For Local values the check
    /// uses the UTC-converted year. For example, a Utc date in 1500 returns 0, and a Local date
    /// whose UTC year is at least 1601 reaches ToFileTimeUtc.
    /// </summary>
    static long ToFileTime(System.DateTime value){
        if (value.Kind == System.DateTimeKind.Local || value.Year < 1601) {
            if (value.Kind != System.DateTimeKind.Local || value.ToUniversalTime().Year < 1601) {
                return 0L;
            }
        }
        return value.ToFileTimeUtc();
    }
    public unsafe CbRegistry(object eventSink,object owner,string runtimeLicense){
        // The handle stays zero until native creation succeeds. Every accessor guards on zero and
        // returns a default instead of calling native code, so an instance whose constructor threw
        // never reaches native code.
        handle = System.IntPtr.Zero;
        // The delegate is held in an instance field so that it stays reachable for as long as the
        // native side may call through the function pointer marshaled from it. An unreferenced
        // delegate could be collected while native code still holds its pointer.
        eventHandler = new NativeEventHandlerProc(HandleRegistryEvent);
        eventsEnabled = true;
        // Maps 32-bit stream ids to managed streams. The stream callbacks (ids 500 to 506) read
        // the id from their first parameter and look the stream up here.
        streams = new System.Collections.Generic.Dictionary<int,System.IO.Stream>();
        // Linux and Android are rejected before any delegate is bound or native object created,
        // even though Linux bindings exist above.
        if (FilterRules.PlatformChecks.IsLinux()) {
            throw new RegistryException(-1, "Fatal error: CBRegistry is not available on Linux");
        }
        if (FilterRules.PlatformChecks.IsAndroid()) {
            throw new RegistryException(-1, "Fatal error: CBRegistry is not available on Android");
        }
        if (FilterRules.PlatformChecks.IsIOS()) {
            if (FilterRules.PlatformChecks.IsIOS()) {
                throw new RegistryException(-1, "Fatal error: CBRegistry is not available on iOS");
            }
            if (FilterRules.PlatformChecks.IsMacCatalyst()) {
                throw new RegistryException(-1, "Fatal error: CBRegistry is not available with macOS Catalyst API");
            }
            CreateHandle = new CreateDelegate(InternalCreate);
            DestroyHandle = new DestroyDelegate(InternalDestroy);
            CheckIndexHandle = new CheckIndexDelegate(InternalCheckIndex);
            GetIntHandle = new GetIntDelegate(InternalGetInt);
            GetCountHandle = new GetCountDelegate(InternalGetCount);
            GetLongHandle = new GetIntPtrDelegate(InternalGetLong);
            GetBoolHandle = new GetBoolDelegate(InternalGetBool);
            GetStringHandle = new GetStringDelegate(InternalGetString);
            GetWideStringHandle = new GetWideStringDelegate(InternalGetWideString);
            GetBufferHandle = new GetBufferDelegate(InternalGetBuffer);
            SetIntHandle = new SetIntDelegate(InternalSetInt);
            SetDwordHandle = new SetDwordDelegate(InternalSetDword);
            SetLongHandle = new SetLongDelegate(InternalSetLong);
            SetBoolHandle = new SetBoolDelegate(InternalSetBool);
            SetStringHandle = new SetStringDelegate(InternalSetString);
            SetWideStringHandle = new SetWideStringDelegate(InternalSetWideString);
            SetPointerHandle = new SetPointerDelegate(InternalSetPointer);
            DoHandle = new DoDelegate(InternalDo);
            EvtStrHandle = new EvtStrDelegate(InternalEvtStr);
            EvtStrWideHandle = new EvtStrWideDelegate(InternalEvtStrWide);
            ErrorCodeHandle = new GetErrorCodeDelegate(InternalGetLastErrorCode);
            ErrorTextHandle = new GetErrorDelegate(InternalGetLastError);
            SetErrorHandle = new SetErrorDelegate(InternalSetLastErrorAndCode);
            EventErrorCodeHandle = new GetEventErrorCodeDelegate(InternalGetEventErrorCode);
            EventErrorTextHandle = new GetEventErrorDelegate(InternalGetEventError);
            SetEventErrorHandle = new SetEventErrorDelegate(InternalSetEventErrorAndCode);
        } else {
            // macOS and Catalyst are rejected here as well, so the Windows bindings below are
            // bound only on the remaining platforms.
            if (FilterRules.PlatformChecks.IsMacOS() || FilterRules.PlatformChecks.IsMacCatalyst()) {
                throw new RegistryException(-1, "Fatal error: CBRegistry is not available on macOS");
            }
            // These assignments write static fields, so every instance shares them and each new
            // instance rebinds them. On one platform every constructor assigns the same targets,
            // so existing instances keep working.
            CreateHandle = new CreateDelegate(WinCreate);
            DestroyHandle = new DestroyDelegate(WinDestroy);
            CheckIndexHandle = new CheckIndexDelegate(WinCheckIndex);
            GetIntHandle = new GetIntDelegate(WinGetInt);
            GetCountHandle = new GetCountDelegate(WinGetCount);
            GetLongHandle = new GetIntPtrDelegate(WinGetLong);
            GetBoolHandle = new GetBoolDelegate(WinGetBool);
            GetStringHandle = new GetStringDelegate(WinGetString);
            GetWideStringHandle = new GetWideStringDelegate(WinGetWideString);
            GetBufferHandle = new GetBufferDelegate(WinGetBuffer);
            SetIntHandle = new SetIntDelegate(WinSetInt);
            SetDwordHandle = new SetDwordDelegate(WinSetDword);
            SetLongHandle = new SetLongDelegate(WinSetLong);
            SetBoolHandle = new SetBoolDelegate(WinSetBool);
            SetStringHandle = new SetStringDelegate(WinSetString);
            SetWideStringHandle = new SetWideStringDelegate(WinSetWideString);
            SetPointerHandle = new SetPointerDelegate(WinSetPointer);
            DoHandle = new DoDelegate(WinDo);
            EvtStrHandle = new EvtStrDelegate(WinEvtStr);
            EvtStrWideHandle = new EvtStrWideDelegate(WinEvtStrWide);
            ErrorCodeHandle = new GetErrorCodeDelegate(WinGetLastErrorCode);
            ErrorTextHandle = new GetErrorDelegate(WinGetLastError);
            SetErrorHandle = new SetErrorDelegate(WinSetLastErrorAndCode);
            EventErrorCodeHandle = new GetEventErrorCodeDelegate(WinGetEventErrorCode);
            EventErrorTextHandle = new GetEventErrorDelegate(WinGetEventError);
            SetEventErrorHandle = new SetEventErrorDelegate(WinSetEventErrorAndCode);
        }
        // A non-null sink that does not implement IRegistryEvents throws InvalidCastException
        // here. A null sink leaves events null, and HandleRegistryEvent then returns 0 for every
        // callback without dispatching.
        events = (IRegistryEvents)eventSink;
        // A normal GCHandle keeps this instance reachable until it is freed, so the finalizer
        // cannot run before that. Its IntPtr form is the context the native side passes back, from
        // which HandleRegistryEvent recovers the instance.
        selfHandle = System.Runtime.InteropServices.GCHandle.Alloc(this);
        // The option flag is 1 on Windows and 0 elsewhere, and the string argument is null.
        handle = CreateHandle.Invoke(eventHandler, System.Runtime.InteropServices.GCHandle.ToIntPtr(selfHandle), null, !IsNonWindows() ? 1 : 0);
        // A zero pointer means the native object was not created. The handle stays zero, and the
        // GCHandle allocated above is not freed here.
        if (handle == System.IntPtr.Zero) {
            throw new RegistryException(-1, "Fatal error: cannot create internal object.");
        }
        // The license string is stored under property 8007 right after creation, before the item
        // lists that wrap this instance are built.
        SetStringHandle.Invoke(handle, 8007, 0, runtimeLicense, 0);
        // Each list receives this instance, so the lists reach native properties through it.
        // GetKeyApi, GetValueApi and GetStreamApi return these same objects for the life of the
        // instance.
        intStringItems = new IntStringItemList(this);
        longStringItems = new LongStringItemList(this);
        extendedItems = new ExtendedItemList(this);
    }
    /// <summary>
    /// Decodes a NUL-terminated native byte string using the encoding name reported by
    /// GetEncodingName, falling back to UTF-8 when that returns null. A zero pointer yields an
    /// empty string.
    /// </summary>
    unsafe string DecodeString(System.IntPtr value){
        if (value == System.IntPtr.Zero) {
            return "";
        }
        string encodingName = GetEncodingName();
        if (encodingName == null) {
            encodingName = "utf-8";
        }
        int length = 0;
        // Scans for the terminating zero byte to find the length. For example, the bytes 0x41 0x42
        // 0x00 give a length of 2, and only those 2 bytes are copied into the managed buffer.
        byte* bytes = (byte*)value;
        while (bytes[length] != 0) {
            length++;
        }
        if (length == 0) {
            return string.Empty;
        }
        byte[] buffer = new byte[length];
        System.Runtime.InteropServices.Marshal.Copy(value, buffer, 0, length);
        string result;
        try {
            // GetEncoding throws for a name the runtime does not know. The fallback then reads the
            // same NUL-terminated memory with the platform ANSI conversion instead.
            result = System.Text.Encoding.GetEncoding(encodingName).GetString(buffer);
        } catch (System.Exception) {
            result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
        }
        return result;
    }
    void Initialize(){ }
    public void SetProductName(string value){ productName = value; }
    public void SetProductVersion(string value){ productVersion = value; }
    /// <summary>
    /// Reports an error that a callback stored on the native object, without clearing it. It
    /// returns null when there is no native object or the stored event code is 0.
    /// </summary>
    protected RegistryException GetPendingError(){
        if (handle == System.IntPtr.Zero) {
            return null;
        }
        int code = GetEventErrorCode(handle);
        if (code != 0) {
            return new RegistryException(code, GetEventErrorText(handle));
        }
        return null;
    }
    public void SetEventsEnabled(bool value){ eventsEnabled = value; }
    public bool AreEventsEnabled(){ return eventsEnabled; }
    /// <summary>
    /// Clears the stored event error before throwing, so the same error is raised only once. If the
    /// order were reversed, the throw would skip the clear, and HandleRegistryEvent would keep
    /// returning the stale code.
    /// </summary>
    void ThrowPendingError(){
        RegistryException error = GetPendingError();
        if (error != null) {
            SetEventError(null);
            throw error;
        }
    }
    /// <summary>
    /// Passing null writes code 0 with a null message, which is how a stored event error is
    /// cleared. Otherwise the exception's code and message are stored, and HandleRegistryEvent
    /// returns that code.
    /// </summary>
    public void SetEventError(RegistryException error){
        if (error == null) {
            SetEventErrorHandle.Invoke(handle, 0, null);
            return;
        }
        SetEventErrorHandle.Invoke(handle, error.GetCode(), error.GetMessage());
    }
    /// <summary>
    /// Reads the native last-error text as ANSI and returns it as a managed string. The property
    /// helpers call this only after a nonzero code, so the text matches the failure being reported.
    /// </summary>
    string GetLastErrorText(System.IntPtr obj){
        return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ErrorTextHandle.Invoke(obj)));
    }
    int GetLastErrorCode(System.IntPtr obj){
        return ErrorCodeHandle.Invoke(obj);
    }
    string GetEventErrorText(System.IntPtr obj){
        return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(EventErrorTextHandle.Invoke(obj)));
    }
    int GetEventErrorCode(System.IntPtr obj){
        return EventErrorCodeHandle.Invoke(obj);
    }
    /// <summary>
    /// Shared by all instances and assigned in the constructor. Until some instance has been
    /// constructed they are null, so even static callers such as InvokeEvtStr need a prior
    /// construction.
    /// </summary>
    public static CreateDelegate CreateHandle;
    public static DestroyDelegate DestroyHandle;
    public static CheckIndexDelegate CheckIndexHandle;
    public static GetIntDelegate GetIntHandle;
    public static GetCountDelegate GetCountHandle;
    public static GetIntPtrDelegate GetLongHandle;
    public static GetBoolDelegate GetBoolHandle;
    public static GetStringDelegate GetStringHandle;
    public static GetWideStringDelegate GetWideStringHandle;
    public static GetBufferDelegate GetBufferHandle;
    public static SetIntDelegate SetIntHandle;
    public static SetDwordDelegate SetDwordHandle;
    public static SetLongDelegate SetLongHandle;
    public static SetBoolDelegate SetBoolHandle;
    public static SetStringDelegate SetStringHandle;
    public static SetWideStringDelegate SetWideStringHandle;
    public static SetPointerDelegate SetPointerHandle;
    public static DoDelegate DoHandle;
    public static EvtStrDelegate EvtStrHandle;
    public static EvtStrWideDelegate EvtStrWideHandle;
    public static GetErrorCodeDelegate ErrorCodeHandle;
    public static GetErrorDelegate ErrorTextHandle;
    public static SetErrorDelegate SetErrorHandle;
    public static GetEventErrorCodeDelegate EventErrorCodeHandle;
    public static GetEventErrorDelegate EventErrorTextHandle;
    public static SetEventErrorDelegate SetEventErrorHandle;
    /// <summary>
    /// Plain public fields with defaults. SetProductName and SetProductVersion overwrite them, and
    /// nothing else here reads them.
    /// </summary>
    public string productName = "CydaVik";
    public string productVersion = "0";
    /// <summary>
    /// Allocated in the constructor, and its IntPtr is the native callback context. It roots this
    /// instance while allocated.
    /// </summary>
    System.Runtime.InteropServices.GCHandle selfHandle;
    IRegistryEvents events;
    /// <summary>
    /// The native object pointer, zero when none exists. Every property helper and error accessor
    /// checks or uses it.
    /// </summary>
    System.IntPtr handle;
    NativeEventHandlerProc eventHandler;
    bool disposed;
    bool eventsEnabled;
    IntStringItemList intStringItems;
    LongStringItemList longStringItems;
    ExtendedItemList extendedItems;
    /// <summary>
    /// Holds the managed streams served by callbacks 500 to 506. Closing a stream through callback
    /// 504 does not remove its entry.
    /// </summary>
    System.Collections.Generic.Dictionary<int,System.IO.Stream> streams;
    /// <summary>
    /// Runs Dispose(false) when the finalizer thread reaches this object. Because the GCHandle
    /// roots the instance, that cannot happen while the handle is still allocated.
    /// </summary>
    ~CbRegistry(){ Dispose(false); }
    static bool? isNonWindows;
    /// <summary>
    /// Computes once whether the OS is not Windows and caches the answer. Concurrent first calls
    /// may each compute it, but they store the same value. The result chooses the Create option
    /// flag, the Latin-1 default code page and the ANSI-versus-UTF-16 path in ReadText and
    /// WriteText.
    /// </summary>
    private static bool IsNonWindows() { if (!isNonWindows.HasValue) isNonWindows = System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows) == false; return isNonWindows.Value; }
    /// <summary>
    /// Explicit disposal runs Dispose(true) and then suppresses finalization, so the cleanup is not
    /// repeated by the finalizer.
    /// </summary>
    public void Dispose(){
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// The native side passes a pointer to the stream id rather than the id itself. This reads the
    /// 32-bit integer at that address and looks it up.
    /// </summary>
    internal System.IO.Stream GetStreamByHandle(System.IntPtr streamId){
        return FindStream(System.Runtime.InteropServices.Marshal.ReadInt32(streamId));
    }
    /// <summary>
    /// Returns null when no stream is registered under the id. Callers in HandleRegistryEvent other
    /// than the close case use the result directly.
    /// </summary>
    internal System.IO.Stream FindStream(int streamId){
        System.IO.Stream stream = null;
        streams.TryGetValue(streamId, out stream);
        return stream;
    }
    /// <summary>
    /// Callback entered from native code for every event. It recovers the CbRegistry from the
    /// GCHandle context, dispatches by event id, and returns the stored event error code, where 0
    /// reports success to the native caller.
    /// </summary>
    internal static unsafe int HandleRegistryEvent(System.IntPtr context,int eventId,int paramCount,System.IntPtr* parameters,int* sizes ){
        // FromIntPtr needs the context to be the pointer produced from selfHandle. A context from
        // a handle that was already freed is not valid here.
        CbRegistry registry = (CbRegistry)System.Runtime.InteropServices.GCHandle.FromIntPtr(context).Target;
        // With no instance or no sink, the callback reports 0 without touching streams or the
        // stored event error.
        if (registry == null || registry.events == null) {
            return 0;
        }
        // Pins the managed thread to the current OS thread while the listener runs. It is paired
        // with the EndThreadAffinity call in the finally block below.
        System.Threading.Thread.BeginThreadAffinity();
        try {
        // Ids 1 to 33 forward the raw parameter count, pointer array and size array to the sink,
        // which decodes them. Ids 500 and up are stream requests handled here against the streams
        // dictionary.
        switch (eventId) {
        case 1: registry.events.FireAfterCloseKey(paramCount, parameters, sizes); break;
        case 2: registry.events.FireAfterCreateKey(paramCount, parameters, sizes); break;
        case 3: registry.events.FireAfterDeleteKey(paramCount, parameters, sizes); break;
        case 4: registry.events.FireAfterDeleteValue(paramCount, parameters, sizes); break;
        case 5: registry.events.FireAfterEnumerateKey(paramCount, parameters, sizes); break;
        case 6: registry.events.FireAfterEnumerateValue(paramCount, parameters, sizes); break;
        case 7: registry.events.FireAfterGetKeySecurity(paramCount, parameters, sizes); break;
        case 8: registry.events.FireAfterOpenKey(paramCount, parameters, sizes); break;
        case 9: registry.events.FireAfterQueryKey(paramCount, parameters, sizes); break;
        case 10: registry.events.FireAfterQueryValue(paramCount, parameters, sizes); break;
        case 11: registry.events.FireAfterRenameKey(paramCount, parameters, sizes); break;
        case 12: registry.events.FireAfterSetKey(paramCount, parameters, sizes); break;
        case 13: registry.events.FireAfterSetKeySecurity(paramCount, parameters, sizes); break;
        case 14: registry.events.FireAfterSetValue(paramCount, parameters, sizes); break;
        case 15: registry.events.FireBeforeCloseKey(paramCount, parameters, sizes); break;
        case 16: registry.events.FireBeforeCreateKey(paramCount, parameters, sizes); break;
        case 17: registry.events.FireBeforeDeleteKey(paramCount, parameters, sizes); break;
        case 18: registry.events.FireBeforeDeleteValue(paramCount, parameters, sizes); break;
        case 19: registry.events.FireBeforeEnumerateKey(paramCount, parameters, sizes); break;
        case 20: registry.events.FireBeforeEnumerateValue(paramCount, parameters, sizes); break;
        case 21: registry.events.FireBeforeGetKeySecurity(paramCount, parameters, sizes); break;
        case 22: registry.events.FireBeforeOpenKey(paramCount, parameters, sizes); break;
        case 23: registry.events.FireBeforeQueryKey(paramCount, parameters, sizes); break;
        case 24: registry.events.FireBeforeQueryValue(paramCount, parameters, sizes); break;
        case 25: registry.events.FireBeforeRenameKey(paramCount, parameters, sizes); break;
        case 26: registry.events.FireBeforeSetKey(paramCount, parameters, sizes); break;
        case 27: registry.events.FireBeforeSetKeySecurity(paramCount, parameters, sizes); break;
        case 28: registry.events.FireBeforeSetValue(paramCount, parameters, sizes); break;
        case 29: registry.events.FireCleanupKeyContext(paramCount, parameters, sizes); break;
        case 30: registry.events.FireCloseKeyHandle(paramCount, parameters, sizes); break;
        case 31: registry.events.FireError(paramCount, parameters, sizes); break;
        case 32: registry.events.FireWorkerThreadCreation(paramCount, parameters, sizes); break;
        case 33: registry.events.FireWorkerThreadTermination(paramCount, parameters, sizes); break;
        // Read request: sizes[1] is the native buffer's capacity on entry and the byte count read
        // on return. For example, with a capacity of 4096 and a stream yielding 100 bytes,
        // sizes[1] becomes 100, while the whole 4096-byte managed buffer, zero-filled past byte
        // 100, is copied into parameters[1].
        case 500: {
            System.IO.Stream stream = registry.GetStreamByHandle(parameters[0]);
            byte[] buffer = new byte[sizes[1]];
            sizes[1] = stream.Read(buffer, 0, buffer.Length);
            System.Runtime.InteropServices.Marshal.Copy(buffer, 0, parameters[1], buffer.Length);
            break;
        }
        // Write request: copies sizes[1] bytes from the native buffer, writes them all to the
        // stream, and reports the full count back in sizes[1].
        case 501: {
            System.IO.Stream stream = registry.GetStreamByHandle(parameters[0]);
            byte[] buffer = new byte[sizes[1]];
            System.Runtime.InteropServices.Marshal.Copy(parameters[1], buffer, 0, sizes[1]);
            stream.Write(buffer, 0, buffer.Length);
            sizes[1] = buffer.Length;
            break;
        }
        // Seek request. parameters[1] serves as both input and output: the 64-bit offset is read
        // from it, and the new position is written back as a 64-bit value. parameters[2] holds a
        // SeekOrigin as a 32-bit int (0 begin, 1 current, 2 end).
        case 502: {
            System.IO.Stream stream = registry.GetStreamByHandle(parameters[0]);
            long offset = System.Runtime.InteropServices.Marshal.ReadInt64(parameters[1]);
            System.IO.SeekOrigin origin = (System.IO.SeekOrigin)System.Runtime.InteropServices.Marshal.ReadInt32(parameters[2]);
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[1], stream.Seek(offset, origin));
            break;
        }
        // Flush request, forwarded to the registered stream.
        case 503:
            registry.GetStreamByHandle(parameters[0]).Flush();
            break;
        // Close request: unlike the other stream cases, a missing stream is tolerated and the
        // request does nothing. The closed stream's dictionary entry remains.
        case 504: {
            System.IO.Stream stream = registry.GetStreamByHandle(parameters[0]);
            if (stream != null) {
                stream.Close();
            }
            break;
        }
        // Length request. The stream length is written into parameters[1] as a 64-bit value.
        case 506: {
            System.IO.Stream stream = registry.GetStreamByHandle(parameters[0]);
            System.Runtime.InteropServices.Marshal.WriteInt64(parameters[1], stream.Length);
            break;
        }
        }
        } catch (System.Exception ex) {
            registry.SetEventError(ex as RegistryException ?? new RegistryException(-1, ex.Message));
        } finally {
            System.Threading.Thread.EndThreadAffinity();
        }
        // The return value is whatever event code is stored. A code stored earlier and not yet
        // cleared by ThrowPendingError or SetEventError(null) is also returned here, even for a
        // callback that itself succeeded.
        return registry.GetEventErrorCode(registry.handle);
    }
    /// <summary>
    /// Derives the encoding name DecodeString uses from a code page stored in native property 8000.
    /// It returns null when there is no native object or on any failure, and DecodeString then uses
    /// UTF-8.
    /// </summary>
    unsafe internal string GetEncodingName(){
        if (handle == System.IntPtr.Zero) {
            return null;
        }
        try {
            int codePage = GetIntHandle.Invoke(handle, 8000, 0, 0, null);
            // A zero code page on non-Windows becomes 28591, the ISO-8859-1 (Latin-1) code page.
            // BodyName then yields the name that GetEncoding accepts back in DecodeString.
            if (codePage == 0 && IsNonWindows()) {
                codePage = 28591;
            }
            return System.Text.Encoding.GetEncoding(codePage).BodyName;
        } catch {
            return null;
        }
    }
    /// <summary>
    /// String property 8001 always goes through the ANSI getter and ANSI decoding, on every
    /// platform, unlike the ReadText helper. The getter returns a pointer, so failure is detected
    /// by reading the last error code afterwards.
    /// </summary>
    unsafe internal string ReadStringOption(){
        if (handle == System.IntPtr.Zero) {
            return null;
        }
        System.IntPtr value = GetStringHandle.Invoke(handle, 8001, 0, 0, null);
        int code = ErrorCodeHandle.Invoke(handle);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
    }
    /// <summary>
    /// Writes property 8001 through the ANSI setter, whose return value is the error code. With no
    /// native object the write is skipped silently.
    /// </summary>
    internal void WriteStringOption(string value){
        if (handle == System.IntPtr.Zero) {
            return;
        }
        int code = SetStringHandle.Invoke(handle, 8001, 0, value, 0);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
    }
    /// <summary>
    /// Boolean property 1. With no native object it returns false without a native call, and a
    /// nonzero last error code afterwards raises a RegistryException.
    /// </summary>
    unsafe internal bool ReadBoolOption(){
        if (handle == System.IntPtr.Zero) {
            return false;
        }
        bool value = GetBoolHandle.Invoke(handle, 1, 0, 0, null);
        int code = ErrorCodeHandle.Invoke(handle);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
        return value;
    }
    internal void WriteBoolOption(bool value){
        if (handle == System.IntPtr.Zero) {
            return;
        }
        int code = SetBoolHandle.Invoke(handle, 1, 0, value, 0);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
    }
    /// <summary>
    /// The wrappers from here on differ only in the fixed property id and value kind they pass to
    /// ReadText, ReadInt, ReadLong or their setters. Scalar properties use index 0, while indexed
    /// ones pass the caller's index through, and no index is checked on the managed side.
    /// </summary>
    unsafe internal string ReadTextOption(){
        return ReadText(2, 0);
    }
    internal void WriteTextOption(string value){
        WriteText(2, 0, value);
    }
    unsafe internal int ReadSlotCount(){
        return ReadInt(3, 0);
    }
    internal void WriteSlotCount(int value){
        WriteInt(3, 0, value);
    }
    /// <summary>
    /// For example, ReadSlotValue(2) reads property 4 at index 2 through ReadInt. A failing native
    /// read throws rather than returning the value.
    /// </summary>
    unsafe internal int ReadSlotValue(int index){
        return ReadInt(4, index);
    }
    internal void WriteSlotValue(int index,int value){
        WriteInt(4, index, value);
    }
    /// <summary>
    /// ReadSlotName(3) reads property 5 at index 3. On Windows ReadText turns this into id 10005
    /// through the wide getter.
    /// </summary>
    unsafe internal string ReadSlotName(int index){
        return ReadText(5, index);
    }
    internal void WriteSlotName(int index,string value){
        WriteText(5, index, value);
    }
    unsafe internal int ReadFlagCount(){
        return ReadInt(6, 0);
    }
    internal void WriteFlagCount(int value){
        WriteInt(6, 0, value);
    }
    unsafe internal int ReadFlagValue(int index){
        return ReadInt(7, index);
    }
    internal void WriteFlagValue(int index,int value){
        WriteInt(7, index, value);
    }
    /// <summary>
    /// Property 8 holds 64-bit values. ReadSlotLong and WriteSlotLong use the pointer and
    /// by-reference long bindings instead of the int ones.
    /// </summary>
    unsafe internal long ReadSlotLong(int index){
        return ReadLong(8, index);
    }
    internal void WriteSlotLong(int index,long value){
        WriteLong(8, index, value);
    }
    unsafe internal string ReadSlotText(int index){
        return ReadText(9, index);
    }
    internal void WriteSlotText(int index,string value){
        WriteText(9, index, value);
    }
    /// <summary>
    /// Scalar property 10 at index 0, read and written as a 32-bit int.
    /// </summary>
    unsafe internal int ReadLimit(){
        return ReadInt(10, 0);
    }
    internal void WriteLimit(int value){
        WriteInt(10, 0, value);
    }
    unsafe internal int ReadLimitValue(int index){
        return ReadInt(11, index);
    }
    internal void WriteLimitValue(int index,int value){
        WriteInt(11, index, value);
    }
    /// <summary>
    /// Indexed 64-bit property 12, handled by ReadLong and WriteLong like property 8.
    /// </summary>
    unsafe internal long ReadLimitLong(int index){
        return ReadLong(12, index);
    }
    internal void WriteLimitLong(int index,long value){
        WriteLong(12, index, value);
    }
    unsafe internal string ReadLabel(int index){
        return ReadText(13, index);
    }
    internal void WriteLabel(int index,string value){
        WriteText(13, index, value);
    }
    /// <summary>
    /// Property 14 is read with the count overload and written with the DWORD setter, not with
    /// ReadInt and WriteInt. With no native object it reads 0, and writes are skipped.
    /// </summary>
    unsafe internal int ReadStateCount(){
        if (handle == System.IntPtr.Zero) {
            return 0;
        }
        int value = GetCountHandle.Invoke(handle, 14, 0, 0, null);
        int code = ErrorCodeHandle.Invoke(handle);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
        return value;
    }
    internal void WriteStateCount(int value){
        if (handle == System.IntPtr.Zero) {
            return;
        }
        int code = SetDwordHandle.Invoke(handle, 14, 0, value, 0);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
    }
    /// <summary>
    /// Scalar 64-bit property 15 at index 0.
    /// </summary>
    unsafe internal long ReadStateLong(){
        return ReadLong(15, 0);
    }
    internal void WriteStateLong(long value){
        WriteLong(15, 0, value);
    }
    /// <summary>
    /// Getters cannot report failure in their return value, so the last error code is read right
    /// after the call. A nonzero code discards the value and throws with the native error text.
    /// </summary>
    unsafe int ReadInt(int propertyId,int index){
        if (handle == System.IntPtr.Zero) {
            return 0;
        }
        int value = GetIntHandle.Invoke(handle, propertyId, index, 0, null);
        int code = ErrorCodeHandle.Invoke(handle);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
        return value;
    }
    /// <summary>
    /// Setters return the error code directly. Any nonzero code throws, with the text read from the
    /// native last error.
    /// </summary>
    void WriteInt(int propertyId,int index,int value){
        if (handle == System.IntPtr.Zero) {
            return;
        }
        int code = SetIntHandle.Invoke(handle, propertyId, index, value, 0);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
    }
    /// <summary>
    /// The 64-bit result is written by the native side through the pointer to the local, and the
    /// call's own return is ignored. The local starts at 0, so it stays 0 if the native side writes
    /// nothing.
    /// </summary>
    unsafe long ReadLong(int propertyId,int index){
        if (handle == System.IntPtr.Zero) {
            return 0L;
        }
        long value = 0L;
        GetLongHandle.Invoke(handle, propertyId, index, 0, &value);
        int code = ErrorCodeHandle.Invoke(handle);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
        return value;
    }
    /// <summary>
    /// The value travels by reference as the address of this parameter's copy. A nonzero returned
    /// code throws.
    /// </summary>
    void WriteLong(int propertyId,int index,long value){
        if (handle == System.IntPtr.Zero) {
            return;
        }
        int code = SetLongHandle.Invoke(handle, propertyId, index, ref value, 0);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
    }
    /// <summary>
    /// Reads a text property. On Windows it adds 10000 to the property id and decodes the result as
    /// UTF-16. Elsewhere it uses the plain id and decodes with PtrToStringAnsi, not DecodeString,
    /// so the code page from GetEncodingName does not apply.
    /// </summary>
    unsafe string ReadText(int propertyId,int index){
        if (handle == System.IntPtr.Zero) {
            return "";
        }
        // For example, ReadTextOption on Windows requests id 10002 through the wide getter, and
        // elsewhere requests id 2 through the ANSI getter.
        System.IntPtr value = IsNonWindows() ? GetStringHandle.Invoke(handle, propertyId, index, 0, null) : GetWideStringHandle.Invoke(handle, 10000 + propertyId, index, 0, null);
        int code = ErrorCodeHandle.Invoke(handle);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
        if (!IsNonWindows()) {
            return System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
        }
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
    }
    /// <summary>
    /// Mirrors ReadText: on Windows it uses id plus 10000 and the Unicode setter, elsewhere the
    /// plain id and the ANSI setter. The returned code is checked directly.
    /// </summary>
    void WriteText(int propertyId,int index,string value){
        if (handle == System.IntPtr.Zero) {
            return;
        }
        int code = IsNonWindows() ? SetStringHandle.Invoke(handle, propertyId, index, value, 0) : SetWideStringHandle.Invoke(handle, 10000 + propertyId, index, value, 0);
        if (code != 0) {
            throw new RegistryException(code, GetLastErrorText(handle));
        }
    }
    /// <summary>
    /// Return the item lists built once in the constructor. Each call returns the same object.
    /// </summary>
    internal IntStringItemList GetKeyApi(){ return intStringItems; }
    internal LongStringItemList GetValueApi(){ return longStringItems; }
    internal ExtendedItemList GetStreamApi(){ return extendedItems; }
    /// <summary>
    /// Probes the alternative Linux binding with a zero object pointer. Only DllNotFoundException
    /// counts as unavailable. Any other exception, such as a missing entry point or an error raised
    /// by the native call, still returns true.
    /// </summary>
    bool IsLibraryAvailable(){
        try {
            LinuxAltSetString(System.IntPtr.Zero, 8007, 0, "", 0);
        } catch (System.DllNotFoundException) {
            return false;
        } catch (System.Exception) {
        }
        return true;
    }
    /// <summary>
    /// Managed delegate types for the bindings above. Their parameter lists must match the
    /// corresponding imports exactly, because the constructor creates each delegate directly from
    /// an import method group.
    /// </summary>
    public delegate int SetStringDelegate(System.IntPtr pObj,int propid,int arridx,string val,int cbVal);
    public unsafe delegate System.IntPtr GetStringDelegate(System.IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
    public delegate int SetPointerDelegate(System.IntPtr pObj,int propid,int arridx,System.IntPtr val,int cbVal);
    public unsafe delegate System.IntPtr GetBufferDelegate(System.IntPtr pObj,int propid,int arridx,int* pcbVal,long* pllIgnore);
    public delegate int SetWideStringDelegate(System.IntPtr pObj,int propid,int arridx,string val,int cbVal);
    public unsafe delegate bool GetBoolDelegate(System.IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
    public delegate int CheckIndexDelegate(System.IntPtr pObj,int propid,int arridx);
    /// <summary>
    /// Same layout as the callback: parallel arrays of parameter pointers and byte sizes, with
    /// paramCount entries each, plus a pointer for a 64-bit result.
    /// </summary>
    public unsafe delegate int DoDelegate(System.IntPtr pObj,int methid,int cparam,System.IntPtr* param,int* cbparam,long* pllVal);
    public unsafe delegate int GetIntDelegate(System.IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
    public unsafe delegate System.IntPtr GetIntPtrDelegate(System.IntPtr pObj,int propid,int arridx,int iIgnore,long* pllVal);
    public delegate int SetDwordDelegate(System.IntPtr pObj,int propid,int arridx,int val,int cbVal);
    public delegate int SetEventErrorDelegate(System.IntPtr pObj,int code,string message);
    public delegate int GetEventErrorCodeDelegate(System.IntPtr pObj);
    public delegate int DestroyDelegate(System.IntPtr pObj);
    public delegate System.IntPtr GetEventErrorDelegate(System.IntPtr pObj);
    /// <summary>
    /// The callback parameter is marshaled to a native function pointer. The delegate instance
    /// passed must stay referenced, which the eventHandler field ensures.
    /// </summary>
    public delegate System.IntPtr CreateDelegate(NativeEventHandlerProc pSink,System.IntPtr pContext,string lpOemKey,int opts);
    public delegate int GetErrorCodeDelegate(System.IntPtr pObj);
    public unsafe delegate int GetCountDelegate(System.IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
    public delegate int SetErrorDelegate(System.IntPtr pObj,int code,string message);
    public delegate int SetIntDelegate(System.IntPtr pObj,int propid,int arridx,int val,int cbVal);
    public delegate System.IntPtr EvtStrDelegate(System.IntPtr pEvtStr,int id,string pVal,int opt);
    public delegate int SetBoolDelegate(System.IntPtr pObj,int propid,int arridx,bool val,int cbVal);
    /// <summary>
    /// The by-reference long matches the Set bindings that take the 64-bit value by address.
    /// </summary>
    public delegate int SetLongDelegate(System.IntPtr pObj,int propid,int arridx,ref long val,int cbVal);
    public delegate System.IntPtr GetErrorDelegate(System.IntPtr pObj);
    public unsafe delegate System.IntPtr GetWideStringDelegate(System.IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
    /// <summary>
    /// The wide variant shares its signature with EvtStrDelegate. It is a separate type so that
    /// each static field can only hold the binding of the matching character set.
    /// </summary>
    public delegate System.IntPtr EvtStrWideDelegate(System.IntPtr pEvtStr,int id,string pVal,int opt);
}
}
