internal static class CBCacheExample
{
    public static void Run()
    {
    }
}
