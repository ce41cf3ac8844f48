using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Makes a menu item for each user manual installed in the "User Manuals" folder beside the
    /// program; choosing one opens it.
    /// </summary>
    internal class UserManualMenuItemsLoader
    {
        private const string UserManualsFolder = "User Manuals";
        private readonly List<ToolStripItem> menuItems = new List<ToolStripItem>();

        public ToolStripItem[] MenuItems
        {
            get { return menuItems.ToArray(); }
        }

        /// <summary>
        /// True when at least one manual was found.
        /// </summary>
        public bool Load()
        {
            menuItems.Clear();
            string folder = Path.Combine(Application.StartupPath, UserManualsFolder);
            if (!Directory.Exists(folder))
            {
                return false;
            }
            string[] manuals = Directory.GetFiles(folder, "*.pdf");
            Array.Sort(manuals, StringComparer.OrdinalIgnoreCase);
            foreach (string manual in manuals)
            {
                string documentFileName = Path.DirectorySeparatorChar + Path.Combine(UserManualsFolder, Path.GetFileName(manual));
                ToolStripMenuItem menuItem = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(manual));
                menuItem.Click += delegate
                {
                    if (!PdfFileDisplayHelper.ShowDocumentFile(documentFileName))
                    {
                        PdfFileDisplayHelper.ShowDocumentNotFoundError();
                    }
                };
                menuItems.Add(menuItem);
            }
            return menuItems.Count > 0;
        }
    }
}
