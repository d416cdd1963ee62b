using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>The host's part: raises events through the native stand-in on the object behind a component.</summary>
internal static unsafe class Host
{
    [DllImport("libcydavik.so.22.0")]
    public static extern int CydaVik_FireEvent(IntPtr obj, int eventId, int cparam, IntPtr* param, int* cbparam);

    [DllImport("libtorbelor.so.26.0")]
    public static extern int TorbeLor_FireEvent(IntPtr obj, int eventId, int cparam, IntPtr* param, int* cbparam);

    /// <summary>The native object handle held by the core of a public component.</summary>
    public static IntPtr Handle(object component)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
        object core = component.GetType().GetField("obj", all)!.GetValue(component)!;
        return (IntPtr)core.GetType().GetFields(all).First(f => f.FieldType == typeof(IntPtr) && f.Name.ToLowerInvariant().Contains("handle")).GetValue(core)!;
    }
}
