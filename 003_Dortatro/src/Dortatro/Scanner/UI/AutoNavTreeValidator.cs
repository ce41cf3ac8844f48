/*
 * Checks that an auto-navigation tree has at most one data file on any path from the root, walking
 * depth-first and carrying down whether an ancestor already had one.
 */
using DortaTro.Scanner.UI.Navigation;

namespace DortaTro.Scanner.UI
{
    class AutoNavTreeValidator
    {
        public bool Validate(AutoNavigationTree tree)
        {
            return OnlyOneDataFilePerPath(tree.RootSelectionNode, false);
        }

        private bool OnlyOneDataFilePerPath(SelectionNode currentNode, bool dataFileInPreviousPath)
        {
            bool thisNodeContainsDataFile = currentNode.DataFile != null;
            if (thisNodeContainsDataFile)
            {
                if (dataFileInPreviousPath)
                {
                    return false;
                }
            }

            if (currentNode.SelectionList == null)
            {
                // A leaf passes only if its path holds a data file; a node whose child list is
                // present but empty passes without that check.
                return thisNodeContainsDataFile || dataFileInPreviousPath;
            }

            foreach (SelectionNode childNode in currentNode.SelectionList.ChildNodes)
            {
                if (!OnlyOneDataFilePerPath(childNode, thisNodeContainsDataFile || dataFileInPreviousPath))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
