/*
 * Shows a menu tree supplied by a TreeViewController and sends the user's picks back to it.
 * Initialise must run first. It wires the controller's TreeAvailable, LoadingNode and LoadedNode
 * events, so the control greys out while a node loads and swaps in a new root's children when a
 * tree arrives. Mouse clicks, the Return key and expansions the user starts all reach
 * treeViewController.Select. The isAutoExpandingTree flag marks clears, fills and expansions the
 * control makes itself, so they are not reported as selections. CachedMenuTreeNode carries a menu
 * item and, for items with children, a placeholder child so the node can be expanded before its
 * real children exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.UI.Navigation;
using Menu = DortaTro.Scanner.Bridge.Menus.Menu;
using MenuItem = DortaTro.Scanner.Bridge.Menus.MenuItem;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Tree view to hold a menu tree
    /// </summary>
    class MenuTreeView : TreeView
    {
        private TreeViewController treeViewController;
        private TreeNode currentTree;
        /// <summary>
        /// True while the control itself clears, fills or expands nodes; OnBeforeExpand reads it to
        /// skip calling Select for those expansions.
        /// </summary>
        private bool isAutoExpandingTree;
        private IContainer components;

        public void Initialise(TreeViewController treeViewController)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuTreeView));
            this.components = new System.ComponentModel.Container(); 
            this.treeViewController = treeViewController;

            // Disabling during a load also changes OnDrawNode's colours, since unselected nodes
            // are drawn with grey text while Enabled is false.
            this.treeViewController.TreeAvailable += new EventHandler<TreeAvailableEventArgs>(OnTreeAvailable);
            this.treeViewController.LoadingNode += new EventHandler(OnLoadingNode);
            this.treeViewController.LoadedNode += new EventHandler(OnLoadedNode);

            this.HideSelection = false;
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.DrawNode += new DrawTreeNodeEventHandler(OnDrawNode);
        }

        void OnLoadedNode(object sender, EventArgs e)
        {
            this.Enabled = true;
        }

        void OnLoadingNode(object sender, EventArgs e)
        {
            this.Enabled = false;
        }

        /// <summary>
        /// Owner drawing here only picks colours and then sets DrawDefault so the standard renderer
        /// draws the text: selected nodes get highlight colours, and other nodes get grey text when
        /// the control is disabled.
        /// </summary>
        private void OnDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Color backColor;
            Color foreColor;
            if (e.Node.IsSelected)
            {
                backColor = SystemColors.Highlight;
                foreColor = SystemColors.HighlightText;
            }
            else
            {
                if (this.Enabled)
                {
                    backColor = SystemColors.ControlLightLight;
                    foreColor = SystemColors.ControlText;
                }
                else
                {
                    backColor = SystemColors.ControlLightLight;
                    foreColor = SystemColors.GrayText;
                }
            }
            // Only a change is set: Mono redraws the node on every set, which would draw again.
            if (e.Node.BackColor != backColor)
            {
                e.Node.BackColor = backColor;
            }
            if (e.Node.ForeColor != foreColor)
            {
                e.Node.ForeColor = foreColor;
            }
            e.DrawDefault = true;
        }

        public void ClearTree()
        {
            // The flag is raised around the clear so expand events raised meanwhile are not sent
            // to the controller; currentTree is reset so the next TreeAvailable repopulates even
            // with the same root.
            isAutoExpandingTree = true;

            currentTree = null;
            Nodes.Clear();
            this.Refresh();

            isAutoExpandingTree = false;
        }

        private void OnTreeAvailable(object sender, TreeAvailableEventArgs e)
        {
            isAutoExpandingTree = true;

            // Compared by reference: the same root arriving again only refreshes and keeps the
            // current nodes, while a different root replaces every top-level node.
            if (currentTree != e.Tree)
            {
                // The children are copied into an array first, so AddRange works on a fixed
                // snapshot rather than on e.Tree.Nodes itself.
                TreeNode[] copyOfNodes = new TreeNode[e.Tree.Nodes.Count];
                e.Tree.Nodes.CopyTo(copyOfNodes, 0);

                this.BeginUpdate();
                this.Nodes.Clear();
                this.Nodes.AddRange(copyOfNodes);
                this.EndUpdate();

                currentTree = e.Tree;
            }

            this.Refresh();
            isAutoExpandingTree = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeNode node = this.GetNodeAt(e.Location);
            if (node != null)
            {
                // Bounds covers only the node's label, so a point that GetNodeAt matched but that
                // lies outside the label is taken as the indent or plus/minus area.
                bool clickedOnPlusMinus = !node.Bounds.Contains(e.Location);
                // A click is passed on unless it lands outside the label of an expanded node, so
                // collapsing with the minus sign does not select; clicking the plus of a collapsed
                // node still selects it.
                bool isNodeEnabled = (!node.IsExpanded) || (!clickedOnPlusMinus);
                if (isNodeEnabled)
                {
                    treeViewController.Select(node);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Return selects the highlighted node through the controller and then opens it, the
            // keyboard counterpart of a mouse click.
            if (e.KeyCode == Keys.Return)
            {
                if (SelectedNode != null)
                {
                    treeViewController.Select(SelectedNode);
                    if (!SelectedNode.IsExpanded)
                    {
                        SelectedNode.Expand();
                    }
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Only mouse selections auto-expand; the flag stops OnBeforeExpand from selecting the
            // node again, because OnMouseDown already did.
            if (e.Action == TreeViewAction.ByMouse)
            {
                isAutoExpandingTree = true;
                e.Node.Expand();
                isAutoExpandingTree = false;
            }
            base.OnAfterSelect(e);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // Expansions the user starts, such as with arrow keys or the plus sign of a collapsed
            // node, are reported to the controller as selections.
            if (!isAutoExpandingTree)
            {
                treeViewController.Select(e.Node);
            }
            base.OnBeforeExpand(e);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MenuTreeView
            // 
            this.ResumeLayout(false);

        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }
    }

    class CachedMenuTreeNode : TreeNode
    {
        bool hasDummyChild;
        private Menu menu;
        private MenuItem menuItem;
        private int cachedLevel;

        private CachedMenuTreeNode cachedParentNode;

        public bool HasDummyChild { get { return hasDummyChild; } }

        public Menu Menu
        {
            get { return menu; }
            set { menu = value; }
        }
        public MenuItem MenuItem
        {
            get { return menuItem; }
            set { menuItem = value; }
        }

        public int CachedLevel
        {
            get { return cachedLevel; }
            set { cachedLevel = value; }
        }

        public CachedMenuTreeNode CachedParent
        {
            get { return cachedParentNode; }
            set { cachedParentNode = value; }
        }

        /// <summary>
        /// The label replaces each ampersand with the word and; for example, A&amp;B is shown as
        /// AandB.
        /// </summary>
        public CachedMenuTreeNode(MenuItem menuItem)
            : base(menuItem.OptionDescription.Replace("&", "and"))
        {
            MenuItem = menuItem;
            //Node needs to have the ability to expand if the menu-item has children
            if (menuItem.HasChildren)
            {
                // hasDummyChild records that the node's child is the placeholder, which
                // RemoveDummyChild later removes.
                hasDummyChild = true;
                MenuItem dummyMenuItem = new MenuItem("... Loading ...", -1, String.Empty, false);

                CachedMenuTreeNode dummyNode = new CachedMenuTreeNode(dummyMenuItem);
                Nodes.Add(dummyNode);
            }
        }

        /// <summary>
        /// Clears all child nodes, not just the placeholder, and only while hasDummyChild is still
        /// set, so a second call does nothing.
        /// </summary>
        public void RemoveDummyChild()
        {
            if (hasDummyChild)
            {
                Nodes.Clear();
                hasDummyChild = false;
            }
        }

        /// <summary>
        /// Depth-first search by reference through this node and every descendant; each child is
        /// cast to CachedMenuTreeNode, so a plain TreeNode child throws InvalidCastException.
        /// </summary>
        public bool Contains(CachedMenuTreeNode match)
        {
            if (this == match)
            {
                return true;
            }

            foreach (TreeNode node in this.Nodes)
            {
                CachedMenuTreeNode childNode = (CachedMenuTreeNode)node;
                if (childNode.Contains(match))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
