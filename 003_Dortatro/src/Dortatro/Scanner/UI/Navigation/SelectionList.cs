using System.Collections.Generic;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// One list of choices in the database selection map; Type is the menu title.
    /// </summary>
    internal class SelectionList
    {
        private string type = string.Empty;
        private readonly List<SelectionNode> childNodes = new List<SelectionNode>();

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public List<SelectionNode> ChildNodes
        {
            get { return childNodes; }
        }
    }
}
