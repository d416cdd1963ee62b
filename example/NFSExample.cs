using System.Runtime.InteropServices;
using callback.TorbeLor;

internal static unsafe class NFSExample
{
    public static void Run()
    {
        using var nfs = new NFS();
        nfs.LocalPort = 3049;
        Console.WriteLine($"NFS: LocalPort = {nfs.LocalPort}");
        nfs.StartListening();
        Console.WriteLine($"NFS: Listening = {nfs.Listening}");
        nfs.OnLookup += (s, e) => e.Result = e.Name == "readme.txt" ? 0 : 2;

        // The host's part: a client looks up "missing.txt" in "/" (event 14, Lookup).
        IntPtr* p = stackalloc IntPtr[4];
        int* cb = stackalloc int[4];
        p[0] = 1; p[1] = Marshal.StringToHGlobalAnsi("missing.txt"); p[2] = Marshal.StringToHGlobalAnsi("/");
        Host.TorbeLor_FireEvent(Host.Handle(nfs), 14, 4, p, cb);
        Console.WriteLine($"NFS: Lookup of missing.txt answered Result = {(int)p[3]}");
    }
}
