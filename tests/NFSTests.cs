using System.Runtime.InteropServices;
using System.Text;
using callback.TorbeLor;
using Xunit;

namespace callback.Tests;

public unsafe class NFSTests
{
    [DllImport("libtorbelor.so.26.0")]
    private static extern int TorbeLor_NFS_Set(IntPtr obj, int id, int idx, IntPtr val, int cbVal);

    [DllImport("libtorbelor.so.26.0")]
    private static extern IntPtr TorbeLor_NFS_Get(IntPtr obj, int id, int idx, IntPtr cb, long* pll);

    [DllImport("libtorbelor.so.26.0")]
    private static extern int TorbeLor_NFS_Do(IntPtr obj, int id, int cparam, IntPtr* param, int* cbparam, long* pll);

    private const int GetAttr = 11, Lookup = 14, Open = 16, Read = 17, ReadDir = 18, ReadLink = 19, Write = 26;

    private static IntPtr Str(string s) => Marshal.StringToHGlobalAnsi(s);

    /// <summary>A native string slot with room for an answer written back through EvtStr.</summary>
    private static IntPtr Slot(string s)
    {
        IntPtr p = Marshal.AllocHGlobal(256);
        byte[] b = Encoding.UTF8.GetBytes(s + "\0");
        Marshal.Copy(b, 0, p, b.Length);
        return p;
    }

    private static IntPtr Long(long v)
    {
        IntPtr p = Marshal.AllocHGlobal(8);
        Marshal.WriteInt64(p, v);
        return p;
    }

    [Fact]
    public void PropertiesAreReadAndWrittenUnderTheCoreIds()
    {
        using var nfs = new NFS();
        IntPtr h = Native.Handle(nfs);
        TorbeLor_NFS_Set(h, 12, 0, Str("10.1.2.3"), 0);
        TorbeLor_NFS_Set(h, 13, 0, 2049, 0);

        Assert.Equal("10.1.2.3", nfs.LocalHost);
        Assert.Equal(2049, nfs.LocalPort);

        nfs.LocalHost = "127.0.0.1";
        nfs.LocalPort = 3049;

        Assert.Equal("127.0.0.1", Marshal.PtrToStringAnsi(TorbeLor_NFS_Get(h, 12, 0, 0, null)));
        Assert.Equal(3049, (int)TorbeLor_NFS_Get(h, 13, 0, 0, null));
    }

    [Fact]
    public void ConnectionMapListsTheConnectionsTheServerHolds()
    {
        using var nfs = new NFS();
        IntPtr h = Native.Handle(nfs);
        TorbeLor_NFS_Set(h, 1, 0, 1, 0);
        TorbeLor_NFS_Set(h, 6, 7, Str("10.0.0.5"), 0);
        TorbeLor_NFS_Set(h, 7, 7, 1023, 0);
        IntPtr* p = stackalloc IntPtr[2];
        int* cb = stackalloc int[2];
        p[0] = Str("NFSConnectionList=7");
        Assert.Equal(0, TorbeLor_NFS_Do(h, 2, 1, p, cb, null));

        NFSConnectionMap map = nfs.Connections;
        Assert.Equal(1, map.Count);
        Assert.Equal(new[] { "7" }, map.Keys);
        Assert.Equal("10.0.0.5", map["7"].Address);
        Assert.Equal(1023, map["7"].Port);
    }

    [Fact]
    public void MethodsReachTheNativeSideUnderTheirIdsAndCounts()
    {
        using var nfs = new NFS();
        // The stand-in refuses an unknown id or a wrong parameter count, which surfaces as TorbeLorException.
        nfs.StartListening();
        Assert.True(nfs.Listening);
        nfs.DoEvents();
        nfs.Disconnect("7");
        nfs.StopListening();
        Assert.False(nfs.Listening);
        nfs.Shutdown();
    }

    [Fact]
    public void GetAttrHandlerAnswersAttributesAndStrings()
    {
        using var nfs = new NFS();
        nfs.OnGetAttr += (s, e) =>
        {
            Assert.Equal("/dir/f", e.Path);
            e.Mode = 0x1ED;
            e.Size = 5_000_000_000;
            e.User = "alice";
            e.NFSHandle = "h-42";
        };
        IntPtr* p = stackalloc IntPtr[14];
        int* cb = stackalloc int[14];
        p[0] = 3; p[1] = Str("/dir/f");
        p[3] = Long(0); p[5] = Slot("root"); p[6] = Slot("wheel"); p[8] = Long(0);
        p[9] = Long(0); p[10] = Long(0); p[11] = Long(0); p[12] = Slot("");

        Assert.Equal(0, Native.TorbeLor_FireEvent(Native.Handle(nfs), GetAttr, 14, p, cb));
        Assert.Equal(0x1ED, (int)p[4]);
        Assert.Equal(5_000_000_000, Marshal.ReadInt64(p[8]));
        Assert.Equal("alice", Marshal.PtrToStringAnsi(p[5]));
        Assert.Equal("wheel", Marshal.PtrToStringAnsi(p[6]));
        Assert.Equal("h-42", Marshal.PtrToStringAnsi(p[12]));
    }

