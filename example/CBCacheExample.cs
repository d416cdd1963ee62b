using System.Runtime.InteropServices;
using callback.TorbeLor;

internal static class CBCacheExample
{
    public static void Run()
    {
        using var cache = new CBCache();
        cache.CacheDirectory = "/tmp/cbcache";
        Console.WriteLine($"CBCache: CacheDirectory = {cache.CacheDirectory}");
        cache.OpenCache("", false);
        Console.WriteLine($"CBCache: OpenCache done, Active = {cache.Active}");

        cache.OnReadData += (s, e) =>
        {
            Console.WriteLine($"CBCache: ReadData fetches {e.BytesToRead} bytes of {e.FileId} at {e.Position}");
            Marshal.Copy(new byte[] { 7, 8, 9 }, 0, e.Buffer, Math.Min(3, e.BytesToRead));
            e.BytesRead = Math.Min(3, e.BytesToRead);
        };
        cache.FileOpen("file-1", 6, 0, IntPtr.Zero);
        cache.FileWrite("file-1", 0, new byte[] { 1, 2, 3 }, 0, 3);
        var buffer = new byte[6];
        bool read = cache.FileRead("file-1", 0, buffer, 0, 6);
        Console.WriteLine($"CBCache: FileRead -> {read}, data = {string.Join(",", buffer)}");
        cache.CloseCache(0, 0);
    }
}
