using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge.Menus;
using Menu = DortaTro.Scanner.Bridge.Menus.Menu;
using MenuItem = DortaTro.Scanner.Bridge.Menus.MenuItem;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Builds the menu tree shown once the vehicle is selected. Each menu the engine shows becomes
    /// the children of the option chosen before it. Selecting a node walks the engine there: back
    /// (GoBack) to the deepest menu the node shares with the current one, then down by selecting
    /// each option on the node's path.
    /// </summary>
    internal class TreeViewController
    {
        public event EventHandler<TreeAvailableEventArgs> TreeAvailable;
        public event EventHandler LoadingNode;
        public event EventHandler LoadedNode;

        private MenuAdaptor menuAdaptor;
        private CachedMenuTreeNode rootNode;
        private CachedMenuTreeNode currentNode;
        private CachedMenuTreeNode pendingNode;
        private readonly List<CachedMenuTreeNode> pathToSelect = new List<CachedMenuTreeNode>();
        private int goBackCount;
        private bool waitingForMenu;

        public void Initialise(MenuAdaptor menuAdaptor)
        {
            this.menuAdaptor = menuAdaptor;
            menuAdaptor.MenuAvailable += OnMenuAvailable;
        }

        public void Stop()
        {
            if (menuAdaptor != null)
            {
                menuAdaptor.MenuAvailable -= OnMenuAvailable;
            }
            pathToSelect.Clear();
            goBackCount = 0;
            waitingForMenu = false;
        }

        /// <summary>
        /// Walks the engine to the given node's menu option.
        /// </summary>
        public void Select(TreeNode node)
        {
            CachedMenuTreeNode target = node as CachedMenuTreeNode;
            if (target == null || target == rootNode || target.MenuItem.Id < 0 || waitingForMenu || currentNode == null)
            {
                return;
            }

            List<CachedMenuTreeNode> targetPath = PathTo(target);
            List<CachedMenuTreeNode> currentPath = PathTo(currentNode);
            int common = 0;
            while (common < targetPath.Count && common < currentPath.Count && targetPath[common] == currentPath[common])
            {
                common++;
            }
            if (common == 0)
            {
                return;
            }

            goBackCount = currentPath.Count - common;
            pathToSelect.Clear();
            pathToSelect.AddRange(targetPath.GetRange(common, targetPath.Count - common));
            if (goBackCount == 0 && pathToSelect.Count == 0)
            {
                return;
            }
            if (LoadingNode != null)
            {
                LoadingNode(this, EventArgs.Empty);
            }
            Continue();
        }

        private void Continue()
        {
            waitingForMenu = true;
            if (goBackCount > 0)
            {
                goBackCount--;
                pendingNode = currentNode.CachedParent;
                menuAdaptor.GoBack();
            }
            else if (pathToSelect.Count > 0)
            {
                CachedMenuTreeNode node = pathToSelect[0];
                pathToSelect.RemoveAt(0);
                // An option without a menu of its own runs something, after which the engine shows
                // the same menu again.
                pendingNode = node.MenuItem.HasChildren ? node : currentNode;
                menuAdaptor.Select(node.MenuItem);
            }
            else
            {
                waitingForMenu = false;
            }
        }

        private void OnMenuAvailable(object sender, MenuAvailableEventArgs e)
        {
            if (rootNode == null)
            {
                rootNode = new CachedMenuTreeNode(new MenuItem(e.Menu.Title, -1, null, false));
                rootNode.CachedLevel = 0;
                currentNode = rootNode;
            }
            else if (pendingNode != null)
            {
                currentNode = pendingNode;
            }
            pendingNode = null;
            waitingForMenu = false;

            if (currentNode == rootNode && rootNode.Nodes.Count > 0 && !HasSameOptions(rootNode, e.Menu))
            {
                // Another top menu: a new tree, as the nodes shown belong to the old one.
                rootNode = new CachedMenuTreeNode(new MenuItem(e.Menu.Title, -1, null, false));
                currentNode = rootNode;
            }
            FillNode(currentNode, e.Menu);

            if (e.SelectedItem != null && e.SelectedItem.Count == 1)
            {
                // Chosen already (automatic navigation); the adaptor selects it and the next menu
                // belongs under it.
                pendingNode = FindChild(currentNode, e.SelectedItem[0]);
            }

            if (TreeAvailable != null)
            {
                TreeAvailable(this, new TreeAvailableEventArgs(rootNode));
            }
            if (currentNode != rootNode && currentNode.TreeView != null)
            {
                currentNode.Expand();
                currentNode.TreeView.SelectedNode = currentNode;
            }

            if (goBackCount > 0 || pathToSelect.Count > 0)
            {
                Continue();
            }
            else if (LoadedNode != null)
            {
                LoadedNode(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Makes the node's children the menu's options. Options the node already shows keep their
        /// nodes (and the subtrees under them); a menu with other options replaces the children.
        /// </summary>
        private static void FillNode(CachedMenuTreeNode node, Menu menu)
        {
            node.Menu = menu;
            node.RemoveDummyChild();
            if (HasSameOptions(node, menu))
            {
                for (int i = 0; i < menu.MenuItems.Count; i++)
                {
                    ((CachedMenuTreeNode)node.Nodes[i]).MenuItem = menu.MenuItems[i];
                }
                return;
            }
            node.Nodes.Clear();
            foreach (MenuItem item in menu.MenuItems)
            {
                CachedMenuTreeNode childNode = new CachedMenuTreeNode(item);
                childNode.CachedParent = node;
                childNode.CachedLevel = node.CachedLevel + 1;
                node.Nodes.Add(childNode);
            }
        }

        private static bool HasSameOptions(CachedMenuTreeNode node, Menu menu)
        {
            if (node.Nodes.Count != menu.MenuItems.Count)
            {
                return false;
            }
            for (int i = 0; i < menu.MenuItems.Count; i++)
            {
                if (((CachedMenuTreeNode)node.Nodes[i]).MenuItem.OptionDescription != menu.MenuItems[i].OptionDescription)
                {
                    return false;
                }
            }
            return true;
        }

        private static CachedMenuTreeNode FindChild(CachedMenuTreeNode node, MenuItem item)
        {
            foreach (TreeNode child in node.Nodes)
            {
                CachedMenuTreeNode cachedChild = (CachedMenuTreeNode)child;
                if (cachedChild.MenuItem == item)
                {
                    return cachedChild;
                }
            }
            return null;
        }

        private static List<CachedMenuTreeNode> PathTo(CachedMenuTreeNode node)
        {
            List<CachedMenuTreeNode> path = new List<CachedMenuTreeNode>();
            for (CachedMenuTreeNode step = node; step != null; step = step.CachedParent)
            {
                path.Insert(0, step);
            }
            return path;
        }
    }
}
