namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// Interface for code selection invocation 
    /// To be implemented by client code
    /// </summary>
    public interface ICodeViewSelection
    {
        /// <summary>
        /// Gets code number
        /// </summary>
        string CodeNumber { get; }

        /// <summary>
        /// Gets name of the system
        /// </summary>
        string SystemName { get; }
    }
}
