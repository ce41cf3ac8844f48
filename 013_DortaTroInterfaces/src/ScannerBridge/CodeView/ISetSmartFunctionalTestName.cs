/*
 * Reports whether naming smart functional tests is supported, and builds a functional test menu
 * item from smart data.
 */
using DortaTro.Interfaces.ScannerBridge.Menus;
using DortaTro.Interfaces.WebServices.FunctionalTestSmartData;

namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    public interface ISetSmartFunctionalTestName
    {
        bool IsSetSmartFunctionalTestNameSupported { get; }

        IFunctionalTestMenuItem SetSmartFunctionalTestName(IFunctionalTestSmartData functionalTestSmartData);
    }
}
