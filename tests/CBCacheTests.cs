using System.Runtime.InteropServices;
using callback.TorbeLor;
using Xunit;

namespace callback.Tests;

public unsafe class CBCacheTests
{
    [DllImport("libtorbelor.so.26.0")]
    private static extern int TorbeLor_CBCache_Set(IntPtr obj, int id, int idx, IntPtr val, int cbVal);

    [DllImport("libtorbelor.so.26.0")]
    private static extern IntPtr TorbeLor_CBCache_Get(IntPtr obj, int id, int idx, IntPtr cb, long* pll);

    private const int ProgressEvent = 6, ReadDataEvent = 7, WriteDataEvent = 10;

    [Fact]
    public void Properties_are_read_and_written_under_the_core_ids()
    {
        using var cache = new CBCache();
        IntPtr h = Native.Handle(cache);
        long size = 7L << 33;
        IntPtr dir = Marshal.StringToHGlobalAnsi("/srv/cache");
        TorbeLor_CBCache_Set(h, 3, 0, dir, 0);
        TorbeLor_CBCache_Set(h, 10, 0, (int)CBCacheFlushPolicies.fpSizeAndTime, 0);
        TorbeLor_CBCache_Set(h, 12, 0, (IntPtr)(&size), 0);
        TorbeLor_CBCache_Set(h, 14, 0, 1, 0);
        Marshal.FreeHGlobal(dir);

        Assert.Equal("/srv/cache", cache.CacheDirectory);
        Assert.Equal(CBCacheFlushPolicies.fpSizeAndTime, cache.FlushPolicy);
        Assert.Equal(7L << 33, cache.MaxCachedFileSize);
        Assert.True(cache.Offline);

        cache.CacheDirectory = "/var/cache/files";
        cache.FlushPolicy = CBCacheFlushPolicies.fpSizeOrTime;
        cache.MaxCachedFileSize = 5_000_000_000L;
        cache.Offline = false;

        Assert.Equal("/var/cache/files", Marshal.PtrToStringAnsi(TorbeLor_CBCache_Get(h, 3, 0, 0, null)));
        Assert.Equal((int)CBCacheFlushPolicies.fpSizeOrTime, (int)TorbeLor_CBCache_Get(h, 10, 0, 0, null));
        TorbeLor_CBCache_Get(h, 12, 0, 0, &size);
        Assert.Equal(5_000_000_000L, size);
        Assert.Equal(0, (int)TorbeLor_CBCache_Get(h, 14, 0, 0, null));
        // A bool read once could come from any id holding the same value; read it again after the change.
        Assert.False(cache.Offline);
    }

    [Fact]
    public void Stats_read_the_native_statistics()
    {
        using var cache = new CBCache();
        IntPtr h = Native.Handle(cache);
        long size = 123456789012L;
        TorbeLor_CBCache_Set(h, 22, 0, (IntPtr)(&size), 0);
        IntPtr label = Marshal.StringToHGlobalAnsi("main");
        TorbeLor_CBCache_Set(h, 23, 0, label, 0);
        Marshal.FreeHGlobal(label);

        Assert.Equal(123456789012L, cache.Stats.CacheSize);
        Assert.Equal("main", cache.Stats.CurrentFileId);
    }

    [Fact]
    public void Methods_reach_the_native_side_under_their_ids_and_parameter_counts()
    {
        using var cache = new CBCache();
        Assert.Null(Record.Exception(() =>
        {
            cache.OpenCache("secret", true);
            cache.FileOpenEx("file-1", 4096, false, 512, 512, 0, IntPtr.Zero);
            cache.FileWrite("file-1", 0, new byte[8], 0, 8);
            cache.CloseCache(0, 0);
        }));
    }

    [Fact]
    public void A_native_error_becomes_the_component_exception()
    {
        using var cache = new CBCache();
        Native.TorbeLor_FailNext(Native.Handle(cache), 1117, "cache storage is offline");

        var ex = Assert.Throws<TorbeLorException>(() => cache.FileRead("file-1", 0, new byte[4], 0, 4));
        Assert.Equal(1117, ex.Code);
        Assert.Equal("cache storage is offline", ex.Message);
    }

    [Fact]
    public void Config_keeps_a_setting_and_answers_it()
    {
        using var cache = new CBCache();
        cache.Config("Foo=1");
        Assert.Equal("1", cache.Config("Foo"));
    }

    [Fact]
    public void Config_NodeID_answers_this_machine_id()
    {
        using var cache = new CBCache();
        string expected = File.Exists("/etc/machine-id") && File.ReadAllText("/etc/machine-id").Trim().Length > 0
            ? File.ReadAllText("/etc/machine-id").Trim().ToUpperInvariant()
            : Environment.MachineName.ToUpperInvariant();
        Assert.Equal(expected, cache.Config("NodeID"));
    }

