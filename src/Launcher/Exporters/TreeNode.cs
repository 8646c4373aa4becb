/*
 * Binary tree node with a leaf flag, a ushort value and two child links, starting as an empty
 * non-leaf.
 */
namespace Launcher.Exporters
{
    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;

        public TreeNode()
        {
            IsLeaf = false;
            Value = 0;
            Left = null;
            Right = null;
        }
    }
}
