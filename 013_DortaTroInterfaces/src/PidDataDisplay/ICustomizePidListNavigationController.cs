/*
 * Lets callers move to the screen for customizing the PID list.
 */
namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface ICustomizePidListNavigationController
    {
        void NavigateToCustomizePidList();
    }
}
