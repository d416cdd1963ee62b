using System.Runtime.InteropServices;
using callback.TorbeLor;

internal static unsafe class CBCacheExample
{
    public static void Run()
    {
        using var cache = new CBCache();
        cache.CacheDirectory = "/tmp/cbcache";
        Console.WriteLine($"CBCache: CacheDirectory = {cache.CacheDirectory}");
        cache.OpenCache("", false);
        Console.WriteLine("CBCache: OpenCache done");

        cache.OnReadData += (s, e) => { Marshal.Copy(new byte[] { 1, 2, 3 }, 0, e.Buffer, 3); e.BytesRead = 3; };
        IntPtr handle = Host.Handle(cache);
        long size = 16, position = 0;
        byte* buffer = stackalloc byte[16];
        IntPtr* param = stackalloc IntPtr[9];
        int* cbparam = stackalloc int[9];
        param[0] = Marshal.StringToHGlobalAnsi("file-1");
        param[1] = (IntPtr)(&size);
        param[2] = (IntPtr)(&position);
        param[4] = (IntPtr)buffer;
        param[5] = 16;
        Host.TorbeLor_FireEvent(handle, 7, 9, param, cbparam); // 7 = ReadData
        Marshal.FreeHGlobal(param[0]);
        Console.WriteLine($"CBCache: ReadData handler answered BytesRead = {(int)param[6]}, data = {buffer[0]},{buffer[1]},{buffer[2]}");
    }
}
