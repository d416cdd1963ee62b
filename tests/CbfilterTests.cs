using System.Runtime.InteropServices;
using System.Text;
using callback.CydaVik;
using Xunit;

namespace callback.Tests;

public unsafe class CbfilterTests
{
    [DllImport("libcydavik.so.22.0")]
    private static extern int CydaVik_CBFilter_Set(IntPtr obj, int id, int idx, IntPtr val, int cbVal);

    [DllImport("libcydavik.so.22.0")]
    private static extern IntPtr CydaVik_CBFilter_Get(IntPtr obj, int id, int idx, IntPtr cb, long* pll);

    private static void SetInt(Cbfilter f, int id, int idx, int value) => CydaVik_CBFilter_Set(Native.Handle(f), id, idx, value, 0);

    private static void SetLong(Cbfilter f, int id, int idx, long value) => CydaVik_CBFilter_Set(Native.Handle(f), id, idx, (IntPtr)(&value), 0);

    private static void SetStr(Cbfilter f, int id, int idx, string value)
    {
        IntPtr s = Marshal.StringToHGlobalAnsi(value);
        CydaVik_CBFilter_Set(Native.Handle(f), id, idx, s, 0);
        Marshal.FreeHGlobal(s);
    }

    private static int Fire(Cbfilter f, int eventId, IntPtr[] param, int[] cb)
    {
        fixed (IntPtr* p = param)
        fixed (int* c = cb)
            return Native.CydaVik_FireEvent(Native.Handle(f), eventId, param.Length, p, c);
    }

    [Fact]
    public void Properties_are_read_and_written_under_the_core_ids()
    {
        using var f = new Cbfilter();
        SetInt(f, 1, 0, 1);
        SetInt(f, 17, 0, 3);
        SetInt(f, 30, 0, 1);
        SetInt(f, 34, 0, 1);
        SetLong(f, 35, 0, 0x1234567890L);
        SetStr(f, 8001, 0, "native-licence");

        f.Altitude = "360000";
        f.FileFlushingBehavior = 2;
        Assert.Equal("native-licence", f.RuntimeLicense);
        f.RuntimeLicense = "runtime-licence";

        Assert.True(f.Active);
        Assert.Equal(3, f.FireVolumeEvents);
        Assert.True(f.ProcessFailedRequests);
        Assert.Equal(CbfilterSerializeEvents.seOnOneWorkerThread, f.SerializeEvents);
        Assert.Equal(0x1234567890L, f.Tag);
        Assert.Equal("360000", Marshal.PtrToStringAnsi(CydaVik_CBFilter_Get(Native.Handle(f), 2, 0, IntPtr.Zero, null)));
        Assert.Equal(2, (int)CydaVik_CBFilter_Get(Native.Handle(f), 6, 0, IntPtr.Zero, null));
        Assert.Equal("runtime-licence", Marshal.PtrToStringAnsi(CydaVik_CBFilter_Get(Native.Handle(f), 8001, 0, IntPtr.Zero, null)));
    }

    [Fact]
    public void Rules_added_through_the_methods_are_read_back_from_the_rule_lists()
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
    }

    [Fact]
    public void Delete_removes_the_rule_matching_mask_and_flags_and_moves_the_later_ones_down()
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
    public void Config_FileMatchesMask_and_StartFilter_answer_from_the_core()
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
    public void Methods_reach_the_native_side_under_the_core_ids_and_counts()
    {
        using var f = new Cbfilter();
        f.AddBytesToWriteBuffer(512);
        f.CreateFileDirect("/tmp/x", false, 1, 1, 3, 0, true);
        f.CreateVirtualFile("/tmp/v", 1, 1, 3, 0);
        f.Install("cab", "{guid}", "/opt", "360000", 0);
        f.StopFilter(false);
        f.StartFilter(1000);
        f.SetFileInformationDirect(1L, 4, new byte[8]);
    }

    [Fact]
    public void A_native_error_becomes_a_Cbfilter_exception_with_its_code_and_text()
    {
        using var f = new Cbfilter();
        long handle = 0;
        var ex = Assert.Throws<CydaVikCbfilterException>(() =>
            f.CreateFileDirectAsStream("/nonexistent/dir/file", false, 0, 0, 3, 0, ref handle));
        Assert.Equal(2, ex.Code);
        Assert.Contains("method id 14", ex.Message);
    }

    [Fact]
    public void CreateFileDirectAsStream_reads_a_file_of_this_machine()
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
    public void Before_event_writes_the_handlers_string_back_into_the_native_buffer()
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
    public void Before_event_writes_a_FILETIME_back_through_its_pointer()
    {
        using var f = new Cbfilter();
        var set = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        DateTime seen = default;
        f.OnBeforeSetFileAttributes += (s, e) => { seen = e.CreationTime; e.CreationTime = set; };
        long* times = stackalloc long[4];
        times[0] = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToFileTimeUtc();
        var param = new IntPtr[10];
        for (int i = 0; i < 4; i++) param[1 + i] = (IntPtr)(times + i);

        Fire(f, 55, param, new int[10]);

        Assert.Equal(new DateTime(2001, 1, 1), seen);
        Assert.Equal(set.ToFileTimeUtc(), times[0]);
    }

    [Fact]
    public void Notify_event_above_the_undispatched_id_64_reaches_its_handler()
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
    public void After_event_writes_back_its_string_FILETIME_and_64_bit_answers()
    {
        using var f = new Cbfilter();
        string dir = null;
        var time = new DateTime(2022, 6, 1, 0, 0, 0, DateTimeKind.Utc);
        f.OnAfterEnumerateDirectory += (s, e) =>
        {
            dir = e.DirectoryName;
            e.FileName = "entry.txt";
            e.LastWriteTime = time;
            e.Size = 1L << 35;
            e.ResultCode = 7;
        };
        IntPtr name = Marshal.StringToHGlobalAnsi("/dir");
        IntPtr buffer = Marshal.AllocHGlobal(64);
        new Span<byte>((void*)buffer, 64).Clear();
        long* slots = stackalloc long[7];
        var param = new IntPtr[18];
        var cb = new int[18];
        param[0] = name;
        param[3] = buffer;
        cb[3] = 64;
        for (int i = 0; i < 7; i++) param[4 + i] = (IntPtr)(slots + i);

        Fire(f, 9, param, cb);

        Assert.Equal("/dir", dir);
        Assert.Equal("entry.txt", Marshal.PtrToStringAnsi(buffer, cb[3]));
        Assert.Equal(time.ToFileTimeUtc(), slots[2]);
        Assert.Equal(1L << 35, slots[4]);
        Assert.Equal(7, (int)param[17]);
        Marshal.FreeHGlobal(name);
        Marshal.FreeHGlobal(buffer);
    }

    [Fact]
    public void A_handler_exception_becomes_the_event_error()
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
    }
}
