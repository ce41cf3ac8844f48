/*
 * Exposes the current system name as a read-only string.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public interface ISystemNameService
    {
        #region Public Properties

        string System { get; }

        #endregion Public Properties
    }
}
