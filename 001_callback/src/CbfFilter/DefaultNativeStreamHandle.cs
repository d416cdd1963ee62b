/*
 * Concrete stream handle that only forwards a native pointer to the base constructor.
 */
using System;
namespace CbfFilter {
    internal class DefaultNativeStreamHandle : NativeStreamHandle {
        internal DefaultNativeStreamHandle(IntPtr handle) : base(handle) {
        }
    }
}
