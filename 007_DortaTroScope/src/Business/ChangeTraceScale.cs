using System;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for a trace's scale. In an ignition sweep on the ignition scope, all traces
  /// share one scale.
  /// </summary>
  public class ChangeTraceScale
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnTraceScaleChangeEvent event
    /// </summary>
    public event TraceScaleChangeEvent OnTraceScaleChangeEvent;

    private TraceProbeChangeEvent traceProbeChangeEvent;  // Handle for Wire into and OnTraceProbeChangeEvent method
    private SweepChangeEvent sweepChangeEvent;  // Handle for Wire in to OnSweepChangeEvent method

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTraceScale()
    {
      traceProbeChangeEvent = new TraceProbeChangeEvent(OnTraceProbeChangeEvent);
      sweepChangeEvent = new SweepChangeEvent(OnSweepChangeEvent);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trace Scale
    /// </summary>
    /// <param name="scale">The scale to apply to the trace</param>
    /// <param name="autoScale">true if autoscale for this trace is selected, false otherwise</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public void Execute(TraceScale scale, bool autoScale, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trace trace1 = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
      // IGNITION SWEEP EXCEPTION - THREE TRACES TRACK AS ONE

      // Execute the scale of the changed trace
      trace1.Scale = scale;
      // The scale is also recorded in the probe's Scales. This keeps the probe's selected scale in
      // step with the trace, which the probe-change handler relies on.
      trace1.Probe.Scales.IsAutoScaleSelected = autoScale;
      trace1.Probe.Scales.SelectedScale = scale;

      // Fire the event for other requirements related to scale change
      if (OnTraceScaleChangeEvent != null)
      {
        OnTraceScaleChangeEvent(this, eventArgs);
      }

      // Ignition scope in an ignition sweep: all traces share the same scale
      if (eventArgs.NewScopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope && eventArgs.NewScopeSettings.Sweep.IsIgnitionSweep())
      {
        foreach (Trace trace in eventArgs.NewScopeSettings.Traces)
        {
          // Set the same scale for the other two traces as well
          if ((trace.Id.Value != eventArgs.TraceIdThatCausedChange.Value) && (!trace.Scale.Equals(scale)))
          {
            trace.Scale = scale;
            trace.Probe.Scales.IsAutoScaleSelected = autoScale;

            // Fire the event for other requirements related to scale change
            if (OnTraceScaleChangeEvent != null)
            {
              ScopeSettingsChangeEventArgs newEventArgs = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace.Id);
              OnTraceScaleChangeEvent(this, newEventArgs);
            }
          }
        }
      } // End of if ignition sweep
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
    /// Handle the OnTraceProbeChangeEvent event. 
    /// </summary>
    /// <param name="changeTraceProbe">The class invoking the event</param>
    /// <param name="eventArgs">Event argument indicating trace and prior scope settings</param>
    private void OnTraceProbeChangeEvent(object changeTraceProbe, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trace trace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

      // After a probe change, the trace takes the selected scale of the settings probe of that
      // type. An event is fired only if the scale actually differs.
      if (!trace.Scale.Equals(eventArgs.NewScopeSettings.Probes[trace.Probe.Type].Scales.SelectedScale))
      {
        // The scale of the trace must be represented in the Scales of the probe
        trace.Scale = eventArgs.NewScopeSettings.Probes[trace.Probe.Type].Scales.SelectedScale;

        // Fire the event for other requirements related to scale change
        if (OnTraceScaleChangeEvent != null)
        {
          OnTraceScaleChangeEvent(this, eventArgs);
        }
      }
    }


    /// <summary>
    /// SweepChangeEvent parameter property. 
    /// </summary>
    /// <value>
    /// Gets parameter for the SweepChangeEvent.
    /// </value>
    public SweepChangeEvent SweepChangeEvent
    {
      get
      {
        return (this.sweepChangeEvent);
      }
    }


    /// <summary>
    /// Handle the OnSweepChangeEvent event. 
    /// </summary>
    /// <param name="changeTraceProbe">The class invoking the event</param>
    /// <param name="eventArgs">Event argument indicating trace and prior scope settings</param>
    private void OnSweepChangeEvent(object changeTraceProbe, ScopeSettingsChangeEventArgs eventArgs)
    {
      bool currentIgnition = eventArgs.NewScopeSettings.Sweep.IsIgnitionSweep();
      bool previousIgnition = eventArgs.PreviousScopeSettings.Sweep.IsIgnitionSweep();
      // Trace 1 is the reference. When entering an ignition sweep, every other trace copies trace
      // 1's scale.
      Trace channel1 = eventArgs.NewScopeSettings.Traces[new TraceId(1)];

      foreach (Trace trace in eventArgs.NewScopeSettings.Traces)
      {
        bool traceUpdated = false;
        if (channel1.Id.Value != trace.Id.Value)
        {
          Trace traceBefore = eventArgs.PreviousScopeSettings.Traces[trace.Id];
          if (currentIgnition && !previousIgnition)
          {
            if (!channel1.Scale.Equals(trace.Scale))
            {
              // match the scale to trace1 scale
              trace.PreviousScale = traceBefore.Scale;
              trace.Scale = channel1.Scale;
              traceUpdated = true;
            }
          }
          else if (!currentIgnition)
          {
            if (previousIgnition && (trace.PreviousScale != null))
            {
              if (!trace.Scale.Equals(trace.PreviousScale))
              {
                trace.Scale = trace.PreviousScale;
                traceUpdated = true;
              }
              // PreviousScale is cleared even if the scale was already equal. This way a later
              // exit from an ignition sweep will not restore it again.
              trace.PreviousScale = null;
            }
          }
          if (traceUpdated && OnTraceScaleChangeEvent != null)
          {
            ScopeSettingsChangeEventArgs newEventArgs = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace.Id);
            OnTraceScaleChangeEvent(this, newEventArgs);
          }
        }
      }
    }

    #endregion
  }
}
