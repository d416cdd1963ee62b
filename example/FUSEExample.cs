internal static class FUSEExample
{
    public static void Run()
    {
    }
}
