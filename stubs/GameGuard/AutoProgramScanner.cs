// Stand-in for the anti-cheat scanner: the launcher loads this DLL and calls StartScanning. It
// scans nothing; it only says that it was started.
public static class AutoProgramScanner
{
    public static void StartScanning()
    {
        System.Console.WriteLine("AutoProgramScanner.StartScanning");
    }
}
