internal static class CBFSExample
{
    public static void Run()
    {
    }
}
