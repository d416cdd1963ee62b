using System.Runtime.InteropServices;
using callback.CydaVik;
using Xunit;

namespace callback.Tests;

public unsafe class CbmonitorTests
{
    [Fact]
    public void RulesAddedThroughTheMethodsAreReadBackFromTheRuleLists()
    {
        using var m = new Cbmonitor();
        Assert.True(m.AddFilterRuleEx("*.log", "ea", 1, 10, 100, 0x20, 0x4));
        Assert.True(m.AddPassthroughRule("/skip/*", 2));

        FileFilterRule rule = Assert.Single(m.FilterRules);
        // Fields in the core's order: EA name, excluded and included attributes, mask, max and min size, notify flags.
        Assert.Equal(("ea", 0x4L, 0x20L, "*.log", 100L, 10L, 1L),
            (rule.GetTitle(), rule.GetLength(), rule.GetCapacity(), rule.GetPath(), rule.GetPosition(), rule.GetSize(), rule.GetStamp()));
        Assert.Equal((0, 0L), (rule.GetKind(), rule.GetOffset()));
        FilePassthroughRule pass = Assert.Single(m.PassthroughRules);
        Assert.Equal(("/skip/*", 2L, ""), (pass.GetTag(), pass.GetMark(), pass.GetName()));
    }

    [Fact]
    public void DeleteFilterRuleRemovesOnlyTheRuleWithBothMaskAndFlags()
    {
        using var m = new Cbmonitor();
        m.AddFilterRule("a", 1);
        m.AddFilterRule("b", 2);
        m.AddFilterRule("c", 3);

        Assert.False(m.DeleteFilterRule("b", 1));
        Assert.True(m.DeleteFilterRule("a", 1));
        Assert.Equal(new[] { ("b", 2L), ("c", 3L) }, m.FilterRules.Select(r => (r.GetPath(), r.GetStamp())));
        Assert.True(m.DeleteAllFilterRules());
        Assert.Equal(0, m.FilterRules.Count);
        Assert.False(m.DeleteFilterRule("b", 2));
    }

    [Fact]
    public void ConfigFileMatchesMaskAndStartStopAnswerFromTheCore()
    {
        using var m = new Cbmonitor();
        m.Config("Foo=1");
        Assert.Equal("1", m.Config("Foo"));
        Assert.True(m.FileMatchesMask("*.TXT", "notes.txt", false));
        Assert.False(m.FileMatchesMask("*.TXT", "notes.txt", true));
        m.StartFilter();
        Assert.True(m.Active);
        m.StopFilter(false);
        Assert.False(m.Active);
    }

    [Fact]
    public void EventReachesTheHandlerAndItsAnswerIsWrittenBack()
    {
        using var m = new Cbmonitor();
        CbmonitorNotifyEnumerateDirectoryEventArgs seen = null;
        m.OnNotifyEnumerateDirectory += (s, e) => { seen = e; e.ResultCode = 5; };
        long created = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc).ToFileTimeUtc();
        long size = 5L << 33, fileId = -2;
        IntPtr* p = stackalloc IntPtr[14];
        int* cb = stackalloc int[14];
        p[0] = Marshal.StringToHGlobalAnsi("/data");
        p[1] = 1; p[2] = 4;
        p[3] = Marshal.StringToHGlobalAnsi("notes.txt");
        p[4] = p[5] = p[6] = p[7] = (IntPtr)(&created);
        p[8] = p[9] = (IntPtr)(&size);
        p[10] = (IntPtr)(&fileId);
        p[11] = 0x20; p[12] = 0; p[13] = 0;

        int rc = Native.CydaVik_FireEvent(Native.Handle(m), 14, 14, p, cb);
        Marshal.FreeHGlobal(p[0]);
        Marshal.FreeHGlobal(p[3]);

        Assert.Equal(0, rc);
        Assert.NotNull(seen);
        Assert.Equal("/data", seen.DirectoryName);
        Assert.Equal("notes.txt", seen.FileName);
        Assert.Equal(4, seen.Index);
        Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc), seen.CreationTime);
        Assert.Equal(5L << 33, seen.Size);
        Assert.Equal(-2, seen.FileId);
        Assert.Equal((IntPtr)5, p[13]);
    }

    [Fact]
    public void HandlerExceptionBecomesTheEventErrorCode()
    {
        using var m = new Cbmonitor();
        m.OnFilterStart += (s, e) => throw new InvalidOperationException("boom");
        IntPtr* p = stackalloc IntPtr[1];
        int* cb = stackalloc int[1];
        p[0] = 0;

        Assert.Equal(-1, Native.CydaVik_FireEvent(Native.Handle(m), 5, 1, p, cb));
        // A stream request for an id that no stream holds fails the event, not the process.
        int id = 99;
        p[0] = (IntPtr)(&id);
        Assert.Equal(-1, Native.CydaVik_FireEvent(Native.Handle(m), 503, 1, p, cb));
    }

    [Fact]
    public void NativeErrorBecomesCbmonitorExceptionWithCodeAndText()
    {
        using var m = new Cbmonitor();
        Native.CydaVik_FailNext(Native.Handle(m), 1077, "driver not installed");

        var ex = Assert.Throws<CydaVikCbmonitorException>(() => m.StartFilter());
        Assert.Equal(1077, ex.Code);
        Assert.Equal("driver not installed", ex.Message);
    }
}
