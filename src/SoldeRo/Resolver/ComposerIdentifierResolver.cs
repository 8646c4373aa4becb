namespace SoldeRo.Resolver
{
    /// <summary>
    /// A file of the game: the folder it belongs in and its full local path.
    /// </summary>
    internal abstract class ComposerIdentifierResolver
    {
        internal abstract string GetFolder();

        internal abstract string GetLocalPath();
    }
}
