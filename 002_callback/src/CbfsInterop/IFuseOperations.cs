/*
 * Declares one handler per filesystem operation, from access checks through write, and all of them
 * share a single raw signature. That signature is an int count, a pointer to IntPtr values and a
 * pointer to int values.
 */
using System;


namespace CbfsInterop
{
 /// <summary>
 /// Every member is unsafe because its parameters are raw pointers, so each implementing type needs
 /// unsafe code enabled.
 /// </summary>
 internal interface IFuseOperations {
#region Fire Methods
#region Fire2
    /// <summary>
    /// The signature carries no typed arguments, so each implementation must pull its own values
    /// out of param and cbparam.
    /// </summary>
    unsafe void FireAccess(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireChmod(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireChown(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireCopyFileRange(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireCreate(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireDestroy(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireError(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireFAllocate(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireFlush(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireFSync(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireGetAttr(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireInit(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireLock(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireMkDir(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireOpen(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireRead(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireReadDir(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireRelease(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireRename(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireRmDir(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireStatFS(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireTruncate(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireUnlink(int cparam, IntPtr* param, int* cbparam);

    unsafe void FireUTime(int cparam, IntPtr* param, int* cbparam);

    /// <summary>
    /// Like every member here, this returns void, so any outcome has to leave through the pointers
    /// or other state.
    /// </summary>
    unsafe void FireWrite(int cparam, IntPtr* param, int* cbparam);
#endregion

#endregion
}
}
