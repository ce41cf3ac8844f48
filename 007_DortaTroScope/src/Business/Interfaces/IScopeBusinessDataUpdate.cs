/*
 * Describes how waveform, digital, RPM, ignition and buffer updates pass through the business
 * layer. ScopeHardware_ and ScopeData_ handler methods accept the update events. The OnBusiness
 * events carry the same argument types, so an implementation can pass the args on unchanged.
 * ScopeHardware can be read and set, but ScopeData can only be set.
 */
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Data.Interfaces;

namespace Dortatro.Scope.Business.Interfaces
{
  // data update events
  public delegate void BusinessDataUpdate(object scopeBusiness, WaveformUpdateEventArgs eventArgs);
  public delegate void BusinessDigitalDataUpdate(object scopeBusiness, DigitalUpdateEventArgs eventArgs);
  public delegate void BusinessRpmDataUpdate(object scopeBusiness, RpmUpdateEventArgs eventArgs);
  public delegate void BusinessIgnitionDigitalDataUpdate(object scopeBusiness, IgnitionDigitalUpdateEventArgs eventArgs);

  public interface IScopeBusinessDataUpdate
  {
    // ScopeHardware data update event handlers
    void ScopeHardware_OnWaveformDataUpdate(object scopeHardware, WaveformUpdateEventArgs eventArgs);
    void ScopeHardware_OnDigitalDataUpdate(object scopeHardware, DigitalUpdateEventArgs eventArgs);
    void ScopeHardware_OnRpmDataUpdate(object scopeHardware, RpmUpdateEventArgs eventArgs);
    void ScopeHardware_OnIgnitionDigitalDataUpdate(object scopeHardware, IgnitionDigitalUpdateEventArgs eventArgs);
    void ScopeHardware_OnUpdateBufferValues(object scopeHardware, UpdateBufferValuesEventArgs eventArgs);
    void ScopeData_OnUpdateBufferValues(object scopeHardware, UpdateBufferValuesEventArgs eventArgs);

    // Properties
    IScopeHardware ScopeHardware { get; set; }
    IScopeData ScopeData { set; }
    
    // Events
    event BusinessDataUpdate OnBusinessWaveformDataUpdate;
    event BusinessDigitalDataUpdate OnBusinessDigitalDataUpdate;
    event BusinessRpmDataUpdate OnBusinessRpmDataUpdate;
    event BusinessIgnitionDigitalDataUpdate OnBusinessIgnitionDigitalDataUpdate;
    /// <summary>
    /// Buffer updates surface through OnUpdateBufferValues, which uses the UpdateBufferValues
    /// delegate rather than one of the Business-prefixed delegates declared here.
    /// </summary>
    event UpdateBufferValues OnUpdateBufferValues;
  }
}
