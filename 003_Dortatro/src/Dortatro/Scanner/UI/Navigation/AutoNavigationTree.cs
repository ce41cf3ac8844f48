/*
 * Drives menu navigation through a tree of selection nodes, keeping the path from the root to the
 * current list and turning each list into a Menu. An entry is shown only where a data file exists
 * at or below its node, and is enabled only when authorised: a salted SHA-1 of the file's first
 * 512 bytes must match the value in the navigation map XML, and outside restricted mode the file
 * must also pass a licence check through the broker's authorization service. Callers set the
 * broker, folder, map file name, mode and root node before asking for menus. RootMenu, Select and
 * GoBack then move along the path, which later supplies the auto-navigation data and the selected
 * file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DortaTro.Scanner.Bridge.Menus;
using ShopStreamXt.XtUtilities;
using DortaTro.XtFramework;

namespace DortaTro.Scanner.UI.Navigation
{
    class AutoNavigationTree
    {
        private SelectionNode rootSelectionNode;

        /// <summary>
        /// Path of chosen nodes from the root to the current position; once RootSelectionNode or
        /// RootMenu has run, the first entry is always the root.
        /// </summary>
        private List<SelectionNode> selectedNodesList = new List<SelectionNode>();
        private SelectionList   rootSelectionList = null;
        /// <summary>
        /// List whose children form the menu now on screen; it is null after a leaf node has been
        /// selected.
        /// </summary>
        private SelectionList   currentSelectionList = null;
        private IXtServiceBroker broker;

        /// <summary>
        /// While this is empty, file names are used as paths relative to the current directory.
        /// </summary>
        private string databaseFilesFolder = string.Empty;
        private string navigationMapFileName = string.Empty;
        /// <summary>
        /// Defaults to restricted mode, where only files whose names begin with OBD and whose hash
        /// matches can be authorised.
        /// </summary>
        private ScannerOperatingMode operatingMode = ScannerOperatingMode.Restricted;

        /// <summary>
        /// Stores the broker that IsDatabaseLicenced queries; it must be set before any menu is
        /// built outside restricted mode.
        /// </summary>
        public void Initialise(IXtServiceBroker broker)
        {
            this.broker = broker;
        }

        public void Initialize(IXtServiceBroker broker) {
        }

        internal Menu RootMenu
        {
            get
            {
                // Reading this property also resets the navigation path to the root.
                selectedNodesList.Clear();
                selectedNodesList.Add(rootSelectionNode);
                currentSelectionList = rootSelectionList;
                return GetMenu(rootSelectionList);
            }
        }

        public void SetDatabaseFilesFolder(string databaseFilesFolder)
        {
            this.databaseFilesFolder = databaseFilesFolder;
        }
        public void SetNavigationMapFileName(string navigationMapFileName)
        {
            this.navigationMapFileName = navigationMapFileName;
        }

        public void SetOperatingMode(ScannerOperatingMode operatingMode)
        {
            this.operatingMode = operatingMode;
        }

        public SelectionNode RootSelectionNode
        {
            get { return rootSelectionNode; }

            // The value must not be null, because its SelectionList is read straight away; setting
            // it also restarts navigation at the root.
            set
            {
                rootSelectionNode = value;
                selectedNodesList.Clear();
                selectedNodesList.Add(rootSelectionNode);
                rootSelectionList = rootSelectionNode.SelectionList;
                currentSelectionList = rootSelectionList;
            }
        }

        internal void AddAllSelectedAutoNavigationEntries(AutoNavigationFilter autoNavigationFilter)
        {
            // Merges the auto-navigation data of each node on the current path, root first, into
            // the filter.
            foreach (SelectionNode selectionNode in selectedNodesList)
            {
                autoNavigationFilter.AutoNavData.Merge(selectionNode.AutoNavData);
            }
        }

        internal string GetSelectedVATFileName()
        {
            // assumes there is only one and it is the first one - see AutoNavTreeValidator.OnlyOneDataFilePerPath
            string selectedVATFileName = null;
            // Returns null when no node on the path carries a data file.
            foreach (SelectionNode selectionNode in selectedNodesList)
            {
                if (selectionNode.DataFile != null)
                {
                    selectedVATFileName = selectionNode.DataFile;
                    break;
                }
            }
            return selectedVATFileName;
        }

        internal Menu Select(int selectedId)
        {
            if (currentSelectionList == null)
            {
                return null;
            }

            // selectedId is a child index. It matches the menu item ids because GetMenu numbers
            // every child, including those it hides.
            selectedNodesList.Add(currentSelectionList.ChildNodes[selectedId]);
            currentSelectionList = currentSelectionList.ChildNodes[selectedId].SelectionList;

            // Allow for situation where VAT file at end of branch
            if (currentSelectionList == null)
                return null;

            return GetMenu(currentSelectionList);
        }

        internal Menu GoBack()
        {
            // The root entry is never removed; going back from the root just rebuilds the root
            // menu.
            if (selectedNodesList.Count > 1)
            {
                selectedNodesList.RemoveAt(selectedNodesList.Count - 1);
                // After a leaf has been selected, going back restores the list that was on screen
                // before it.
                currentSelectionList = selectedNodesList[selectedNodesList.Count - 1].SelectionList;
                return GetMenu(currentSelectionList);
            }

            return GetMenu(rootSelectionList);
        }

        private Menu GetMenu(SelectionList selectionList)
        {
            Menu menu = new Menu(selectionList.Type.GetHashCode(), selectionList.Type, "Select " + selectionList.Type);
            int menuItemId = 0;
            bool isMore;
            foreach (SelectionNode selectionNode in selectionList.ChildNodes)
            {
                isMore = false;
                // isMore marks entries that lead to a further, non-empty list.
                if (selectionNode.SelectionList != null && selectionNode.SelectionList.ChildNodes.Count > 0)
                {
                    isMore = true;
                }
                // Children with no existing data file at or below them are left out of the menu
                // but still use up an id.
                if (HasValidVATFile(selectionNode, true))
                {
                    if (IsAuthorised(selectionNode))
                    {
                        menu.MenuItems.Add(new MenuItem(selectionNode.NodeName, menuItemId, null, isMore,true));
                    }
                    else
                    {
                        menu.MenuItems.Add(new MenuItem(selectionNode.NodeName, menuItemId, null, isMore,false));
                    }
                }

                menuItemId++;
            }
            return menu;
        }

        private bool HasValidVATFile(SelectionNode currentNode, bool deepSeach)
        {
            return !string.IsNullOrEmpty(FindChildDataFileNode(currentNode, deepSeach));
        }

        private string FindChildDataFileNode(SelectionNode currentNode, bool deepSearch)
        {
            string childDataFileNode = string.Empty;
            // A node naming a data file counts only if that file exists in the database folder;
            // when it does not, its children are not searched, even in deep mode.
            if (currentNode.DataFile != null)
            {
                string fileToRead = Path.Combine(databaseFilesFolder, currentNode.DataFile);

                if (File.Exists(fileToRead))
                {
                    childDataFileNode = currentNode.DataFile;
                    return childDataFileNode;
                }
            }
            else if (currentNode.SelectionList != null)
            {
                // Deep search returns the first existing file found depth-first among the
                // descendants; a shallow search looks only at the node itself.
                if (deepSearch)
                {
                    foreach (SelectionNode nextNode in currentNode.SelectionList.ChildNodes)
                    {
                        childDataFileNode = FindChildDataFileNode(nextNode, deepSearch);
                        if(!string.IsNullOrEmpty(childDataFileNode))
                        {
                            return childDataFileNode;
                        }
                    }
                }
            }

            return childDataFileNode;
        }
        private bool IsAuthorised(SelectionNode selectionNode)
        {
            // The lookup is shallow, so a node is judged on its own file, and a node without one
            // is authorised if any descendant is.
            string databaseFile = FindChildDataFileNode(selectionNode, false);

            if (!string.IsNullOrEmpty(databaseFile))
            {
                // OBD databases do not need to checked against our license
                if (databaseFile.Substring(0, 3).Equals("OBD") &&
                    GenerateHashKey(databaseFile) == GetHashKey(databaseFile))
                {
                    return true;
                }

                // In restricted mode no licence lookup is attempted, so only the OBD case above
                // can succeed.
                if(operatingMode == ScannerOperatingMode.Restricted)
                {
                    return false;
                }

                // Outside restricted mode the file must be licensed and its hash must also match
                // the navigation map entry.
                if (IsDatabaseLicenced(databaseFile) &&
                    GenerateHashKey(databaseFile) == GetHashKey(databaseFile))
                {
                    return true;
                }

                return false;
            }
            else if (IsChildAuthorised(selectionNode))
            {
                return true;
            }

            return false;
        }

        private bool IsChildAuthorised(SelectionNode selectionNode)
        {
            if (selectionNode.SelectionList != null)
            {
                foreach (SelectionNode nextNode in selectionNode.SelectionList.ChildNodes)
                {
                    if (IsAuthorised(nextNode))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool IsDatabaseLicenced(string databaseFile)
        {
            // The feature name is the first three characters plus the two at positions 6 and 7;
            // for a file named ABCD1B07.db this gives ABC07.
            string databaseFileVersioned = databaseFile.Substring(0, 3) + databaseFile.Substring(6, 2);
            IXtAuthorization xtAuthorization =
                (IXtAuthorization)broker.GetService(typeof(IXtAuthorization));

            // Verify database is licensed if we have the authorization service
            if (xtAuthorization != null)
            {
                // A fresh random challenge goes with the request, and the token is accepted only
                // if its signature equals the response the helper builds from that same challenge.
                string rand = AuthenticationCryptoHelper.RandomString();
                IXtAuthenticationToken authenticationToken =
                    xtAuthorization.IsFeatureAuthorized(databaseFileVersioned,
                                        GenerateDatabaseVersion(databaseFile), rand);
                if (authenticationToken.AuthenticationSignature != null &&
                    authenticationToken.AuthenticationSignature == AuthenticationCryptoHelper.BuildAuthenticationResponse(rand))
                {

                    return true;
                }

                return false;
            }

            // A missing authorization service also counts as unlicensed.
            return false;
        }

        private Version GenerateDatabaseVersion(string databaseFile)
        {
            string intVersionNumber = null;

            // Take the 0 as well
            for (int versionIndex = 4; versionIndex <= 5; versionIndex++)
            {
                // Characters 4 and 5 become the first two version parts. A digit is kept as it is,
                // and a letter maps to its code minus 65 plus 10, so A is 10 and B is 11. For
                // ABCD1B07.db the string built is 1.11.0.0.
                char vNumber = Convert.ToChar(databaseFile.Substring(versionIndex, 1));

                if (char.IsDigit(vNumber))
                {
                    intVersionNumber += databaseFile.Substring(versionIndex, 1);
                }
                else if (char.IsLetter(vNumber))
                {
                    intVersionNumber += vNumber - 65 + 10;
                }
                intVersionNumber += ".";
            }
            intVersionNumber += "0.0";

            Version databaseVersion = new Version(intVersionNumber);
            return databaseVersion;
        }

        private string GenerateHashKey(string databaseFile)
        {
            int signatureLength = 512;
            // A file shorter than 512 bytes leaves the rest of the buffer as zeros, so only the
            // first 512 bytes ever affect the hash.
            byte[] signature = new byte[signatureLength];

            string fileToRead = Path.Combine(databaseFilesFolder, databaseFile);

            try
            {
                FileInfo fileInfo = new FileInfo(fileToRead);
                using (Stream fileStream = fileInfo.OpenRead())
                {
                    int fileSignatureLength = fileStream.Read(signature, 0, signatureLength);

                    // An empty file yields null instead of a hash.
                    if (fileSignatureLength > 0)
                    {
                        // The ASCII bytes of the file name overwrite the start of the buffer
                        // before hashing, which ties the hash to that name.
                        byte[] salt = new ASCIIEncoding().GetBytes(databaseFile);
                        string fileHash = GenerateHash(salt, signature);
                        return fileHash;
                    }
                    return null;
                }
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                // The exception is rethrown with a fixed message and the original as its inner
                // exception. This handler must come before the IOException one, because
                // FileNotFoundException derives from IOException.
                throw new FileNotFoundException("Cannot find specified file. ", fileNotFoundException);
            }
            catch (IOException iOException)
            {
                throw new IOException("Error reading file. ", iOException);
            }
        }

        private string GenerateHash(byte[] salt, byte[] sourceData)
        {
            // Uses the same salt-then-SHA-1 scheme as HashUtility.GenerateHash and returns Base64
            // text to compare with the map's stored value.
            sourceData = ReplaceDataAtPosition(0, salt, sourceData);
            SHA1CryptoServiceProvider sHA1CryptoServiceProvider = new SHA1CryptoServiceProvider();
            byte[] hashedData = sHA1CryptoServiceProvider.ComputeHash(sourceData);
            sHA1CryptoServiceProvider.Clear();
            return Convert.ToBase64String(hashedData);
        }

        private byte[] ReplaceDataAtPosition(int offsetPosition, byte[] source, byte[] destination)
        {
            for (int saltIndex = 0; saltIndex < source.Length; saltIndex++)
            {
                destination[saltIndex + offsetPosition] = source[saltIndex];
            }
            return destination;
        }

        private string GetHashKey(string databaseFile)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver set, loading does not fetch external resources such as DTDs
                // that the map file refers to.
                xmlDocument.XmlResolver = null;

                string fileToRead = Path.Combine(databaseFilesFolder, navigationMapFileName);

                xmlDocument.Load(fileToRead);

                XmlElement root = xmlDocument.DocumentElement;
                XmlNodeList databaseFileNodes = root.SelectNodes("db-list/db");

                foreach (XmlNode dbFile in databaseFileNodes)
                {
                    // The name attribute must match exactly, case included. The text of the first
                    // matching db entry under db-list is returned, or null when none match.
                    if (dbFile.Attributes["name"].Value.Equals(databaseFile))
                    {
                        return dbFile.InnerText;
                    }
                }
                return null;
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                throw new FileNotFoundException("Cannot find specified file. ", fileNotFoundException);
            }
        }
    }
}
