using System.Runtime.InteropServices;
using callback.CydaVik;
using Xunit;

namespace callback.Tests;

public unsafe class CbfilterTests
{
    private static int Fire(Cbfilter f, int eventId, IntPtr[] param, int[] cb)
    {
        fixed (IntPtr* p = param)
        fixed (int* c = cb)
            return Native.CydaVik_FireEvent(Native.Handle(f), eventId, param.Length, p, c);
    }

    [Fact]
    public void RulesAddedThroughTheMethodsAreReadBackFromTheRuleLists()
    {
        using var f = new Cbfilter();
        Assert.True(f.AddDefaultRule("C:\\dflt\\*", 7, "{guid}"));
        Assert.True(f.AddFilterRuleEx("*.doc", "ea", 9, 1L << 40, 3, 10, 100, 0x20, 0x4));
        Assert.True(f.AddPassthroughRule("/pass/*", 2, 5L << 33, 8));
        Assert.True(f.AddReparseRule("C:\\from\\*", "D:\\to\\*", "{guid}", 0));

        var dflt = Assert.Single(f.DefaultRules);
        Assert.Equal((7, "C:\\dflt\\*"), (dflt.GetValue(), dflt.GetText()));
        var rule = Assert.Single(f.FilterRules);
        // Fields in the core's order: access and control flags, EA name, excluded and included attributes, mask,
        // max and min size, notify flags.
        Assert.Equal((9, 1L << 40, "ea", 0x4L, 0x20L, "*.doc", 100L, 10L, 3L),
            (rule.GetKind(), rule.GetOffset(), rule.GetTitle(), rule.GetLength(), rule.GetCapacity(), rule.GetPath(), rule.GetPosition(), rule.GetSize(), rule.GetStamp()));
        var pass = Assert.Single(f.PassthroughRules);
        Assert.Equal((2, 5L << 33, "/pass/*", 8L, ""), (pass.GetPriority(), pass.GetStart(), pass.GetTag(), pass.GetMark(), pass.GetName()));
        var reparse = Assert.Single(f.ReparseRules);
        Assert.Equal(("C:\\from\\*", "D:\\to\\*"), (reparse.GetPrimary(), reparse.GetSecondary()));
        Assert.Equal("D:\\to\\*", f.GetReparseRuleByMask("C:\\from\\*", "{guid}"));
        Assert.True(f.IsFileFiltered("/data/A.DOC"));
        Assert.False(f.IsFileFiltered("/data/a.txt"));
        Assert.False(f.IsFileFiltered("/pass/a.doc"));
    }

    [Fact]
    public void DeleteRemovesTheRuleMatchingMaskAndFlagsAndMovesTheLaterOnesDown()
    {
        using var f = new Cbfilter();
        f.AddPassthroughRule("a", 1, 0, 0);
        f.AddPassthroughRule("b", 2, 0, 0);
        f.AddDefaultRule("d", 1, "{guid}");
        f.AddReparseRule("r", "s", "{guid}", 0);

        Assert.False(f.DeletePassthroughRule("a", 2, 0, 0));
        Assert.True(f.DeletePassthroughRule("a", 1, 0, 0));
        Assert.Equal((2, "b"), (Assert.Single(f.PassthroughRules).GetPriority(), f.PassthroughRules[0].GetTag()));
        Assert.True(f.DeleteDefaultRule("d", 1, "{guid}"));
        Assert.Empty(f.DefaultRules);
        Assert.True(f.DeleteAllReparseRules("{guid}"));
        Assert.Empty(f.ReparseRules);
        Assert.False(f.DeleteReparseRule("r", "{guid}"));
    }

    [Fact]
    public void ConfigFileMatchesMaskAndStartFilterAnswerFromTheCore()
    {
        using var f = new Cbfilter();
        f.Config("Foo=1");
        Assert.Equal("1", f.Config("Foo"));
        Assert.True(f.FileMatchesMask("/data/?.t*", "/DATA/a.txt", false));
        Assert.False(f.FileMatchesMask("/data/?.t*", "/data/ab.txt", false));
        f.StartFilter(1000);
        Assert.True(f.Active);
        f.StopFilter(false);
        Assert.False(f.Active);
    }

    [Fact]
    public void NativeErrorBecomesCbfilterExceptionWithCodeAndText()
    {
        using var f = new Cbfilter();
        Native.CydaVik_FailNext(Native.Handle(f), 1077, "driver not installed");
        long handle = 0;
        var ex = Assert.Throws<CydaVikCbfilterException>(() =>
            f.CreateFileDirectAsStream("/tmp/x", false, 0, 0, 3, 0, ref handle));
        Assert.Equal(1077, ex.Code);
        Assert.Equal("driver not installed", ex.Message);
    }

