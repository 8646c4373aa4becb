namespace Launcher.Structs
{
    /// <summary>
    /// An entry of the launch data that the launcher carries but does not read.
    /// </summary>
    internal class CodeCandidateMock
    {
    }
}
