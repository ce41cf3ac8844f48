/*
 * Builds a one-level navigation tree from the *.bin files in a folder. A root node holds a
 * selection list of type Database File, with one child node per file. Each child's display name is
 * decoded from fixed positions in the file name, and its DataFile is the bare file name.
 */
using System;
using System.IO;

namespace DortaTro.Scanner.UI.Navigation
{
    internal class AutoNavTreeGenerator
    {
        /// <summary>
        /// Entry point; each call uses a fresh generator.
        /// </summary>
        public static AutoNavigationTree GenerateAutoNavigationTree(string databaseFilesFolder)
        {
            return new AutoNavTreeGenerator().GenerateTree(databaseFilesFolder);
        }

        public AutoNavigationTree GenerateTree(string databaseFilesFolder)
        {
            AutoNavigationTree autoNavigationTree = new AutoNavigationTree();

            SelectionNode selectionNode = new SelectionNode();
            SelectionList selectionList = new SelectionList();
            selectionList.Type = "Database File";

            foreach (string fileName in Directory.GetFiles(databaseFilesFolder, "*.bin"))
            {
                // Strip off the path
                string cleanedFileName = Path.GetFileName(fileName);

                SelectionNode childNode = new SelectionNode();

                // Characters 0 to 2 pick the family name. The match is case-insensitive, but an
                // unknown prefix is shown in its original case. A name shorter than eight
                // characters makes one of the Substring calls throw ArgumentOutOfRangeException.
                switch (cleanedFileName.Substring(0, 3).ToUpper())
                {
                    case "AUS":
                        childNode.NodeName = "Asian";
                        break;
                    case "BMW":
                        childNode.NodeName = "BMW";
                        break;
                    case "CHK":
                        childNode.NodeName = "Health Check";
                        break;
                    case "CHR":
                        childNode.NodeName = "Chrysler";
                        break;
                    case "DEM":
                        childNode.NodeName = "Demo";
                        break;
                    case "FUS":
                        childNode.NodeName = "Ford US";
                        break;
                    case "GM_":
                        childNode.NodeName = "General Motors";
                        break;
                    case "MB_":
                        childNode.NodeName = "Mercedes";
                        break;
                    case "OBD":
                        childNode.NodeName = "OBD";
                        break;
                    case "VAG":
                        childNode.NodeName = "VAG";
                        break;
                    default:
                        childNode.NodeName = cleanedFileName.Substring(0, 3);
                        break;
                }

                // Characters 3 to 5 are the version and 6 to 7 the language, with GB shown as
                // English. For example FUS012GB.bin becomes Ford US (version 012, English), and
                // vag101de.bin becomes VAG (version 101, DE).
                childNode.NodeName = childNode.NodeName + " (version " + cleanedFileName.Substring(3, 3) + ", ";

                if (cleanedFileName.Substring(6, 2).ToUpper() == "GB")
                {
                    childNode.NodeName += "English)";
                }
                else
                {
                    childNode.NodeName = childNode.NodeName + cleanedFileName.Substring(6, 2).ToUpper() + ")";
                }

                childNode.DataFile = cleanedFileName;
                selectionList.ChildNodes.Add(childNode);
            }

            // An empty folder still yields a root with an empty selection list.
            selectionNode.SelectionList = selectionList;
            autoNavigationTree.RootSelectionNode = selectionNode;

            return autoNavigationTree;
        }
    }
}
