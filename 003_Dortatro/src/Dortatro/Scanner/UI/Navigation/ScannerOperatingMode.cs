namespace DortaTro.Scanner.UI.Navigation
{
    public enum ScannerOperatingMode
    {
        /// <summary>
        /// Sets which scanner operations the user may reach.
        /// </summary>
        Unrestricted,
        /// <summary> Indicates that the user should be restricted in what scanner operations they can perform.</summary>
        Restricted,
        Deactivated
    }
}
