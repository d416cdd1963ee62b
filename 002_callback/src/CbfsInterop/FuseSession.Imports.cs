/*
 * Binds the native library's exports five times, once per platform library file, with the same
 * entry points and signatures in every set. The FuseSession constructor picks one set by platform
 * and stores each import in a static delegate field, so property accessors and callbacks call
 * through those fields and never name a platform import. Several imports share one export
 * (TorbeLor_FUSE_Get, TorbeLor_FUSE_Set, TorbeLor_EvtStr) under different managed signatures, so
 * the declared types decide how that single native call's argument or result is marshalled. Every
 * import other than Create and EvtStr takes as pObj the instance pointer that Create returned.
 */
using System;
using System.Runtime.InteropServices;

namespace CbfsInterop
{
    /// <summary>
    /// The FuseSession class implements the core API functionality.
    /// </summary>
    partial class FuseSession : IDisposable {

        /// <summary>
        /// Windows imports name only the base file; the runtime loader appends the .dll extension
        /// when it searches, so the file it looks for is torbelor26.dll.
        /// </summary>
        private const string WindowsLibrary = "torbelor26";
        /// <summary>
        /// Linux imports give the full file name, with the version placed after .so in the style of
        /// a Unix soname.
        /// </summary>
        private const string LinuxLibrary = "libtorbelor.so.26.0";
        /// <summary>
        /// Android puts the version before .so; the constructor's Android branch first loads this
        /// same file through Java's loadLibrary("torbelor.26.0"), which adds the lib prefix and the
        /// .so suffix to the name it is given.
        /// </summary>
        private const string AndroidLibrary = "libtorbelor.26.0.so";
        /// <summary>
        /// Used for both macOS and Mac Catalyst, which the constructor sends to the same Mac
        /// imports.
        /// </summary>
        private const string MacLibrary = "libtorbelor.26.0.dylib";
        /// <summary>
        /// iOS imports name the binary inside the framework bundle, whose executable carries the
        /// framework's name.
        /// </summary>
        private const string IosLibrary = "TorbeLor.framework/TorbeLor";

        /// <summary>
        /// Windows imports use the library base name "torbelor26", and the loader adds the
        /// platform extension.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Create")]
            static extern IntPtr WinCreateInstance(WindowsFilterEventCallback pSink, IntPtr pContext, String lpOemKey, int opts);

        /// <summary>
        /// Destroy takes the instance pointer that Create returned. StdCall, used by every import
        /// here, selects the callee-cleanup convention on 32-bit Windows and is treated as the
        /// platform default convention elsewhere.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Destroy")]
            static extern int WinDestroyInstance(IntPtr pObj);

        // Check index functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_CheckIndex")]
            static extern int WinCheckIndex(IntPtr pObj, int methid, int cparam);

        // Get[ARRAY] functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int WinGetInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[INT] functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int WinGetSmallInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[PTR] functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr WinGetLong(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BOOL] functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe bool WinGetBool(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[A] functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr WinGetPointer(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[U] functions

