namespace DortaTro.Interfaces.ScannerBridge.UserReconfig
{
    /// <summary>
    /// Status of a reconfigurable item.
    /// </summary>
    public enum ReconfigurableItemStatus
    {
    }
}