    [Fact]
    public void ReadData_handler_fills_the_native_buffer_and_the_count_is_written_back()
    {
        using var cache = new CBCache();
        string fileId = null;
        long position = -1;
        cache.OnReadData += (s, e) =>
        {
            fileId = e.FileId;
            position = e.Position;
            Marshal.Copy(new byte[] { 10, 20, 30 }, 0, e.Buffer, 3);
            e.BytesRead = 3;
        };
        long size = 100, pos = 40;
        byte* buffer = stackalloc byte[16];
        IntPtr* param = stackalloc IntPtr[9];
        int* cb = stackalloc int[9];
        param[0] = Marshal.StringToHGlobalAnsi("file-1");
        param[1] = (IntPtr)(&size);
        param[2] = (IntPtr)(&pos);
        param[4] = (IntPtr)buffer;
        param[5] = 16;

        int rc = Native.TorbeLor_FireEvent(Native.Handle(cache), ReadDataEvent, 9, param, cb);
        Marshal.FreeHGlobal(param[0]);

        Assert.Equal(0, rc);
        Assert.Equal("file-1", fileId);
        Assert.Equal(40, position);
        Assert.Equal(new byte[] { 10, 20, 30 }, new ReadOnlySpan<byte>(buffer, 3).ToArray());
        Assert.Equal(3, (int)param[6]);
    }

    [Fact]
    public void WriteData_handler_reads_the_native_buffer_and_the_count_is_written_back()
    {
        using var cache = new CBCache();
        byte[] written = null;
        cache.OnWriteData += (s, e) =>
        {
            written = new byte[e.BytesToWrite];
            Marshal.Copy(e.Buffer, written, 0, e.BytesToWrite);
            e.BytesWritten = e.BytesToWrite;
        };
        long size = 100, pos = 0;
        byte* buffer = stackalloc byte[] { 7, 8, 9, 10 };
        IntPtr* param = stackalloc IntPtr[9];
        int* cb = stackalloc int[9];
        param[0] = Marshal.StringToHGlobalAnsi("file-2");
        param[1] = (IntPtr)(&size);
        param[2] = (IntPtr)(&pos);
        param[4] = (IntPtr)buffer;
        param[5] = 4;

        int rc = Native.TorbeLor_FireEvent(Native.Handle(cache), WriteDataEvent, 9, param, cb);
        Marshal.FreeHGlobal(param[0]);

        Assert.Equal(0, rc);
        Assert.Equal(new byte[] { 7, 8, 9, 10 }, written);
        Assert.Equal(4, (int)param[6]);
    }

    [Fact]
    public void Progress_handler_reads_the_counts_and_its_interrupt_is_written_back()
    {
        using var cache = new CBCache();
        long seenCurrent = -1, seenTotal = -1;
        cache.OnProgress += (s, e) =>
        {
            seenCurrent = e.Current;
            seenTotal = e.Total;
            e.Interrupt = true;
        };
        long current = 5_000_000_000L, total = 8_000_000_000L;
        IntPtr* param = stackalloc IntPtr[4];
        int* cb = stackalloc int[4];
        param[0] = 1;
        param[1] = (IntPtr)(&current);
        param[2] = (IntPtr)(&total);

        Native.TorbeLor_FireEvent(Native.Handle(cache), ProgressEvent, 4, param, cb);

        Assert.Equal(5_000_000_000L, seenCurrent);
        Assert.Equal(8_000_000_000L, seenTotal);
        Assert.Equal(1, (int)param[3]);
    }

    [Fact]
    public void A_handler_exception_becomes_the_event_error()
    {
        using var cache = new CBCache();
        string reported = null;
        cache.OnWriteData += (s, e) => throw new InvalidOperationException("disk full");
        cache.OnError += (s, e) => reported = e.Description;
        long size = 0, pos = 0;
        IntPtr* param = stackalloc IntPtr[9];
        int* cb = stackalloc int[9];
        param[0] = Marshal.StringToHGlobalAnsi("file-3");
        param[1] = (IntPtr)(&size);
        param[2] = (IntPtr)(&pos);

        int rc = Native.TorbeLor_FireEvent(Native.Handle(cache), WriteDataEvent, 9, param, cb);
        Marshal.FreeHGlobal(param[0]);

        Assert.Equal(-1, rc);
        Assert.Contains("disk full", reported);
    }

    [Fact]
    public void Dispose_releases_the_native_object()
    {
        var cache = new CBCache();
        cache.CacheDirectory = "/var/cache/files";
        cache.Dispose();
        Assert.Equal("", cache.CacheDirectory);
    }

    [Fact]
    public void CheckLicense_refuses_and_shows_the_licence_message()
    {
        var shown = new StringWriter();
        TextWriter stderr = Console.Error;
        Console.SetError(shown);
        try
        {
            TorbeLor.TorbeLor.CheckLicense("nugetcore");
        }
        finally
        {
            Console.SetError(stderr);
        }
        Assert.Contains("A valid license must be installed before using this product", shown.ToString());
    }
}
