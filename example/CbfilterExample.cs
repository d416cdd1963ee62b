using System.Runtime.InteropServices;
using callback.CydaVik;

internal static unsafe class CbfilterExample
{
    public static void Run()
    {
        using var filter = new Cbfilter();
        filter.Altitude = "360000";
        Console.WriteLine($"Cbfilter: Altitude = {filter.Altitude}, AddFilterRule -> {filter.AddFilterRule("/data/*", 1, 0, 0)}");
        FileFilterRule rule = filter.FilterRules[0];
        Console.WriteLine($"Cbfilter: FilterRules holds {filter.FilterRules.Count}: mask {rule.GetPath()}, access flags {rule.GetKind()}");

        filter.OnNotifyDeleteFile += (s, e) => { Console.WriteLine($"Cbfilter: NotifyDeleteFile {e.FileName}"); e.ResultCode = 32; };
        IntPtr name = Marshal.StringToHGlobalAnsi("/data/old.txt");
        IntPtr* param = stackalloc IntPtr[] { name, 0, 0 };
        int* cb = stackalloc int[3];
        // Event 74 is NotifyDeleteFile; the handler's ResultCode comes back in the last slot.
        Host.CydaVik_FireEvent(Host.Handle(filter), 74, 3, param, cb);
        Console.WriteLine($"Cbfilter: handler answered ResultCode = {(int)param[2]}");
        Marshal.FreeHGlobal(name);
    }
}