    [Fact]
    public void OpenHandlerAnswersTheFileContext()
    {
        using var nfs = new NFS();
        nfs.OnOpen += (s, e) =>
        {
            Assert.True(e.Downgrade);
            e.FileContext = 77;
            e.Size = 1L << 33;
        };
        IntPtr* p = stackalloc IntPtr[16];
        int* cb = stackalloc int[16];
        p[0] = 1; p[1] = Str("/f"); p[6] = 1; p[8] = Long(0); p[9] = Long(0); p[10] = Long(0);
        p[11] = Slot(""); p[12] = Slot("");

        Assert.Equal(0, Native.TorbeLor_FireEvent(Native.Handle(nfs), Open, 16, p, cb));
        Assert.Equal(77, (long)p[14]);
        Assert.Equal(1L << 33, Marshal.ReadInt64(p[8]));
    }

    [Fact]
    public void ReadDirHandlerReturnsEntriesThroughFillDir()
    {
        using var nfs = new NFS();
        var sizes = new List<int>();
        nfs.OnReadDir += (s, e) =>
        {
            foreach (var name in new[] { "a.txt", "sub" })
                sizes.Add(nfs.FillDir(e.ConnectionId, name, 1, 2, 0x1A4, "u", "g", 1, 10, DateTime.UtcNow, DateTime.UtcNow, DateTime.UtcNow, e.FillKey));
            e.CookieVerf = 99;
        };
        IntPtr* p = stackalloc IntPtr[7];
        int* cb = stackalloc int[7];
        p[0] = 4; p[2] = Str("/dir"); p[3] = Long(0); p[4] = Long(0); p[5] = 12;

        Assert.Equal(0, Native.TorbeLor_FireEvent(Native.Handle(nfs), ReadDir, 7, p, cb));
        Assert.Equal(new[] { 6, 10 }, sizes);
        Assert.Equal(99, Marshal.ReadInt64(p[4]));
    }

    [Fact]
    public void ReadHandlerFillsTheNativeBuffer()
    {
        using var nfs = new NFS();
        nfs.OnRead += (s, e) =>
        {
            Assert.Equal(4096, e.Offset);
            Encoding.ASCII.GetBytes("hello").CopyTo(e.BufferB, 0);
            e.Count = 5;
            e.Eof = true;
        };
        IntPtr* p = stackalloc IntPtr[9];
        int* cb = stackalloc int[9];
        p[0] = 1; p[1] = Str("/f"); p[3] = Marshal.AllocHGlobal(16); cb[3] = 16; p[4] = 16; p[5] = Long(4096);

        Assert.Equal(0, Native.TorbeLor_FireEvent(Native.Handle(nfs), Read, 9, p, cb));
        Assert.Equal(5, (int)p[4]);
        Assert.Equal(1, (int)p[6]);
        Assert.Equal("hello", Marshal.PtrToStringAnsi(p[3], 5));
    }

    [Fact]
    public void WriteHandlerReceivesTheNativeBytes()
    {
        using var nfs = new NFS();
        string got = null;
        nfs.OnWrite += (s, e) =>
        {
            got = Encoding.ASCII.GetString(e.BufferB);
            e.Count = e.BufferB.Length;
        };
        IntPtr* p = stackalloc IntPtr[9];
        int* cb = stackalloc int[9];
        p[0] = 1; p[1] = Str("/f"); p[3] = Long(0); p[4] = Str("data!"); cb[4] = 5; p[5] = 5;

        Assert.Equal(0, Native.TorbeLor_FireEvent(Native.Handle(nfs), Write, 9, p, cb));
        Assert.Equal("data!", got);
        Assert.Equal(5, (int)p[5]);
    }

    [Fact]
    public void ReadLinkHandlerAnswersTheLinkPath()
    {
        using var nfs = new NFS();
        nfs.OnReadLink += (s, e) =>
        {
            byte[] target = Encoding.UTF8.GetBytes("../target");
            target.CopyTo(e.BufferB, 0);
            e.Count = target.Length;
        };
        IntPtr* p = stackalloc IntPtr[8];
        int* cb = stackalloc int[8];
        p[0] = 1; p[1] = Str("/link"); p[3] = Marshal.AllocHGlobal(64); cb[3] = 64; p[5] = Long(0);

        Assert.Equal(0, Native.TorbeLor_FireEvent(Native.Handle(nfs), ReadLink, 8, p, cb));
        Assert.Equal("../target", Marshal.PtrToStringAnsi(p[3], (int)p[4]));
    }

    [Fact]
    public void HandlerExceptionBecomesTheEventError()
    {
        using var nfs = new NFS();
        string reported = null;
        nfs.OnLookup += (s, e) => throw new InvalidOperationException("no such entry");
        nfs.OnError += (s, e) => reported = e.Description;
        IntPtr* p = stackalloc IntPtr[4];
        int* cb = stackalloc int[4];
        p[0] = 1; p[1] = Str("x"); p[2] = Str("/dir");

        Assert.Equal(-1, Native.TorbeLor_FireEvent(Native.Handle(nfs), Lookup, 4, p, cb));
        Assert.Contains("no such entry", reported);
    }
}
