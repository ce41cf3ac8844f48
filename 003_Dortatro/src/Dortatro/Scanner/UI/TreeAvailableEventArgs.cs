/*
 * Carries a cached menu tree to subscribers, exposing it only as a plain TreeNode.
 */
using System;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    class TreeAvailableEventArgs : EventArgs
    {
        private TreeNode tree;

        public TreeNode Tree
        {
            get { return tree; }
        }

        internal TreeAvailableEventArgs(CachedMenuTreeNode tree)
        {
            this.tree = tree;
        }

    }

}
