namespace DataManagementSection
{
    using System;
    using System.Configuration;
    using TALTANOR.DataManagement.VisualComponents.Configuration;

    /// <summary>Lists the UserShortcuts declared in App.config's DataManagementVisualComponents section.</summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            // GetSection gives null when App.config declares no such section; the loop then throws
            // NullReferenceException.
            DataManagementVisualComponentsSection section = (DataManagementVisualComponentsSection)ConfigurationManager.GetSection("DataManagementVisualComponents");
            foreach (DefaultFolderElement shortcut in section.UserShortcuts)
            {
                Console.WriteLine($"{shortcut.Name}: {shortcut.Path} ({shortcut.DeviceType})");
            }
        }
    }
}