        [DllImport("torbelor26", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr WinGetWideString(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BYTES] functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr WinGetBinary(IntPtr pObj, int propid, int arridx, Int32* pcbVal, Int64* pllIgnore);

        // Set functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int WinSetInt(IntPtr pObj, int propid, int arridx, int iIgnore, int llIgnore);
        /// <summary>
        /// SetSmallInt has exactly the signature of SetInt on the same Set export, so the two
        /// differ only in which delegate field the caller goes through; the worker count (property
        /// 12) uses this one.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int WinSetSmallInt(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        /// <summary>
        /// The value goes by reference, so the export receives a pointer to a 64-bit slot;
        /// SetTotalBytes (property 13) passes its argument this way, so a value above
        /// Int32.MaxValue such as 5000000000 arrives without being cut to 32 bits.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int WinSetLong(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);
        /// <summary>
        /// With no MarshalAs attribute, a bool parameter is marshalled as a 4-byte Win32 BOOL
        /// holding 1 or 0, not as a single byte.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int WinSetBool(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
        /// <summary>
        /// LPStr sends a null-terminated ANSI copy of the string, and a null string arrives as a
        /// null pointer. Properties 8001 and 8007 use this import on every platform, and the text
        /// setters use it everywhere but Windows.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int WinSetString(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] String val, int cbVal);
        /// <summary>
        /// LPWStr sends UTF-16 text; on Windows the text setters use this import together with the
        /// property id raised by 10000, so property 5 is written as 10005 and property 10 as 10010.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int WinSetText(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] String val, int cbVal);
        /// <summary>
        /// The pointer value is passed through as it is; the marshaller makes no copy of what it
        /// points to.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int WinSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        // Method functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Do")]
            static extern unsafe int WinInvokeMethod(IntPtr pObj, int methid, int cparam, IntPtr* param, Int32* cbparam, Int64* pllVal);

        // EvtStr functions

        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr WinEventString(IntPtr pEvtStr, int id, String pVal, int opt);
        /// <summary>
        /// Same EvtStr export as WinEventString, but CharSet.Unicode marshals pVal as UTF-16.
        /// DispatchEventString calls this variant for opt 2 and the ANSI one for opt 1, passing opt
        /// along unchanged.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr WinEventStringOption(IntPtr pEvtStr, int id, String pVal, int opt);


        /// <summary>
        /// Create receives the callback the native side calls for events, the session's GCHandle as
        /// an opaque context pointer, a key string (the constructor passes null) and an options
        /// value (0 here, since the constructor passes 1 only on Windows); a zero result makes the
        /// constructor throw.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Create")]
            static extern IntPtr LinuxCreateInstance(WindowsFilterEventCallback pSink, IntPtr pContext, String lpOemKey, int opts);

        /// <summary>
        /// The same Destroy export as on Windows; only the library file differs.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Destroy")]
            static extern int LinuxDestroyInstance(IntPtr pObj);

        // Check index functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_CheckIndex")]
            static extern int LinuxCheckIndex(IntPtr pObj, int methid, int cparam);

        // Get[ARRAY] functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int LinuxGetInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[INT] functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int LinuxGetSmallInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[PTR] functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr LinuxGetLong(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BOOL] functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe bool LinuxGetBool(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[A] functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr LinuxGetPointer(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[U] functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr LinuxGetWideString(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BYTES] functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr LinuxGetBinary(IntPtr pObj, int propid, int arridx, Int32* pcbVal, Int64* pllIgnore);

        // Set functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int LinuxSetInt(IntPtr pObj, int propid, int arridx, int iIgnore, int llIgnore);
        /// <summary>
        /// Every Set call in the property accessors passes 0 as cbVal, and each accessor turns the
        /// export's nonzero int result into a FuseException carrying the last error text.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int LinuxSetSmallInt(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        /// <summary>
        /// On 64-bit Linux the ref Int64 crosses as an 8-byte pointer to the caller's variable,
        /// which the export reads through that pointer.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int LinuxSetLong(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);
        /// <summary>
        /// The ready flag (property 11) and the indexed enabled flag (property 8) are written
        /// through setBool; true crosses as the 4-byte value 1.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int LinuxSetBool(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
        /// <summary>
        /// On Linux, SetIndexedText and SetIndexedName route here with the narrow ids 5 and 10;
        /// .NET on Unix-like systems marshals CharSet.Ansi and LPStr strings as UTF-8.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int LinuxSetString(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] String val, int cbVal);
        /// <summary>
        /// The accessors in FuseSession.Properties.cs select setText only when running on Windows;
        /// on Linux they call setString instead.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int LinuxSetText(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] String val, int cbVal);
        /// <summary>
        /// The IntPtr argument is pointer-sized, so its width follows the process: 8 bytes in a
        /// 64-bit process, 4 in a 32-bit one.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int LinuxSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        // Method functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Do")]
            static extern unsafe int LinuxInvokeMethod(IntPtr pObj, int methid, int cparam, IntPtr* param, Int32* cbparam, Int64* pllVal);

        // EvtStr functions

        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr LinuxEventString(IntPtr pEvtStr, int id, String pVal, int opt);
        /// <summary>
        /// As on the other platforms, opt 2 in DispatchEventString reaches this Unicode variant, so
        /// pVal crosses as UTF-16 code units rather than as UTF-8 bytes.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr LinuxEventStringOption(IntPtr pEvtStr, int id, String pVal, int opt);

        /// <summary>
        /// The constructor's Android branch loads libtorbelor.26.0.so through Java's loadLibrary
        /// before it stores these imports in the delegate fields.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Create")]
            static extern IntPtr AndroidCreateInstance(WindowsFilterEventCallback pSink, IntPtr pContext, String lpOemKey, int opts);

        /// <summary>
        /// Same Destroy export as the other platforms, resolved in the Android library file.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Destroy")]
            static extern int AndroidDestroyInstance(IntPtr pObj);

        // Check index functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_CheckIndex")]
            static extern int AndroidCheckIndex(IntPtr pObj, int methid, int cparam);

        // Get[ARRAY] functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int AndroidGetInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[INT] functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int AndroidGetSmallInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[PTR] functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr AndroidGetLong(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BOOL] functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe bool AndroidGetBool(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[A] functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr AndroidGetPointer(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[U] functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr AndroidGetWideString(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BYTES] functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr AndroidGetBinary(IntPtr pObj, int propid, int arridx, Int32* pcbVal, Int64* pllIgnore);

        // Set functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int AndroidSetInt(IntPtr pObj, int propid, int arridx, int iIgnore, int llIgnore);
        /// <summary>
        /// Worker count writes (property 12) reach the Set export through this declaration on
        /// Android.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int AndroidSetSmallInt(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        /// <summary>
        /// Total bytes (property 13) arrive by reference here as well, so the long is never
        /// narrowed to int on the way.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int AndroidSetLong(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);
        /// <summary>
        /// The bool again crosses as a 4-byte value, matching the other platforms' declarations of
        /// the same export.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int AndroidSetBool(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
        /// <summary>
        /// IsLibraryAvailable calls this import directly with a zero handle and an empty string, so
        /// its check of whether the library loads is made against libtorbelor.26.0.so on every
        /// platform.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int AndroidSetString(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] String val, int cbVal);
        /// <summary>
        /// UTF-16 text setter; on Android the accessors call setString for text properties instead.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int AndroidSetText(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] String val, int cbVal);
        /// <summary>
        /// Raw pointer setter on the shared Set export.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int AndroidSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        // Method functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Do")]
            static extern unsafe int AndroidInvokeMethod(IntPtr pObj, int methid, int cparam, IntPtr* param, Int32* cbparam, Int64* pllVal);

        // EvtStr functions

        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr AndroidEventString(IntPtr pEvtStr, int id, String pVal, int opt);
        /// <summary>
        /// UTF-16 variant of EvtStr, chosen by DispatchEventString when opt is 2.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr AndroidEventStringOption(IntPtr pEvtStr, int id, String pVal, int opt);

        /// <summary>
        /// macOS and Mac Catalyst both create their instance here; the options argument is 0
        /// because IsNonWindows is true on both.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Create")]
            static extern IntPtr MacCreateInstance(WindowsFilterEventCallback pSink, IntPtr pContext, String lpOemKey, int opts);

        /// <summary>
        /// Destroy for the Mac library file.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Destroy")]
            static extern int MacDestroyInstance(IntPtr pObj);

        // Check index functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_CheckIndex")]
            static extern int MacCheckIndex(IntPtr pObj, int methid, int cparam);

        // Get[ARRAY] functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int MacGetInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[INT] functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int MacGetSmallInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[PTR] functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr MacGetLong(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BOOL] functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe bool MacGetBool(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[A] functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr MacGetPointer(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[U] functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr MacGetWideString(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BYTES] functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr MacGetBinary(IntPtr pObj, int propid, int arridx, Int32* pcbVal, Int64* pllIgnore);

        // Set functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int MacSetInt(IntPtr pObj, int propid, int arridx, int iIgnore, int llIgnore);
        /// <summary>
        /// Shares the Set export with MacSetInt; only the delegate field, setSmallInt, differs.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int MacSetSmallInt(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        /// <summary>
        /// The 64-bit setter; the ref makes the export read the value through a pointer.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int MacSetLong(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);
        /// <summary>
        /// Default bool marshalling, 4 bytes per flag.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int MacSetBool(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
        /// <summary>
        /// Mac text setters use this ANSI import with ids 5 and 10 rather than the wide ids 10005
        /// and 10010.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int MacSetString(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] String val, int cbVal);
        /// <summary>
        /// Wide setter; the Mac branch assigns it to setText like every other platform does.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int MacSetText(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] String val, int cbVal);
        /// <summary>
        /// Pointer setter for the Mac library file.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int MacSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        // Method functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Do")]
            static extern unsafe int MacInvokeMethod(IntPtr pObj, int methid, int cparam, IntPtr* param, Int32* cbparam, Int64* pllVal);

        // EvtStr functions

        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr MacEventString(IntPtr pEvtStr, int id, String pVal, int opt);
        /// <summary>
        /// EvtStr with UTF-16 marshalling of pVal, reached for opt 2.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr MacEventStringOption(IntPtr pEvtStr, int id, String pVal, int opt);

        /// <summary>
        /// iOS instance creation inside the framework binary, taking the same four arguments as
        /// every other platform's Create.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Create")]
            static extern IntPtr IosCreateInstance(WindowsFilterEventCallback pSink, IntPtr pContext, String lpOemKey, int opts);

        /// <summary>
        /// Destroy for the iOS framework binary.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Destroy")]
            static extern int IosDestroyInstance(IntPtr pObj);

        // Check index functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_CheckIndex")]
            static extern int IosCheckIndex(IntPtr pObj, int methid, int cparam);

        // Get[ARRAY] functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int IosGetInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[INT] functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe int IosGetSmallInt(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[PTR] functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr IosGetLong(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BOOL] functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe bool IosGetBool(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[A] functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr IosGetPointer(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[U] functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr IosGetWideString(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);

        // Get[BYTES] functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Get")]
            static extern unsafe IntPtr IosGetBinary(IntPtr pObj, int propid, int arridx, Int32* pcbVal, Int64* pllIgnore);

        // Set functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int IosSetInt(IntPtr pObj, int propid, int arridx, int iIgnore, int llIgnore);
        /// <summary>
        /// Small-int setter on the iOS Set export.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int IosSetSmallInt(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        /// <summary>
        /// 64-bit setter by reference for iOS.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int IosSetLong(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);
        /// <summary>
        /// Bool setter with 4-byte marshalling for iOS.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int IosSetBool(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
        /// <summary>
        /// ANSI text setter, which the iOS text accessors use because IsNonWindows is true there.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int IosSetString(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] String val, int cbVal);
        /// <summary>
        /// UTF-16 text setter in the iOS set.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int IosSetText(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] String val, int cbVal);
        /// <summary>
        /// Pointer setter for the iOS framework binary.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Set")]
            static extern int IosSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        // Method functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_Do")]
            static extern unsafe int IosInvokeMethod(IntPtr pObj, int methid, int cparam, IntPtr* param, Int32* cbparam, Int64* pllVal);

        // EvtStr functions

        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr IosEventString(IntPtr pEvtStr, int id, String pVal, int opt);
        /// <summary>
        /// UTF-16 EvtStr variant for iOS, selected for opt 2.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
            static extern IntPtr IosEventStringOption(IntPtr pEvtStr, int id, String pVal, int opt);
    
        /// <summary>
        /// Get exports return the value itself, so each getter reads this code right after the
        /// call; a nonzero code becomes a FuseException with the text from GetLastError.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastErrorCode")]
            static extern int WinGetErrorCode(IntPtr pObj);
        /// <summary>
        /// Returns a pointer to null-terminated ANSI error text held by the native object;
        /// ReadLastError builds a managed string from it before the message is used.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastError")]
            static extern IntPtr WinGetErrorPtr(IntPtr pObj);
        /// <summary>
        /// Sets both the last error code and its ANSI message on the instance in one call.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode")]
            static extern int WinSetError(IntPtr pObj, int code, String message);
        /// <summary>
        /// DispatchCallback returns this code to the native caller as the result of every event,
        /// and GetPendingError treats any nonzero value as a pending error.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventErrorCode")]
            static extern int WinGetEventErrorCode(IntPtr pObj);
        /// <summary>
        /// Pointer to the event error text, which ReadEventError turns into a managed string.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventError")]
            static extern IntPtr WinGetEventError(IntPtr pObj);
        /// <summary>
        /// SetEventErrorFrom passes (0, null) to clear the event error, and the exception's code
        /// and text otherwise; a null message arrives as a null pointer.
        /// </summary>
        [DllImport("torbelor26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode")]
            static extern int WinSetEventError(IntPtr pObj, int code, String message);
    
        /// <summary>
        /// Linux binds the same six error exports in libtorbelor.so.26.0; the constructor's Linux
        /// branch stores them in the error delegate fields.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastErrorCode")]
            static extern int LinuxGetErrorCode(IntPtr pObj);
        /// <summary>
        /// The text behind this pointer is read as ANSI, which .NET on Linux decodes as UTF-8.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastError")]
            static extern IntPtr LinuxGetErrorPtr(IntPtr pObj);
        /// <summary>
        /// Linux setter for the last error pair.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode")]
            static extern int LinuxSetError(IntPtr pObj, int code, String message);
        /// <summary>
        /// Event error code read after every event dispatched on Linux.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventErrorCode")]
            static extern int LinuxGetEventErrorCode(IntPtr pObj);
        /// <summary>
        /// Event error text read by ReadEventError on Linux.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventError")]
            static extern IntPtr LinuxGetEventError(IntPtr pObj);
        /// <summary>
        /// Writes or, with code 0 and a null message, clears the Linux event error.
        /// </summary>
        [DllImport("libtorbelor.so.26.0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode")]
            static extern int LinuxSetEventError(IntPtr pObj, int code, String message);
    
        /// <summary>
        /// Android error exports, resolved in the file loaded through loadLibrary by the
        /// constructor.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastErrorCode")]
            static extern int AndroidGetErrorCode(IntPtr pObj);
        /// <summary>
        /// Android last error text pointer, decoded as ANSI.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastError")]
            static extern IntPtr AndroidGetErrorPtr(IntPtr pObj);
        /// <summary>
        /// Android setter for the last error pair.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode")]
            static extern int AndroidSetError(IntPtr pObj, int code, String message);
        /// <summary>
        /// Android event error code, the value DispatchCallback hands back to the native caller.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventErrorCode")]
            static extern int AndroidGetEventErrorCode(IntPtr pObj);
        /// <summary>
        /// Android event error text.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventError")]
            static extern IntPtr AndroidGetEventError(IntPtr pObj);
        /// <summary>
        /// Android event error setter used by SetEventErrorFrom.
        /// </summary>
        [DllImport("libtorbelor.26.0.so", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode")]
            static extern int AndroidSetEventError(IntPtr pObj, int code, String message);
    
        /// <summary>
        /// macOS and Mac Catalyst error exports, taken from the same dylib as the other Mac
        /// imports.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastErrorCode")]
            static extern int MacGetErrorCode(IntPtr pObj);
        /// <summary>
        /// Mac last error text pointer.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastError")]
            static extern IntPtr MacGetErrorPtr(IntPtr pObj);
        /// <summary>
        /// Mac setter for the last error pair.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode")]
            static extern int MacSetError(IntPtr pObj, int code, String message);
        /// <summary>
        /// Mac event error code returned from each dispatched event.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventErrorCode")]
            static extern int MacGetEventErrorCode(IntPtr pObj);
        /// <summary>
        /// Mac event error text.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventError")]
            static extern IntPtr MacGetEventError(IntPtr pObj);
        /// <summary>
        /// Mac event error setter.
        /// </summary>
        [DllImport("libtorbelor.26.0.dylib", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode")]
            static extern int MacSetEventError(IntPtr pObj, int code, String message);
    
        /// <summary>
        /// iOS error exports, bound inside the framework binary.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastErrorCode")]
            static extern int IosGetErrorCode(IntPtr pObj);
        /// <summary>
        /// iOS last error text pointer.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetLastError")]
            static extern IntPtr IosGetErrorPtr(IntPtr pObj);
        /// <summary>
        /// iOS setter for the last error pair.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode")]
            static extern int IosSetError(IntPtr pObj, int code, String message);
        /// <summary>
        /// iOS event error code returned from each dispatched event.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventErrorCode")]
            static extern int IosGetEventErrorCode(IntPtr pObj);
        /// <summary>
        /// iOS event error text.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_GetEventError")]
            static extern IntPtr IosGetEventError(IntPtr pObj);
        /// <summary>
        /// iOS event error setter, the last of the six error bindings per platform.
        /// </summary>
        [DllImport("TorbeLor.framework/TorbeLor", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode")]
            static extern int IosSetEventError(IntPtr pObj, int code, String message);
	}
}
