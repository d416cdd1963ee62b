internal static class CbfilterExample
{
    public static void Run()
    {
    }
}
