/*
 * Holds the data for one selection entry: its name, id, data file, selection list and its own
 * AutoNavData instance. Entries are ordered by name.
 */
using System;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// Class to store info about a selection node
    /// </summary>
    internal class SelectionNode : IComparable<SelectionNode>
    {
        public string DataFile
        {
            get { return dataFile; }
            set { dataFile = value; }
        }

        public SelectionList SelectionList
        {
            get { return selectionList; }
            set { selectionList = value; }
        }

        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        public string NodeId
        {
            get { return nodeId; }
            set { nodeId = value; }
        }

        public AutoNavData AutoNavData
        {
            get { return autoNavData; }
        }

        #region IComparable<SelectionNode> Members

        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive; a null nodeName on this entry, or a
        /// null other, throws NullReferenceException, so names must be set before sorting.
        /// </summary>
        public int CompareTo(SelectionNode other)
        {
            return nodeName.CompareTo(other.nodeName);
        }

        #endregion

        private AutoNavData autoNavData = new AutoNavData();
        private string nodeId = String.Empty;
        private string dataFile;
        private SelectionList selectionList;
        private string nodeName;

    }

}
