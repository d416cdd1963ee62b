using System.Runtime.InteropServices;
using callback.CydaVik;

internal static unsafe class CbmonitorExample
{
    public static void Run()
    {
        using var monitor = new Cbmonitor();
        monitor.Tag = 42;
        Console.WriteLine($"Cbmonitor: Tag = {monitor.Tag}, AddFilterRule -> {monitor.AddFilterRule("*.txt", 1)}");
        FileFilterRule rule = monitor.FilterRules[0];
        Console.WriteLine($"Cbmonitor: FilterRules holds {monitor.FilterRules.Count}: mask {rule.GetPath()}, notify flags {rule.GetStamp()}");
        monitor.OnNotifyDeleteFile += (s, e) => { Console.WriteLine($"Cbmonitor: NotifyDeleteFile {e.FileName}"); e.ResultCode = 7; };

        // The host's part: the stand-in raises NotifyDeleteFile (id 12) as the driver would.
        IntPtr handle = Host.Handle(monitor);
        IntPtr* param = stackalloc IntPtr[3];
        int* cbparam = stackalloc int[3];
        param[0] = Marshal.StringToHGlobalAnsi("/tmp/old.txt");
        param[1] = 0;
        param[2] = 0;
        Host.CydaVik_FireEvent(handle, 12, 3, param, cbparam);
        Marshal.FreeHGlobal(param[0]);
        Console.WriteLine($"Cbmonitor: the handler answered ResultCode = {param[2]}");
    }
}
