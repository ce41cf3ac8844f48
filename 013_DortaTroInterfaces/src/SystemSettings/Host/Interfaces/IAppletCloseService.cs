/*
 * Exposes one parameterless call, CloseApplet, for closing a system settings applet.
 */
namespace DortaTro.Interfaces.SystemSettings.Host.Interfaces
{
    public interface IAppletCloseService
    {
        void CloseApplet();
    }
}
