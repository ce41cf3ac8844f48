/*
 * A periodic UpdateThread with TimerInterval set to 150 that asks the assigned hardware for
 * updated waveform values. Update skips the request while no hardware has been assigned.
 */
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;

namespace Dortatro.Scope.Business
{
  internal class WaveformUpdateThread : UpdateThread
  {
    private IScopeHardware scopeHardware;

    internal WaveformUpdateThread()
    {
      TimerInterval = 150;
    }

    public IScopeHardware ScopeHardware { set { scopeHardware = value; } }

    protected override void Update()
    {
      // Request updated waveform data
      if(scopeHardware != null)
      {
        scopeHardware.RequestUpdateWaveformValues();
      }
    }
  }
}
