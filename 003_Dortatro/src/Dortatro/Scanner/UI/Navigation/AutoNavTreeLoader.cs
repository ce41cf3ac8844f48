/*
 * Reads a navigation tree from an XML file. Load checks that the second top-level node is
 * selection-map and hands it to ReadSelectionNode. That method recurses through ReadSelectionList
 * for each nested selection-list, so tree depth follows the XML nesting. Any unexpected structure
 * stops the load with an exception rather than being skipped.
 */
using System;
using System.Xml;

namespace DortaTro.Scanner.UI.Navigation
{
    internal class AutoNavTreeLoader
    {
        public static AutoNavigationTree LoadAutoNavigationTree(string xmlFilePath)
        {
            return new AutoNavTreeLoader().Load(xmlFilePath);
        }

        public AutoNavigationTree Load(string xmlFilePath)
        {
            AutoNavigationTree autoNavigationTree = new AutoNavigationTree();

            XmlDocument document = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities while
            // loading.
            document.XmlResolver = null;
            document.Load(xmlFilePath);

            // Index 1 expects exactly one node, usually the XML declaration, before the
            // selection-map element.
            XmlNode selectionMapNode = document.ChildNodes[1];
            if (selectionMapNode.Name != "selection-map")
            {
                throw new ApplicationException("Invalid XML File - Initial node is not selection-map.");
            }

            autoNavigationTree.RootSelectionNode = ReadSelectionNode(selectionMapNode);

            return autoNavigationTree;
        }

        /// <summary>
        /// Only called for selection-list elements, so a missing type attribute always throws.
        /// Every non-comment child must be a selection element, read recursively, and at least one
        /// is required.
        /// </summary>
        private SelectionList ReadSelectionList(XmlNode xmlNode)
        {
            SelectionList selectionList = new SelectionList();

            if ((xmlNode.Attributes != null) && (xmlNode.Attributes["type"] != null))
            {
                selectionList.Type = xmlNode.Attributes["type"].Value;
            }
            else if (xmlNode.Name == "selection-list")
            {
                throw new ApplicationException("Invalid attribute on selection-list node");
            }

            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node.Name == "selection")
                {
                    SelectionNode selectionNode = ReadSelectionNode(node);

                    selectionList.ChildNodes.Add(selectionNode);
                }
                else if (node.NodeType != XmlNodeType.Comment)
                {
                    throw new ApplicationException("Unexpected node");
                }
            }

            if (selectionList.ChildNodes.Count == 0)
            {
                throw new ApplicationException("No selection child nodes found.");
            }

            return selectionList;
        }

        /// <summary>
        /// Builds one node from its attributes and children. value is required on selection
        /// elements but not on the root selection-map, and id is optional. Comments are skipped and
        /// db-list children are ignored. Any other unknown child, including stray text, throws
        /// XmlException.
        /// </summary>
        public SelectionNode ReadSelectionNode(XmlNode xmlNode)
        {
            SelectionNode selectionNode = new SelectionNode();

            if ((xmlNode.Attributes != null) && (xmlNode.Attributes["value"] != null))
            {
                selectionNode.NodeName = xmlNode.Attributes["value"].Value;
            }
            else if (xmlNode.Name == "selection")
            {
                throw new XmlException("Invalid attribute on selection node");
            }

            if (xmlNode.Attributes["id"] != null)
            {
                selectionNode.NodeId = xmlNode.Attributes["id"].Value;
            }

            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Comment)
                {
                    switch (node.Name)
                    {
                        case "db-list":
                            break;

                        case "data-file":
                            // A second data-file child is rejected rather than overwriting the
                            // first.
                            if (selectionNode.DataFile != null)
                            {
                                throw new XmlException("Two data-file nodes found.");
                            }

                            selectionNode.DataFile = node.InnerText;

                            break;

                        // Each auto-nav child adds an item keyed by its type attribute, with its
                        // text as data, for example <auto-nav type="engine"
                        // response-number="2">V6</auto-nav>. go-to-tree-view makes selection
                        // switch to tree view, with its value as info text. response-number is
                        // parsed as an invariant integer and throws if it is not one.
                        case "auto-nav":
                            if (node.Attributes["type"] != null)
                            {
                                AutoNavDataItem autoNavDataItem;

                                autoNavDataItem = selectionNode.AutoNavData.AddAutoNavItem(node.Attributes["type"].Value, node.InnerText);

                                if (node.Attributes["go-to-tree-view"] != null)
                                {
                                    autoNavDataItem.SwitchToTreeOnSelect = true;
                                    autoNavDataItem.SwitchToTreeInfoText = node.Attributes["go-to-tree-view"].Value;
                                }

                                if (node.Attributes["response-number"] != null)
                                {
                                    autoNavDataItem.ResponseNumber = XmlConvert.ToInt32( node.Attributes["response-number"].Value);
                                }
                            }
                            else
                            {
                                throw new XmlException("No type attribute on auto-nav node");
                            }

                            break;

                        // Recursion point: the nested list's selection children are read by
                        // ReadSelectionNode again.
                        case "selection-list":
                            selectionNode.SelectionList = ReadSelectionList(node);
                            break;

                        default:
                            throw new XmlException("Unexpected node");
                    }
                }
            }

            return selectionNode;
        }
    }
}
