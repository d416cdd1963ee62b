/*
 * Declares the managed side of a pointer-based event callback scheme. Four delegate types share
 * one signature: an object handle, an event number and three raw arguments, returning an int. Four
 * event interfaces cover processes and threads, the file system, volume filtering and the
 * registry, and each exposes one Fire method per event. Every Fire method takes exactly the
 * delegates' last three arguments, so a callback that picks a Fire method from event_id can pass
 * cparam, param and cbparam through unchanged. Two dialog enums, a byte stream contract, a log
 * sink and an object transform delegate complete the file; nothing here holds state or implements
 * behaviour.
 */
namespace CbfFilter
{
    /// <summary>
    /// The param and cbparam pointers are raw addresses with no length attached, so the runtime
    /// neither checks bounds nor keeps the memory behind them alive. If an instance of this
    /// delegate is handed to unmanaged code as a function pointer, the managed delegate object must
    /// stay referenced for as long as that code may call it, because the garbage collector does not
    /// track the unmanaged copy.
    /// </summary>
    internal unsafe delegate int NativeEventSink(nint pObj, int event_id, int cparam, nint* param, int* cbparam);

    /// <summary>
    /// Fire methods here cover creation, handle operations and termination for both processes and
    /// threads, plus worker thread start and end and errors.
    /// </summary>
    internal interface IProcessThreadEvents
    {
        /// <summary>
        /// FireError, FireWorkerThreadCreation and FireWorkerThreadTermination have the same name
        /// and signature in all four event interfaces. A class implementing several of them with
        /// one public method therefore serves them all from a single body; separate behaviour per
        /// interface needs explicit interface implementation.
        /// </summary>
        unsafe void FireError(int cparam, nint* param, int* cbparam);
        unsafe void FireProcessCreation(int cparam, nint* param, int* cbparam);
        unsafe void FireProcessHandleOperation(int cparam, nint* param, int* cbparam);
        unsafe void FireProcessTermination(int cparam, nint* param, int* cbparam);
        unsafe void FireThreadCreation(int cparam, nint* param, int* cbparam);
        unsafe void FireThreadHandleOperation(int cparam, nint* param, int* cbparam);
        unsafe void FireThreadTermination(int cparam, nint* param, int* cbparam);
        unsafe void FireWorkerThreadCreation(int cparam, nint* param, int* cbparam);
        unsafe void FireWorkerThreadTermination(int cparam, nint* param, int* cbparam);
    }