    [Fact]
    public void CreateFileDirectAsStreamReadsAFileOfThisMachine()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "hello from the stream");
        try
        {
            using var f = new Cbfilter();
            long handle = 0;
            using var stream = f.CreateFileDirectAsStream(path, false, 0, 0, 3, 0, ref handle);
            Assert.Equal(21, stream.Length);
            stream.Seek(6, SeekOrigin.Begin);
            Assert.Equal("from the stream", new StreamReader(stream).ReadToEnd());
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void BeforeEventWritesTheHandlersStringBackIntoTheNativeBuffer()
    {
        using var f = new Cbfilter();
        string seen = null;
        f.OnBeforeCreateFile += (s, e) => { seen = e.FileName; e.BackendFileName = "/backend/file"; e.ResultCode = 5; };
        IntPtr name = Marshal.StringToHGlobalAnsi("/front/file");
        IntPtr buffer = Marshal.AllocHGlobal(64);
        new Span<byte>((void*)buffer, 64).Clear();
        var param = new IntPtr[15];
        var cb = new int[15];
        param[0] = name;
        param[3] = buffer;
        cb[3] = 64;

        Fire(f, 37, param, cb);

        Assert.Equal("/front/file", seen);
        Assert.Equal("/backend/file", Marshal.PtrToStringAnsi(buffer, cb[3]));
        Assert.Equal(5, (int)param[14]);
        Marshal.FreeHGlobal(name);
        Marshal.FreeHGlobal(buffer);
    }

    [Fact]
    public void NotifyEventAboveTheUndispatchedId64ReachesItsHandler()
    {
        using var f = new Cbfilter();
        string seen = null;
        f.OnNotifyDeleteFile += (s, e) => { seen = e.FileName + ":" + e.RequestType; e.ResultCode = 32; };
        IntPtr name = Marshal.StringToHGlobalAnsi("/gone");
        var param = new IntPtr[] { name, 1, 0 };

        Fire(f, 74, param, new int[3]);

        Assert.Equal("/gone:1", seen);
        Assert.Equal(32, (int)param[2]);
        Marshal.FreeHGlobal(name);
    }

    [Fact]
    public void AfterEventReadsAndWritesBackItsFileTimeAnd64BitSlots()
    {
        using var f = new Cbfilter();
        DateTime seen = default;
        var time = new DateTime(2022, 6, 1, 0, 0, 0, DateTimeKind.Utc);
        f.OnAfterEnumerateDirectory += (s, e) =>
        {
            seen = e.CreationTime;
            e.LastWriteTime = time;
            e.Size = 1L << 35;
        };
        IntPtr name = Marshal.StringToHGlobalAnsi("/dir");
        long* slots = stackalloc long[7];
        slots[0] = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToFileTimeUtc();
        var param = new IntPtr[18];
        param[0] = name;
        for (int i = 0; i < 7; i++) param[4 + i] = (IntPtr)(slots + i);

        Fire(f, 9, param, new int[18]);

        Assert.Equal(new DateTime(2001, 1, 1), seen);
        Assert.Equal(time.ToFileTimeUtc(), slots[2]);
        Assert.Equal(1L << 35, slots[4]);
        Marshal.FreeHGlobal(name);
    }

    [Fact]
    public void HandlerExceptionBecomesTheEventError()
    {
        using var f = new Cbfilter();
        string reported = null;
        f.OnNotifyCloseFile += (s, e) => throw new InvalidOperationException("boom");
        f.OnError += (s, e) => reported = e.ErrorCode + " " + e.Description;
        IntPtr name = Marshal.StringToHGlobalAnsi("/closed");

        int code = Fire(f, 71, new IntPtr[] { name, 0 }, new int[2]);

        Assert.Equal(-1, code);
        Assert.StartsWith("-1 An unhandled error occurred in the NotifyCloseFile event handler: boom", reported);
        Marshal.FreeHGlobal(name);

        // A stream request for an id that no stream holds fails the event, not the process.
        IntPtr id = Marshal.AllocHGlobal(4);
        Marshal.WriteInt32(id, 99);
        Assert.Equal(-1, Fire(f, 503, new IntPtr[] { id, 0 }, new int[2]));
        Marshal.FreeHGlobal(id);
    }
}
