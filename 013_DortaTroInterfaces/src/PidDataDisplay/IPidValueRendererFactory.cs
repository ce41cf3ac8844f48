/*
 * Picks the renderer suited to a given PID value.
 */
using DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values;

namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface IPidValueRendererFactory
    {
        IPidValueRenderer GetRenderer(IPidValue pidValue);
    }
}
