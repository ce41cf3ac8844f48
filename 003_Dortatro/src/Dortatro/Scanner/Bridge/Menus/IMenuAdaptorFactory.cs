/*
 * Creates MenuAdaptor instances, so callers get one without constructing it directly.
 */
using BradaVio.Interfaces.ActionSelectionSMK;
using MenuItem = DortaTro.Scanner.Bridge.Menus.MenuItem;

namespace DortaTro.Scanner.Bridge.Menus
{
    public interface IMenuAdaptorFactory
    {
        MenuAdaptor CreateMenuAdaptor();
    }
}
