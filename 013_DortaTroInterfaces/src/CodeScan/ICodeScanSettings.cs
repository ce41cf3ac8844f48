namespace DortaTro.Interfaces.CodeScan
{
    /// <summary>
    /// Interface for code scanner settings
    /// To be implemented by client code
    /// </summary>
    public interface ICodeScanSettings
    {
        /// <summary>
        /// Printing setting of timestamp
        /// </summary>
        bool PrintCodeScanTimestamp();
    }
}
