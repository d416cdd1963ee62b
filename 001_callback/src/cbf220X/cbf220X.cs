using System;
using System.Threading;

namespace cbf220X
{
    /// <summary>
    /// The error a core raises: a code and a description. The v22 monitor core names it FilterException
    /// (its code through _ye(), its text through _aL()); the public classes read s() and M().
    /// </summary>
    internal class oT : Exception
    {
        private readonly int code;

        public oT(int code, string message) : base(message)
        {
            this.code = code;
        }

        public oT(Exception inner, int code, string message) : base(message, inner)
        {
            this.code = code;
        }

        public int s() => code;
        public string M() => Message;
        public int _ye() => code;
        public string _aL() => Message;
        public int GetCode() => code;
        public string GetDescription() => Message;
    }

    /// <summary>The 40 events of the v22 monitor, the same set the v24 volume interface has less BypassIORequest.</summary>
    internal interface oU : CbfFilter.IVolumeFilterEvents
    {
    }

    /// <summary>The 103 events of the v22 filter, the same set the v24 file system interface has less BypassIORequest.</summary>
    internal interface oX : CbfFilter.IFileSystemEvents
    {
    }

    /// <summary>Waits on an object's monitor while an event that was handed to another thread runs.</summary>
    internal static class om
    {
        public static void m(object sync, int milliseconds)
        {
            lock (sync)
            {
                Monitor.Wait(sync, milliseconds);
            }
        }
    }
}
