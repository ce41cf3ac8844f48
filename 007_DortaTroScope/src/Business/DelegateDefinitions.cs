/*
 * Defines the probe kinds the business layer distinguishes, plus one delegate type for each scope
 * setting that can change. Each delegate takes the sender as object and a
 * ScopeSettingsChangeEventArgs. Because they all share that shape, one handler method can be
 * subscribed to any of them, and the args object tells the settings apart.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
  // probe type handled by business layer
  public enum ProbeType
  {
    /// <summary>
    /// Unknown is listed first, so it has the value 0 and is what a ProbeType field holds before
    /// anything is assigned.
    /// </summary>
    Unknown, 
    /// <summary>
    /// The numeric suffixes repeat in the ConversionTablePressure100, ConversionTablePressure500,
    /// ConversionTablePressure5000 and ConversionTableVacuum100 classes, but nothing in this file
    /// ties a ProbeType value to one of those tables.
    /// </summary>
    Pressure_100,
    Pressure_500,
    Pressure_5000,
    Vacuum_100
  };

  // trace and ignition settings change events
  public delegate void ChangeTraceThresholdEvent(object changeTraceFilter, ScopeSettingsChangeEventArgs eventArgs);
  /// <summary>
  /// Each delegate is named after the setting that changed, and its sender parameter name echoes
  /// that setting. Like all parameter names here, it has no effect on which methods may subscribe.
  /// </summary>
  public delegate void CursorEnabledChangeEvent(object changeCursorEnabled, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void CursorPositionChangeEvent(object changeCursorPosition, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void IgnitionEngineStrokeChangeEvent(object changeIgnitionEngineStroke, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void IgnitionFiringOrderChangeEvent(object changeIgnitionFiringOrder, ScopeSettingsChangeEventArgs eventArgs);
  /// <summary>
  /// This has the same signature as IgnitionNumberOfCylindersChangeEvent below, but the two are
  /// still distinct delegate types. An instance of one cannot be assigned where the other is
  /// expected, although the same method can be subscribed to both.
  /// </summary>
  public delegate void IgnitionNumberCylindersChangeEvent(object changeTriggerCylinderNumber, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void IgnitionNumberOfCylindersChangeEvent(object changeIgnitionNumberOfCylinders, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void IgnitionNumberOneTriggerChangeEvent(object changeIgnitionNumberOneTrigger, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void IgnitionPolarityChangeEvent(object changeIgnitionPolarity, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void IgnitionRPMFactorChangeEvent(object changeIgnitionRPMFactor, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void IgnitionTypeChangeEvent(object changeIgnitionType, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void PressureUnitsChangeEvent(object changePressureUnits, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void SweepChangeEvent(object changeSweep, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TemperatureUnitsChangeEvent(object changeTemperatureUnits, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TraceCouplingChangeEvent(object changeTraceCoupling, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TraceEnabledChangeEvent(object changeTraceEnabled, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TraceFilterChangeEvent(object changeTraceFilter, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TraceInvertChangeEvent(object changeTraceInvert, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TracePeakDetectChangeEvent(object changeTracePeakDetect, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TracePositionChangeEvent(object changeTracePosition, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TraceProbeChangeEvent(object changeTraceProbe, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TraceRasterSpacingChangeEvent(object changeTraceRasterSpacing, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TraceScaleChangeEvent(object changeTraceScale, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TriggerCylinderNumberChangeEvent(object changeTriggerCylinderNumber, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TriggerDelayChangeEvent(object changeTriggerDelay, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TriggerLevelChangeEvent(object changeTriggerLevel, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TriggerModeChangeEvent(object changeTriggerMode, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TriggerSlopeChangeEvent(object changeTriggerSlope, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void TriggerSourceChangeEvent(object changeTriggerSource, ScopeSettingsChangeEventArgs eventArgs);
  public delegate void VacuumUnitsChangeEvent(object changeVacuumUnits, ScopeSettingsChangeEventArgs eventArgs);
}
