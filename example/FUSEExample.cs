using System.Runtime.InteropServices;
using callback.TorbeLor;

internal static unsafe class FUSEExample
{
    public static void Run()
    {
        using var fuse = new FUSE();
        fuse.Tag = 42;
        fuse.AddDeniedProcess("/usr/bin/cat", 0, true, 1);
        Console.WriteLine($"FUSE: Tag = {fuse.Tag}, denied rules = {fuse.AccessDeniedProcesses.Count}");
        fuse.Mount("/mnt/fuse");
        Console.WriteLine("FUSE: Mount done");

        fuse.OnOpen += (s, e) => { e.FileContext = 7; e.DirectIO = true; };
        IntPtr handle = Host.Handle(fuse);
        IntPtr* param = stackalloc IntPtr[7];
        int* cbparam = stackalloc int[7];
        param[0] = Marshal.StringToHGlobalAnsi("/hello.txt");
        Host.TorbeLor_FireEvent(handle, 15, 7, param, cbparam); // 15 = Open
        Marshal.FreeHGlobal(param[0]);
        Console.WriteLine($"FUSE: Open handler answered FileContext = {param[5]}, DirectIO = {param[2] != 0}");
    }
}
