namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    /// <summary>
    /// For example "PREFIX_NAME_SUFFIX" becomes "NAME_SUFFIX".
    /// </summary>
    public interface IBinaryNameService
    {
        /// <summary>
        /// List of bins that follow "PREFIX_NAME_SUFFIX" will be returned as "NAME_SUFFIX"
        /// All other file names will be returned as is.
        /// </summary>
        string AbbreviatedBinaryName { get; }
    }
}
