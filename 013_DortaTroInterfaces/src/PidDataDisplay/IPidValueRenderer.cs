/*
 * Writes a PID's value into one of three targets: an XML render target, the data display render
 * target, or an expert-information record. Each call also takes the PID info.
 */
using DortaTro.Interfaces.Infrastructure;
using DortaTro.Interfaces.PidDataDisplayBridge.Pid;
using DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values;

namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface IPidValueRenderer
    {
        void RenderForXml(IPidValuesXmlRenderTarget target, IPidInfo pid);

        void RenderForPidDataDisplay(IPidValueRenderTarget target, IPidInfo pid);

        void RenderForExpertInformationCollector(ExpertInformation.PidInformation target, IPidInfo pid);
    }
}
