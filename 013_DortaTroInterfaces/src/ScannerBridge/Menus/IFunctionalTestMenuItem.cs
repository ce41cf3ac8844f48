/*
 * A selectable functional test menu entry that exposes its return code.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    public interface IFunctionalTestMenuItem
    {
        CodeViewFunctionalTestReturnCodes ReturnCode { get; }

        void Select();
    }
}
