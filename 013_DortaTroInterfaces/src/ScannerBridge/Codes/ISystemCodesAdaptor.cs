/*
 * Combines the two codes adaptor contracts and adds a settable DeActivated flag.
 */
namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ISystemCodesAdaptor : ICodesAdaptor, IBaseCodesAdaptor
    {
        bool DeActivated { get; set; }
    }
}
