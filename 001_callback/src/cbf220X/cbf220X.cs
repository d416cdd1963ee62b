using System;
using System.Threading;

namespace cbf220X
{
    /// <summary>
    /// The error a core raises: a code and a description.
    /// </summary>
    internal class FilterException : Exception
    {
        private readonly int code;

        public FilterException(int code, string message) : base(message)
        {
            this.code = code;
        }

        public FilterException(Exception inner, int code, string message) : base(message, inner)
        {
            this.code = code;
        }

        public int GetCode() => code;
        public string GetDescription() => Message;
    }

    /// <summary>The 40 events of the v22 monitor, the same set the v24 volume interface has less BypassIORequest.</summary>
    internal interface IMonitorEvents : CbfFilter.IVolumeFilterEvents
    {
    }

    /// <summary>The 103 events of the v22 filter, the same set the v24 file system interface has less BypassIORequest.</summary>
    internal interface IFilterEvents : CbfFilter.IFileSystemEvents
    {
    }

    /// <summary>Waits on an object's monitor while an event that was handed to another thread runs.</summary>
    internal static class NativeSyncHelper
    {
        public static void Wait(object sync, int milliseconds)
        {
            lock (sync)
            {
                Monitor.Wait(sync, milliseconds);
            }
        }
    }
}
