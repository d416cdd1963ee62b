internal static class CBFSExample
{
    public static void Run()
    {
        // CBFS runs on Windows only; on this machine its core refuses to be created.
        try { new callback.TorbeLor.CBFS(); } catch (callback.TorbeLor.TorbeLorException ex) { Console.WriteLine("CBFS: " + ex.Message); }
    }
}
