namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// Base of all samples; the frame places a sample in time order within the PID's Samples list.
    /// </summary>
    public interface IPidSample
    {
        /// <summary>
        /// Frame cannot be set once assigned.  This will allow the PidValueWriter to find the sample 
        /// using a binary search if desired.  It is also read only because the binary search requires
        /// it in order to guarantee proper order.
        /// </summary>
        int Frame { get; set; }
    }
}
