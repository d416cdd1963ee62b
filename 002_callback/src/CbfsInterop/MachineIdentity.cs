using System;
using System.IO;

namespace CbfsInterop
{
    /// <summary>This machine's node id, as Config("NodeID") and the licence message report it.</summary>
    internal static class MachineIdentity
    {
        public static string GetNodeId()
        {
            const string machineIdFile = "/etc/machine-id";
            if (File.Exists(machineIdFile))
            {
                string id = File.ReadAllText(machineIdFile).Trim();
                if (id.Length > 0) return id.ToUpperInvariant();
            }
            return Environment.MachineName.ToUpperInvariant();
        }
    }

    /// <summary>Waits on an object's monitor while an event that was handed to another thread runs.</summary>
    internal static class NativeSyncHelper
    {
        public static void Wait(object sync, int milliseconds)
        {
            lock (sync)
            {
                System.Threading.Monitor.Wait(sync, milliseconds);
            }
        }
    }
}
