using System.Runtime.InteropServices;
using System.Text;
using callback.TorbeLor;
using Xunit;

namespace callback.Tests;

public unsafe class NFSTests
{
    private const int GetAttr = 11, Lookup = 14, Read = 17, ReadDir = 18, Write = 26;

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
    public void StartAndStopListeningSetListening()
    {
        using var nfs = new NFS();
        nfs.StartListening();
        Assert.True(nfs.Listening);
        nfs.StopListening();
        Assert.False(nfs.Listening);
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
    public void ReadDirHandlerReturnsEntriesThroughFillDir()
    {
        using var nfs = new NFS();
        (string, string, int) seen = default;
        nfs.OnReadDir += (s, e) =>
        {
            seen = (e.ConnectionId, e.Path, e.FillKey);
            foreach (var name in new[] { "a.txt", "sub" })
                nfs.FillDir(e.ConnectionId, name, 1, 2, 0x1A4, "u", "g", 1, 10, DateTime.UtcNow, DateTime.UtcNow, DateTime.UtcNow, e.FillKey);
            e.CookieVerf = 99;
        };
        IntPtr* p = stackalloc IntPtr[7];
        int* cb = stackalloc int[7];
        p[0] = 4; p[2] = Str("/dir"); p[3] = Long(0); p[4] = Long(0); p[5] = 12;

        Assert.Equal(0, Native.TorbeLor_FireEvent(Native.Handle(nfs), ReadDir, 7, p, cb));
        // A FillDir that failed in the handler would turn into the event error (-1) above.
        Assert.Equal(("4", "/dir", 12), seen);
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
        // A stream request for an id that no stream holds fails the event, not the process.
        int id = 99;
        p[0] = (IntPtr)(&id);
        Assert.Equal(-1, Native.TorbeLor_FireEvent(Native.Handle(nfs), 503, 4, p, cb));
    }
}
