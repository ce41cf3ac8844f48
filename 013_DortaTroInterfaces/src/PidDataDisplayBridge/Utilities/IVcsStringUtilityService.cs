/*
 * Converts strings to and from their escaped form.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge.Utilities
{
    public interface IVcsStringUtilityService
    {
        string Escape(string value);

        string Unescape(string value);
    }
}
