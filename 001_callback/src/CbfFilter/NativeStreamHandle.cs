/*
 * Wraps a pointer to a native stream and sends every operation through one native entry point,
 * which takes the stream pointer, an operation code, a parameter array and a result pointer whose
 * type varies by operation. Four extern declarations per platform bind that entry point with
 * IntPtr, bool, int and long result pointers, and the constructor stores the matching set in four
 * static delegates that the Invoke helpers call. GetSize and Flush pass their own operation codes,
 * and CheckError turns a nonzero return code into an exception carrying text fetched from the
 * native side. Dispose and the base class's ReleaseResources both lead to one locked close.
 */
using PlatformChecks = cbf220__QA.PlatformDetector;
using RegistryException = cbf220X.FilterException;
using System;
using System.Runtime.InteropServices;
namespace CbfFilter {
    internal partial class NativeStreamHandle : FilterStreamBase, IDisposable {
        /// <summary>
        /// Shared by every instance and by the static Invoke helpers; each constructor call
        /// overwrites them, and until the first instance is built they are null, so an earlier
        /// Invoke call throws NullReferenceException.
        /// </summary>
        public static IntPtrInvokeDelegate IntPtrInvoker;
        public static BoolInvokeDelegate BoolInvoker;
        public static IntInvokeDelegate IntInvoker;
        public static LongInvokeDelegate LongInvoker;
        /// <summary>
        /// Set under the lock in Dispose2 so the handle is closed at most once.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Every platform binds the same CydaVik_Stream entry point; only the library name
        /// differs.
        /// </summary>
        private const string WindowsLibrary = "cydavik22";
        /// <summary>
        /// The library named in DllImport is loaded only when one of its entry points is first
        /// called, so declaring bindings for every platform loads nothing this platform lacks.
        /// </summary>
        [DllImport(NativeStreamHandle.WindowsLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int WinInvokeIntPtr(IntPtr p0, int p1, IntPtr* p2, IntPtr p3);
        [DllImport(NativeStreamHandle.WindowsLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int WinInvokeBool(IntPtr p0, int p1, IntPtr* p2, bool* p3);
        [DllImport(NativeStreamHandle.WindowsLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int WinInvokeInt(IntPtr p0, int p1, IntPtr* p2, int* p3);
        [DllImport(NativeStreamHandle.WindowsLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int WinInvokeLong(IntPtr p0, int p1, IntPtr* p2, long* p3);
        private const string LinuxLibrary = "libcydavik.so.22.0";
        [DllImport(NativeStreamHandle.LinuxLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int LinuxInvokeIntPtr(IntPtr p0, int p1, IntPtr* p2, IntPtr p3);
        [DllImport(NativeStreamHandle.LinuxLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int LinuxInvokeBool(IntPtr p0, int p1, IntPtr* p2, bool* p3);
        [DllImport(NativeStreamHandle.LinuxLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int LinuxInvokeInt(IntPtr p0, int p1, IntPtr* p2, int* p3);
        [DllImport(NativeStreamHandle.LinuxLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int LinuxInvokeLong(IntPtr p0, int p1, IntPtr* p2, long* p3);
        private const string AndroidLibrary = "cydavik";
        [DllImport(NativeStreamHandle.AndroidLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int AndroidInvokeIntPtr(IntPtr p0, int p1, IntPtr* p2, IntPtr p3);
        [DllImport(NativeStreamHandle.AndroidLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int AndroidInvokeBool(IntPtr p0, int p1, IntPtr* p2, bool* p3);
        [DllImport(NativeStreamHandle.AndroidLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int AndroidInvokeInt(IntPtr p0, int p1, IntPtr* p2, int* p3);
        [DllImport(NativeStreamHandle.AndroidLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int AndroidInvokeLong(IntPtr p0, int p1, IntPtr* p2, long* p3);
        private const string MacLibrary = "libcydavik.22.0.dylib";
        [DllImport(NativeStreamHandle.MacLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int MacInvokeIntPtr(IntPtr p0, int p1, IntPtr* p2, IntPtr p3);
        [DllImport(NativeStreamHandle.MacLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int MacInvokeBool(IntPtr p0, int p1, IntPtr* p2, bool* p3);
        [DllImport(NativeStreamHandle.MacLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int MacInvokeInt(IntPtr p0, int p1, IntPtr* p2, int* p3);
        [DllImport(NativeStreamHandle.MacLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int MacInvokeLong(IntPtr p0, int p1, IntPtr* p2, long* p3);
        /// <summary>
        /// The special name __Internal looks the symbol up in the running process image rather than
        /// in a separate library file.
        /// </summary>
        private const string InternalLibrary = "__Internal";
        [DllImport(NativeStreamHandle.InternalLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int InternalInvokeIntPtr(IntPtr p0, int p1, IntPtr* p2, IntPtr p3);
        [DllImport(NativeStreamHandle.InternalLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int InternalInvokeBool(IntPtr p0, int p1, IntPtr* p2, bool* p3);
        [DllImport(NativeStreamHandle.InternalLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int InternalInvokeInt(IntPtr p0, int p1, IntPtr* p2, int* p3);
        [DllImport(NativeStreamHandle.InternalLibrary, CallingConvention = CallingConvention.StdCall, 
        CharSet = CharSet.Ansi, EntryPoint = "CydaVik_Stream")]
        private unsafe static extern int InternalInvokeLong(IntPtr p0, int p1, IntPtr* p2, long* p3);
        /// <summary>
        /// Each helper only forwards to the static delegate of the same result type, so the binding
        /// chosen by the most recent constructor call is the one used.
        /// </summary>
        internal unsafe static int InvokeIntPtr(IntPtr stream, int op, IntPtr* param, IntPtr retVal) {
            return NativeStreamHandle.IntPtrInvoker(stream, op, param, retVal);
        }
        internal unsafe static int InvokeBool(IntPtr stream, int op, IntPtr* param, bool* retVal) {
            return NativeStreamHandle.BoolInvoker(stream, op, param, retVal);
        }
        internal unsafe static int InvokeInt(IntPtr stream, int op, IntPtr* param, int* retVal) {
            return NativeStreamHandle.IntInvoker(stream, op, param, retVal);
        }
        internal unsafe static int InvokeLong(IntPtr stream, int op, IntPtr* param, long* retVal) {
            return NativeStreamHandle.LongInvoker(stream, op, param, retVal);
        }
        /// <summary>
        /// Native stream pointer passed first to every call; IntPtr.Zero marks it unset, which
        /// CheckError reports with a fixed message instead of asking the native side.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        /// <summary>
        /// These delegate types mirror the extern signatures, so any platform's binding can be
        /// assigned to them.
        /// </summary>
        public unsafe delegate int BoolInvokeDelegate(IntPtr pStream, int op, IntPtr* param, bool* retVal);
        public unsafe delegate int IntPtrInvokeDelegate(IntPtr pStream, int op, IntPtr* param, IntPtr retVal);
        public unsafe delegate int LongInvokeDelegate(IntPtr pStream, int op, IntPtr* param, long* retVal);
        public unsafe delegate int IntInvokeDelegate(IntPtr pStream, int op, IntPtr* param, int* retVal);
        /// <summary>
        /// Platform checks run in order; anything not matched as Linux, the generic library, Mac or
        /// the statically linked library falls back to the Windows library.
        /// </summary>
        protected unsafe NativeStreamHandle(IntPtr handle) {
            // Rebinding happens on every construction, so the most recently created instance
            // decides the library used by all instances.
            if (PlatformChecks.IsLinux()) {
                IntPtrInvoker = new IntPtrInvokeDelegate(LinuxInvokeIntPtr);
                BoolInvoker = new BoolInvokeDelegate(LinuxInvokeBool);
                IntInvoker = new IntInvokeDelegate(LinuxInvokeInt);
                LongInvoker = new LongInvokeDelegate(LinuxInvokeLong);
            }
            else if (PlatformChecks.IsGeneric()) {
                IntPtrInvoker = new IntPtrInvokeDelegate(AndroidInvokeIntPtr);
                BoolInvoker = new BoolInvokeDelegate(AndroidInvokeBool);
                IntInvoker = new IntInvokeDelegate(AndroidInvokeInt);
                LongInvoker = new LongInvokeDelegate(AndroidInvokeLong);
            }
            else if (PlatformChecks.IsMac()) {
                IntPtrInvoker = new IntPtrInvokeDelegate(MacInvokeIntPtr);
                BoolInvoker = new BoolInvokeDelegate(MacInvokeBool);
                IntInvoker = new IntInvokeDelegate(MacInvokeInt);
                LongInvoker = new LongInvokeDelegate(MacInvokeLong);
            }
            else if (PlatformChecks.IsStaticLink()) {
                IntPtrInvoker = new IntPtrInvokeDelegate(InternalInvokeIntPtr);
                BoolInvoker = new BoolInvokeDelegate(InternalInvokeBool);
                IntInvoker = new IntInvokeDelegate(InternalInvokeInt);
                LongInvoker = new LongInvokeDelegate(InternalInvokeLong);
            }
            else {
                IntPtrInvoker = new IntPtrInvokeDelegate(WinInvokeIntPtr);
                BoolInvoker = new BoolInvokeDelegate(WinInvokeBool);
                IntInvoker = new IntInvokeDelegate(WinInvokeInt);
                LongInvoker = new LongInvokeDelegate(WinInvokeLong);
            }
            // The handle is stored after binding, so the invokers are in place before any instance
            // method can run.
            _handle = handle;
        }
        /// <summary>
        /// Routes the base class's cleanup into the same once-only close that Dispose uses.
        /// </summary>
        protected override void ReleaseResources() {
            Dispose2(false);
        }
        /// <summary>
        /// Closes at most once through Dispose2, then tells the runtime not to finalize this
        /// object.
        /// </summary>
        public void Dispose() {
            Dispose2(true);
            GC.SuppressFinalize(this);
        }
        public void Dispose2(bool disposing) {
            // Locking on the instance makes the check and set of _disposed atomic, so concurrent
            // Dispose and ReleaseResources calls close the handle only once.
            lock (this) {
                if (!_disposed) {
                    CloseHandle();
                    _disposed = true;
                }
            }
        }
        /// <summary>
        /// Zero means success and returns quietly.
        /// </summary>
        private unsafe void CheckError(int code) {
            if (code != 0) {
                if (_handle == IntPtr.Zero) {
                    throw new RegistryException(code, "(Invalid stream pointer.)");
                }
                // A pointer-sized unmanaged buffer receives a pointer from the native side;
                // finally frees it as the exception leaves the try block.
                IntPtr message = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
                try {
                    NativeStreamHandle.InvokeIntPtr(_handle, 508, null, message);
                    // The pointer stored in the buffer is read as an ANSI string and copied into
                    // managed memory before the buffer is freed, so the exception text outlives
                    // it.
                    throw new RegistryException(code, Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(message))
                    );
                }
                finally {
                    Marshal.FreeHGlobal(message);
                }
            }
        }
        public override unsafe long GetSize() {
            long size = 0L;
            // The native call writes the size through a pointer to this stack local, which needs
            // no pinning because stack memory does not move.
            InvokeLong(_handle, 506, null, &size);
            return size;
        }
        public override unsafe void Flush() {
            // The return code goes through CheckError, so a failed flush surfaces as an exception
            // with the native error text.
            CheckError(NativeStreamHandle.InvokeIntPtr(_handle, 503, null, IntPtr.Zero));
        }
        /// <summary>
        /// Probes the generic library by calling its entry point with all-zero arguments; only
        /// DllNotFoundException counts as not loadable, while any other exception, such as one
        /// raised by the call itself, still means the library was found.
        /// </summary>
        private unsafe bool IsLibraryLoadable() {
            try {
                AndroidInvokeIntPtr(System.IntPtr.Zero, 0, null, System.IntPtr.Zero);
            }
            catch (DllNotFoundException) {
                return false;
            }
            catch (Exception) {
            }
            return true;
        }
    }
}
