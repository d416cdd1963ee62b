using System.Reflection;
using System.Runtime.InteropServices;

namespace callback.Tests;

/// <summary>The host's part in the tests: reaches the native stand-in behind a component.</summary>
internal static unsafe class Native
{
    [DllImport("libcydavik.so.22.0")]
    public static extern int CydaVik_FireEvent(IntPtr obj, int eventId, int cparam, IntPtr* param, int* cbparam);

    [DllImport("libtorbelor.so.26.0")]
    public static extern int TorbeLor_FireEvent(IntPtr obj, int eventId, int cparam, IntPtr* param, int* cbparam);

    [DllImport("libcydavik.so.22.0")]
    public static extern void CydaVik_FailNext(IntPtr obj, int code, string text);

    [DllImport("libtorbelor.so.26.0")]
    public static extern void TorbeLor_FailNext(IntPtr obj, int code, string text);

    /// <summary>The native object handle held by the core of a public component.</summary>
    public static IntPtr Handle(object component)
    {
        object core = Field(component, f => f.Name == "obj");
        return (IntPtr)Field(core, f => f.FieldType == typeof(IntPtr) && f.Name.ToLowerInvariant().Contains("handle"));
    }

    private static object Field(object target, Func<FieldInfo, bool> match)
    {
        var field = target.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(match);
        return field.GetValue(target)!;
    }
}
