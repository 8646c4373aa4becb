namespace Launcher.Templates
{
    /// <summary>
    /// What a work run by Mapper.RunInBackground is handed: the arguments given with it.
    /// </summary>
    internal class CollectionInstanceTemplate
    {
        private readonly object[] args;

        internal CollectionInstanceTemplate(object[] args)
        {
            this.args = args;
        }
    }
}
