using System.Runtime.InteropServices;
using callback.TorbeLor;
using Xunit;

namespace callback.Tests;

public unsafe class FUSETests
{
    [DllImport("libtorbelor.so.26.0")]
    private static extern int TorbeLor_FUSE_GetEventErrorCode(IntPtr obj);

    // Event ids (alphabetical): Open 15, ReadDir 17, GetAttr 11.
    private static int Fire(FUSE fuse, int eventId, IntPtr[] slots)
    {
        int* cb = stackalloc int[slots.Length];
        fixed (IntPtr* p = slots)
            return Native.TorbeLor_FireEvent(Native.Handle(fuse), eventId, slots.Length, p, cb);
    }

    private static IntPtr Long(long value)
    {
        IntPtr p = Marshal.AllocHGlobal(8);
        Marshal.WriteInt64(p, value);
        return p;
    }

    [Fact]
    public void ProcessRulesAddedAreReadBackAndRemoveTakesTheOneWithNameAndId()
    {
        using var fuse = new FUSE();
        fuse.AddDeniedProcess("/usr/bin/cat", 42, true, 7);
        fuse.AddDeniedProcess("/usr/bin/ls", 5, false, 1);
        fuse.AddGrantedProcess("/bin/sh", 99, false, 3);

        ProcessAccessRule denied = fuse.AccessDeniedProcesses[0];
        Assert.Equal((7, true, 42, "/usr/bin/cat"), (denied.DesiredAccess, denied.IncludeChildren, denied.ProcessId, denied.ProcessName));
        fuse.RemoveDeniedProcess("/usr/bin/cat", 42);
        Assert.Equal((5, "/usr/bin/ls"), (Assert.Single(fuse.AccessDeniedProcesses).ProcessId, fuse.AccessDeniedProcesses[0].ProcessName));
        fuse.RemoveGrantedProcess("/bin/sh", 1);
        Assert.Equal((99, 3), (Assert.Single(fuse.AccessGrantedProcesses).ProcessId, fuse.AccessGrantedProcesses[0].DesiredAccess));
    }

    [Fact]
    public void TimeConversionsAndConfigAnswerFromTheCore()
    {
        using var fuse = new FUSE();
        var time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
        Assert.Equal(time.AddTicks(5), fuse.UnixTimeToFileTime(1714979289, 500));
        Assert.Equal(1714979289, fuse.FileTimeToUnixTime(time));
        Assert.Equal(123456700, fuse.FileTimeToNanoseconds(time.AddTicks(1234567)));
        fuse.Config("Foo=1");
        Assert.Equal("1", fuse.Config("Foo"));
    }

    [Fact]
    public void OpenWritesTheHandlerAnswersBack()
    {
        using var fuse = new FUSE();
        string path = null;
        int flags = 0;
        fuse.OnOpen += (s, e) => { path = e.Path; flags = e.Flags; e.DirectIO = true; e.KeepCache = false; e.FileContext = 77; e.Result = -13; };
        // Path, Flags, DirectIO, KeepCache, NonSeekable, FileContext, Result.
        var slots = new IntPtr[] { Marshal.StringToHGlobalAnsi("/dir/f.txt"), 2, 0, 1, 0, 0, 0 };
        Assert.Equal(0, Fire(fuse, 15, slots));
        Assert.Equal(("/dir/f.txt", 2), (path, flags));
        Assert.Equal(new IntPtr[] { 1, 0, 0, 77, -13 }, slots[2..]);
    }

    [Fact]
    public void GetAttrWrites64BitAndFileTimeAnswersThroughTheirPointers()
    {
        using var fuse = new FUSE();
        var mtime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
        fuse.OnGetAttr += (s, e) => { e.Ino = 1L << 33; e.Mode = 0x81A4; e.Size = 5L << 32; e.MTime = mtime; };
        var slots = new IntPtr[] { Marshal.StringToHGlobalAnsi("/f"), 0, Long(0), 0, 0, 0, 0, Long(0), Long(-1), Long(0), Long(0), 0 };
        Assert.Equal(0, Fire(fuse, 11, slots));
        Assert.Equal(1L << 33, Marshal.ReadInt64(slots[2]));
        Assert.Equal(0x81A4, (int)slots[3]);
        Assert.Equal(5L << 32, Marshal.ReadInt64(slots[7]));
        Assert.Equal(mtime.ToFileTimeUtc(), Marshal.ReadInt64(slots[9]));
        // A negative native time is read as 1601-01-01 and goes back as 0.
        Assert.Equal(0L, Marshal.ReadInt64(slots[8]));
    }

    [Fact]
    public void ReadDirHandlerFillsTheDirectoryThroughFillDir()
    {
        using var fuse = new FUSE();
        var filled = new List<int>();
        fuse.OnReadDir += (s, e) =>
        {
            foreach (var name in new[] { ".", "..", "a.txt" })
                filled.Add(((FUSE)s).FillDir(e.FillerContext, 0, name, 1, 0x41ED, 0, 0, 1, 0, DateTime.UtcNow, DateTime.UtcNow, DateTime.UtcNow));
            e.EnumerationContext = 3;
        };
        var slots = new IntPtr[] { Marshal.StringToHGlobalAnsi("/dir"), Long(0x1234), Long(0), 0, 0 };
        Assert.Equal(0, Fire(fuse, 17, slots));
        Assert.Equal(3, filled.Count);
        Assert.Equal(3, (int)slots[3]);
    }

    [Fact]
    public void HandlerExceptionBecomesTheEventError()
    {
        using var fuse = new FUSE();
        string reported = null;
        fuse.OnError += (s, e) => reported = e.Description;
        fuse.OnOpen += (s, e) => throw new InvalidOperationException("no access");
        var slots = new IntPtr[] { Marshal.StringToHGlobalAnsi("/f"), 0, 0, 0, 0, 0, 0 };
        Assert.Equal(-1, Fire(fuse, 15, slots));
        Assert.Equal(-1, TorbeLor_FUSE_GetEventErrorCode(Native.Handle(fuse)));
        Assert.Contains("no access", reported);
        // A stream request for an id that no stream holds fails the event, not the process.
        int id = 99;
        Assert.Equal(-1, Fire(fuse, 503, new IntPtr[] { (IntPtr)(&id), 0 }));
    }
}
