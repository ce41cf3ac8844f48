namespace DortaTro.Interfaces.ScannerBridge.UserReconfig
{
    /// <summary>
    /// Kind of a reconfigurable item.
    /// </summary>
    public enum ReconfigurableItemType
    {
    }
}
