internal static class CbmonitorExample
{
    public static void Run()
    {
    }
}
