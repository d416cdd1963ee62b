using System.Runtime.InteropServices;
using callback.TorbeLor;
using Xunit;

namespace callback.Tests;

public class CBCacheTests
{
    [Fact]
    public void CachedFileIsReadBackFetchedThroughReadDataAndFlushedThroughWriteData()
    {
        using var cache = new CBCache();
        var fetches = new List<(string, long, int)>();
        var handedOn = new List<(long, byte[])>();
        cache.OnReadData += (s, e) =>
        {
            fetches.Add((e.FileId, e.Position, e.BytesToRead));
            Marshal.Copy(new byte[] { 50, 60, 70, 80, 90, 100 }, 0, e.Buffer, e.BytesToRead);
            e.BytesRead = e.BytesToRead;
        };
        cache.OnWriteData += (s, e) =>
        {
            var bytes = new byte[e.BytesToWrite];
            Marshal.Copy(e.Buffer, bytes, 0, bytes.Length);
            handedOn.Add((e.Position, bytes));
            e.BytesWritten = e.BytesToWrite;
        };
        cache.OpenCache("", false);
        cache.FileOpen("f1", 10, 0, IntPtr.Zero);
        var buffer = new byte[10];

        Assert.True(cache.Active);
        Assert.True(cache.FileWrite("f1", 0, new byte[] { 1, 2, 3, 4 }, 0, 4));
        Assert.True(cache.FileRead("f1", 0, buffer, 0, 4));
        Assert.Empty(fetches);
        Assert.True(cache.FileRead("f1", 0, buffer, 0, 10));
        Assert.Equal(("f1", 4L, 6), Assert.Single(fetches));
        Assert.Equal(new byte[] { 1, 2, 3, 4, 50, 60, 70, 80, 90, 100 }, buffer);
        Assert.True(cache.FileGetStatus("f1", Constants.FILE_STATUS_CHANGED));
        Assert.True(cache.FileGetStatus("f1", Constants.FILE_STATUS_OPEN));
        cache.RefreshStatistics();
        Assert.Equal((10L, 10L, 4L, 1L), (cache.Stats.CacheSize, cache.Stats.TotalData, cache.Stats.UnflushedData, cache.Stats.UnflushedFiles));
        Assert.Equal(Constants.FLUSH_RESULT_SUCCESS, cache.FileFlush("f1", Constants.FLUSH_MODE_SYNC, 0, IntPtr.Zero));
        Assert.True(cache.FileGetStatus("f1", Constants.FILE_STATUS_UNCHANGED));
        cache.RefreshStatistics();
        Assert.Equal((0L, 0L), (cache.Stats.UnflushedData, cache.Stats.UnflushedFiles));
        var (position, bytes) = Assert.Single(handedOn);
        Assert.Equal(0, position);
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, bytes);
        cache.FileTagSet("f1", 7, new byte[] { 9, 8 });
        Assert.Equal(new byte[] { 9, 8 }, cache.FileTagGet("f1", 7));
        long enumeration = cache.EnumerateCachedFiles(Constants.ENUM_MODE_ALL);
        Assert.Equal("f1", cache.GetNextEnumeratedFile(enumeration));
        Assert.Equal("", cache.GetNextEnumeratedFile(enumeration));
        cache.CloseCache(Constants.FLUSH_DELAYED, Constants.PURGE_DELAYED);
        Assert.False(cache.Active);
    }

    [Fact]
    public void FileCloseExWithPurgeImmediateDropsTheKeptBytesSoTheNextReadFetchesAgain()
    {
        using var cache = new CBCache();
        int fetches = 0;
        cache.OnReadData += (s, e) => { fetches++; e.BytesRead = e.BytesToRead; };
        cache.FileOpen("f1", 4, 0, IntPtr.Zero);
        cache.FileWrite("f1", 0, new byte[] { 1, 2, 3, 4 }, 0, 4);
        cache.FileCloseEx("f1", Constants.FLUSH_NONE, Constants.PURGE_DELAYED);
        cache.FileOpen("f1", 4, 0, IntPtr.Zero);
        Assert.True(cache.FileRead("f1", 0, new byte[4], 0, 4));
        Assert.Equal(0, fetches);

        cache.FileCloseEx("f1", Constants.FLUSH_NONE, Constants.PURGE_IMMEDIATE);
        cache.FileOpen("f1", 4, 0, IntPtr.Zero);
        Assert.True(cache.FileRead("f1", 0, new byte[4], 0, 4));
        Assert.Equal(1, fetches);
    }

    [Fact]
    public void AFileIdNotInTheCacheBecomesTheComponentException()
    {
        using var cache = new CBCache();
        cache.OpenCache("", false);

        Assert.False(cache.FileExists("f9"));
        Assert.NotEqual(0, Assert.Throws<TorbeLorException>(() => cache.FileGetSize("f9")).Code);
    }

    [Fact]
    public void ANativeErrorBecomesTheComponentException()
    {
        using var cache = new CBCache();
        Native.TorbeLor_FailNext(Native.Handle(cache), 1117, "cache storage is offline");

        var ex = Assert.Throws<TorbeLorException>(() => cache.FileRead("file-1", 0, new byte[4], 0, 4));
        Assert.Equal(1117, ex.Code);
        Assert.Equal("cache storage is offline", ex.Message);
    }

    [Fact]
    public void ConfigKeepsASettingAndAnswersIt()
    {
        using var cache = new CBCache();
        cache.Config("Foo=1");
        Assert.Equal("1", cache.Config("Foo"));
    }

    [Fact]
    public void ConfigNodeIdAnswersThisMachineId()
    {
        using var cache = new CBCache();
        string expected = File.Exists("/etc/machine-id") && File.ReadAllText("/etc/machine-id").Trim().Length > 0
            ? File.ReadAllText("/etc/machine-id").Trim().ToUpperInvariant()
            : Environment.MachineName.ToUpperInvariant();
        Assert.Equal(expected, cache.Config("NodeID"));
    }

    [Fact]
    public unsafe void AHandlerExceptionBecomesTheErrorOfTheCallThatRaisedTheEvent()
    {
        using var cache = new CBCache();
        string reported = null;
        cache.OnWriteData += (s, e) => throw new InvalidOperationException("disk full");
        cache.OnError += (s, e) => reported = e.Description;
        cache.FileOpen("f1", 0, 0, IntPtr.Zero);
        cache.FileWrite("f1", 0, new byte[] { 1 }, 0, 1);

        var ex = Assert.Throws<TorbeLorException>(() => cache.FileFlush("f1", Constants.FLUSH_MODE_SYNC, 0, IntPtr.Zero));
        Assert.Contains("disk full", ex.Message);
        Assert.Contains("disk full", reported);
        // A stream request for an id that no stream holds fails the event, not the process.
        int id = 99;
        IntPtr* p = stackalloc IntPtr[2];
        int* cb = stackalloc int[2];
        p[0] = (IntPtr)(&id);
        Assert.Equal(-1, Native.TorbeLor_FireEvent(Native.Handle(cache), 503, 2, p, cb));
    }

    [Fact]
    public void DisposeReleasesTheNativeObject()
    {
        var cache = new CBCache();
        cache.CacheDirectory = "/var/cache/files";
        cache.Dispose();
        Assert.Equal("", cache.CacheDirectory);
    }

    [Fact]
    public void CheckLicenseRefusesAndShowsTheLicenceMessage()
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
