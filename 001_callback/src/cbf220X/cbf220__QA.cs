using System.Runtime.InteropServices;

namespace cbf220__QA
{
    /// <summary>
    /// Decides once per process which set of native bindings the v22 cores use. The generic (unversioned)
    /// library wins where it can be loaded; otherwise the operating system decides.
    /// </summary>
    internal static class PlatformDetector
    {
        internal enum PlatformKind { Default, Generic }

        private static PlatformKind? kind;

        public static bool NeedsDetection() => !kind.HasValue;
        public static void SetPlatform(PlatformKind value) => kind = value;
        public static bool IsGeneric() => kind == PlatformKind.Generic;
        public static bool IsLinux() => !IsGeneric() && RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
        public static bool IsMac() => !IsGeneric() && RuntimeInformation.IsOSPlatform(OSPlatform.OSX);
        public static bool IsStaticLink() => !IsGeneric() && System.OperatingSystem.IsIOS();
    }
}