    /// <summary>
    /// The int values are explicit and run from 0 to 5, so OK is also the default of an
    /// uninitialised field. Casting an out-of-range int such as 9 still compiles and yields an
    /// unnamed value. OK is 0 here but 1 in DialogAnswer, so the two enums must not be cast into
    /// each other.
    /// </summary>
    public enum MessageButtons : int
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5
    }

    /// <summary>
    /// Input and result are typed as object, so value types are boxed on the way in and out, and
    /// callers must cast the result back to the type they expect.
    /// </summary>
    internal delegate object ObjectTransform(object o);

    /// <summary>
    /// Most file operations come in Before, After and Notify forms with identical signatures, but
    /// the families are not complete. Some operations lack a Before form, and a few events stand
    /// alone. Implementers should check each name rather than assume a matching triple exists.
    /// </summary>
    internal interface IFileSystemEvents
    {
        unsafe void FireAfterCanFileBeDeleted(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterCleanupFile(int cparam, nint* param, int* cbparam);
        /// <summary>
        /// CloseEnumeration appears only in this After form, with no Before or Notify counterpart.
        /// </summary>
        unsafe void FireAfterCloseEnumeration(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterCloseFile(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterCreateFile(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterCreateHardLink(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterDeleteFile(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterDeleteReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterEnumerateDirectory(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterFilterAttachToVolume(int cparam, nint* param, int* cbparam);
        /// <summary>
        /// FilterDetachFromVolume has After and Notify forms but no Before form, unlike
        /// FilterAttachToVolume, which has all three.
        /// </summary>
        unsafe void FireAfterFilterDetachFromVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterFsctl(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterGetFileSecurity(int cparam, nint* param, int* cbparam);
        /// <summary>
        /// GetFileSizes has After and Notify forms but no Before form.
        /// </summary>
        unsafe void FireAfterGetFileSizes(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterGetReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterIoctl(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterLock(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterOpenFile(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterQueryEa(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterQueryFileInfo(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterReadFile(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterRenameOrMoveFile(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetAllocationSize(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetEa(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetFileAttributes(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetFileInfo(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetFileSecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetFileSize(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterUnlockAll(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterUnlockAllByKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterUnlockSingle(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterWriteFile(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeCanFileBeDeleted(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeCleanupFile(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeCloseFile(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeCreateFile(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeCreateHardLink(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeDeleteFile(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeDeleteReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeEnumerateDirectory(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeFilterAttachToVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeFsctl(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeGetFileSecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeGetReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeIoctl(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeLock(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeOpenFile(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeQueryEa(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeQueryFileInfo(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeReadFile(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeRenameOrMoveFile(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetAllocationSize(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetEa(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetFileAttributes(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetFileInfo(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetFileSecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetFileSize(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeUnlockAll(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeUnlockAllByKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeUnlockSingle(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeWriteFile(int cparam, nint* param, int* cbparam);
        /// <summary>
        /// CleanupContext, FilterStart, FilterStop, ReparseFileName and ReparseWithTag have no
        /// Before, After or Notify variants.
        /// </summary>
        unsafe void FireCleanupContext(int cparam, nint* param, int* cbparam);
        unsafe void FireError(int cparam, nint* param, int* cbparam);
        unsafe void FireFilterStart(int cparam, nint* param, int* cbparam);
        unsafe void FireFilterStop(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCanFileBeDeleted(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCleanupFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCloseFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCreateFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCreateHardLink(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyDeleteFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyDeleteReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyEnumerateDirectory(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyFilterAttachToVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyFilterDetachFromVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyFsctl(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyGetFileSecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyGetFileSizes(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyGetReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyIoctl(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyLock(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyOpenFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyQueryEa(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyQueryFileInfo(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyReadFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyRenameOrMoveFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetAllocationSize(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetEa(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetFileAttributes(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetFileInfo(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetFileSecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetFileSize(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyUnlockAll(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyUnlockAllByKey(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyUnlockSingle(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyWriteFile(int cparam, nint* param, int* cbparam);
        unsafe void FireReparseFileName(int cparam, nint* param, int* cbparam);
        unsafe void FireReparseWithTag(int cparam, nint* param, int* cbparam);
        unsafe void FireWorkerThreadCreation(int cparam, nint* param, int* cbparam);
        unsafe void FireWorkerThreadTermination(int cparam, nint* param, int* cbparam);
    }

    /// <summary>
    /// Every member here also appears in IFileSystemEvents with the same name and signature. It
    /// holds all the Notify methods, error, worker thread and start/stop events, but only the
    /// volume attach and detach forms of Before and After. A class that implements
    /// IFileSystemEvents with public methods therefore already has everything needed to implement
    /// this interface.
    /// </summary>
    internal interface IVolumeFilterEvents
    {
        unsafe void FireAfterFilterAttachToVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterFilterDetachFromVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeFilterAttachToVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireError(int cparam, nint* param, int* cbparam);
        unsafe void FireFilterStart(int cparam, nint* param, int* cbparam);
        unsafe void FireFilterStop(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCanFileBeDeleted(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCleanupFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCloseFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCreateFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyCreateHardLink(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyDeleteFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyDeleteReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyEnumerateDirectory(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyFilterAttachToVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyFilterDetachFromVolume(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyFsctl(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyGetFileSecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyGetFileSizes(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyGetReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyIoctl(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyLock(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyOpenFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyQueryEa(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyQueryFileInfo(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyReadFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyRenameOrMoveFile(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetAllocationSize(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetEa(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetFileAttributes(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetFileInfo(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetFileSecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetFileSize(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifySetReparsePoint(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyUnlockAll(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyUnlockAllByKey(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyUnlockSingle(int cparam, nint* param, int* cbparam);
        unsafe void FireNotifyWriteFile(int cparam, nint* param, int* cbparam);
        unsafe void FireWorkerThreadCreation(int cparam, nint* param, int* cbparam);
        unsafe void FireWorkerThreadTermination(int cparam, nint* param, int* cbparam);
    }

    /// <summary>
    /// WriteBuffer takes its offset as an int, while GetOffset returns a long, so passing a
    /// position from GetOffset into WriteBuffer needs an explicit narrowing cast.
    /// </summary>
    internal interface IByteStream
    {
        void WriteBuffer(byte[] buffer, int offset, int count);
        byte[] ReadBuffer();
        long GetOffset();
    }

    /// <summary>
    /// It has the same signature as NativeEventSink, NativeEventHandlerProc and NativeEventRelay,
    /// but C# does not convert between distinct delegate types. An instance of one must be wrapped,
    /// for example by constructing this type from the other's Invoke method, rather than cast.
    /// </summary>
    internal unsafe delegate int NativeEventDispatcher(nint pObj, int event_id, int cparam, nint* param, int* cbparam);

    /// <summary>
    /// The values run from 0 to 7, with OK starting at 1 here rather than at 0 as in
    /// MessageButtons.
    /// </summary>
    public enum DialogAnswer : int
    {
        /// <summary>
        /// As the zero value, None is what a default or zero-initialised DialogAnswer holds before
        /// any answer is assigned.
        /// </summary>
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }

    /// <summary>
    /// This is a fourth delegate type with the same shape as NativeEventSink, so the pointer and
    /// lifetime rules noted there apply equally.
    /// </summary>
    internal unsafe delegate int NativeEventHandlerProc(nint pObj, int event_id, int cparam, nint* param, int* cbparam);

    /// <summary>
    /// The same signature is repeated once more, so an instance of this type cannot be assigned to
    /// a variable of any of the other three without wrapping.
    /// </summary>
    internal unsafe delegate int NativeEventRelay(nint pObj, int event_id, int cparam, nint* param, int* cbparam);

    /// <summary>
    /// This contract is public while the event interfaces are internal, so code outside the
    /// assembly can implement it. Level is an unconstrained int in both methods, so any range or
    /// ordering of levels is left to the implementation.
    /// </summary>
    public interface ILogSink
    {
        void WriteMessage(int level, string message);
        void SetLevel(int level);
    }

    /// <summary>
    /// Each registry operation listed here has both a Before and an After form with identical
    /// signatures, so handlers can be added in pairs.
    /// </summary>
    internal interface IRegistryEvents
    {
        unsafe void FireAfterCloseKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterCreateKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterDeleteKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterDeleteValue(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterEnumerateKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterEnumerateValue(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterGetKeySecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterOpenKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterQueryKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterQueryValue(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterRenameKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetKey(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetKeySecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireAfterSetValue(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeCloseKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeCreateKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeDeleteKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeDeleteValue(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeEnumerateKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeEnumerateValue(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeGetKeySecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeOpenKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeQueryKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeQueryValue(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeRenameKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetKey(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetKeySecurity(int cparam, nint* param, int* cbparam);
        unsafe void FireBeforeSetValue(int cparam, nint* param, int* cbparam);
        /// <summary>
        /// CleanupKeyContext and CloseKeyHandle stand alone with no Before or After counterpart.
        /// </summary>
        unsafe void FireCleanupKeyContext(int cparam, nint* param, int* cbparam);
        unsafe void FireCloseKeyHandle(int cparam, nint* param, int* cbparam);
        unsafe void FireError(int cparam, nint* param, int* cbparam);
        unsafe void FireWorkerThreadCreation(int cparam, nint* param, int* cbparam);
        unsafe void FireWorkerThreadTermination(int cparam, nint* param, int* cbparam);
    }
}
