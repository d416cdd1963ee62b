internal static class NFSExample
{
    public static void Run()
    {
    }
}
