/*
 * Holds two tree node references side by side, both null until a caller assigns them.
 */
using Launcher.Exporters;

namespace Launcher.Annotations
{
    internal sealed class TreeNodePair
    {
        internal Launcher.Exporters.TreeNode First;
        internal Launcher.Exporters.TreeNode Second;

        public TreeNodePair()
        {
            First = null;
            Second = null;
        }
    }
}
