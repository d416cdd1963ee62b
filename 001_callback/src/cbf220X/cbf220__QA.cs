using System.Runtime.InteropServices;

namespace cbf220__QA
{
    /// <summary>
    /// Decides once per process which set of native bindings the v22 cores use. The generic (unversioned)
    /// library wins where it can be loaded; otherwise the operating system decides. The monitor and filter
    /// cores call it by the short names, the filter's native stream by the readable ones.
    /// </summary>
    internal static class PlatformDetector
    {
        internal enum PlatformKind { Default, Generic, En = Generic, En_LIB = Default }

        private static PlatformKind? kind;

        public static bool NeedsDetection() => !kind.HasValue;
        public static void SetPlatform(PlatformKind value) => kind = value;
        public static bool IsGeneric() => kind == PlatformKind.Generic;
        public static bool IsLinux() => !IsGeneric() && RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
        public static bool IsMac() => !IsGeneric() && RuntimeInformation.IsOSPlatform(OSPlatform.OSX);
        public static bool IsStaticLink() => !IsGeneric() && System.OperatingSystem.IsIOS();

        public static bool _4E() => NeedsDetection();
        public static void _IO(PlatformKind value) => SetPlatform(value);
        public static bool _ae() => IsGeneric();
        public static bool _is() => IsLinux();
        public static bool _8r() => IsMac();
        public static bool _zC() => IsStaticLink();
    }
}
