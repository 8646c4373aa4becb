using SoldeRo.Common;

namespace SoldeRo.Resolver
{
    /// <summary>
    /// A form that a launch reports to: its status text, its progress, and the start and the end
    /// of the launch.
    /// </summary>
    internal abstract class Reponse : Mapper
    {
        internal abstract void SetStatus(string text);

        /// <summary>
        /// A maximum of 0 shows progress without a known end.
        /// </summary>
        internal abstract void SetProgress(int value, int maximum);

        /// <summary>
        /// Called once the launch has started.
        /// </summary>
        internal abstract void OnLaunchStarted();

        /// <summary>
        /// Called when the launch has ended, before the form closes.
        /// </summary>
        internal abstract void OnLaunchEnded();
    }
}
