using System;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for trace threshold lines. When the probe changes, the thresholds are reset to
  /// defaults that depend on the probe type.
  /// </summary>
  public class ChangeTraceThreshold
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnChangeTraceThresholdEvent event
    /// </summary>
    public event ChangeTraceThresholdEvent OnChangeTraceThresholdEvent;

    private TraceProbeChangeEvent traceProbeChangeEvent;  // Handle for Wire into and OnTraceProbeChangeEvent method

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTraceThreshold()
    {
      traceProbeChangeEvent = new TraceProbeChangeEvent(OnTraceProbeChangeEvent);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trace Threshold
    /// </summary>
    /// <param name="thresholdValue1">The new first ThresholdValue</param>
    /// <param name="thresholdValue2">The new second ThresholdValue</param>
    /// <param name="thresholdSlope">The new ThresholdSlope</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public void Execute(ThresholdValue thresholdValue1, ThresholdValue thresholdValue2, ThresholdSlope thresholdSlope, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trace trace1 = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
      
      // Change it
      trace1.ThresholdValue1.Value = thresholdValue1.Value;
      trace1.ThresholdValue2.Value = thresholdValue2.Value;
      // The values are copied into the trace's existing threshold objects, not by replacing those
      // objects. No range check is made here.
      trace1.ThresholdSlope.Slope = thresholdSlope.Slope;

      // Fire event
      if (OnChangeTraceThresholdEvent != null)
      {
        OnChangeTraceThresholdEvent(this, eventArgs);
      }
    }


    /// <summary>
    /// TraceProbeChangeEvent parameter property. 
    /// </summary>
    /// <value>
    /// Gets parameter for the TraceProbeChange event.
    /// </value>
    public TraceProbeChangeEvent TraceProbeChangeEvent
    {
      get
      {
        return (this.traceProbeChangeEvent);
      }
    }

    /// <summary>
    /// The OnTraceProbeChangeEvent occurred.
    /// </summary>
    /// <param name="changeTraceProbe">The class invoking the event</param>
    /// <param name="eventArgs">The settings prior to the change</param>
    private void OnTraceProbeChangeEvent(object changeTraceProbe, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trace trace1 = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

      // based on the probe in this channel, set the threshold value like with M4
      if (trace1.Probe.IsCalculatedProbe())
      {
        // For the injector pulse width probe, the lines are set to 5 and 25 with a downward slope.
        // Other calculated probes get 2.8 and 0. Probes that are not calculated get 0 and 0. Every
        // probe change overwrites any thresholds the user had set.
        if (trace1.Probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH)
        {
          trace1.ThresholdValue1.Value = 5;
          trace1.ThresholdValue2.Value = 25;
          trace1.ThresholdSlope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
        }
        else
        {
          trace1.ThresholdValue1.Value = (float)2.8; // Line 1 - according to request we need to have a default numerical value, but no visible
          trace1.ThresholdValue2.Value = 0; // Line 2
          trace1.ThresholdSlope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
        }
      }
      else
      {
        trace1.ThresholdValue1.Value = 0; // Line 1
        trace1.ThresholdValue2.Value = 0; // Line 2
        trace1.ThresholdSlope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
      }
      // Fire event
      if (OnChangeTraceThresholdEvent != null)
      {
        OnChangeTraceThresholdEvent(this, eventArgs);
      }
    }

    #endregion
  }
}
