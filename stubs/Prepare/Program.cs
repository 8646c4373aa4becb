// Stand-in for the prepare program that the launcher fetches and starts in its prepare step. It
// opens no window; it writes Prepared.txt beside itself and ends.
using System;
using System.IO;

internal static class Program
{
    private static int Main()
    {
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prepared.txt"), "prepared");
        return 0;
    }
}
