using System;
using System.Linq;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for replacing a trace's probe. It also reacts to pressure, vacuum, temperature
  /// and sweep changes by updating probes and re-firing OnTraceProbeChangeEvent once per affected
  /// trace, so listeners can treat each case like an ordinary probe change.
  /// </summary>
  public class ChangeTraceProbe
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnTraceProbeChangeEvent event
    /// </summary>
    public event TraceProbeChangeEvent OnTraceProbeChangeEvent;

    /// <summary>
    /// These delegates are created once in the constructor and exposed through read-only
    /// properties. Subscribing and unsubscribing through the same property therefore always uses
    /// the same delegate instance.
    /// </summary>
    private PressureUnitsChangeEvent pressureUnitsChangeEvent;  // Handle for Wire into and OnPressureUnitsChangeEvent method
    private VacuumUnitsChangeEvent vacuumUnitsChangeEvent;  // Handle for Wire into and OnVacuumUnitsChangeEvent method
    private TemperatureUnitsChangeEvent temperatureUnitsChangeEvent;  // Handle for Wire into and OnTemperatureUnitsChangeEvent method
    private SweepChangeEvent sweepChangeEvent;  // Handle for Wire into and OnSweepChangeEvent method

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTraceProbe()
    {
      pressureUnitsChangeEvent = new PressureUnitsChangeEvent(OnPressureUnitsChangeEvent);
      vacuumUnitsChangeEvent = new VacuumUnitsChangeEvent(OnVacuumUnitsChangeEvent);
      temperatureUnitsChangeEvent = new TemperatureUnitsChangeEvent(OnTemperatureUnitsChangeEvent);
      sweepChangeEvent = new SweepChangeEvent(OnSweepChangeEvent); 
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trace Probe
    /// </summary>
    /// <param name="probe">The Probe to replace existing</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public void Execute(TraceProbe probe, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trace trace1 = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

      // A change is detected by probe name alone. Selecting a probe with the same name does
      // nothing and fires no event, even if its units differ. That is why the unit handlers below
      // fire the event themselves.
      if (trace1.Probe.Name != probe.Name)
      {
        // Validate different ScopeType and choose probes
        if ((eventArgs.NewScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4) || (eventArgs.NewScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5)
          || (eventArgs.NewScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6))
        {
          // On M4, M5 and M6 hardware in graphing meter mode, an ohms probe is only accepted on
          // trace 4.
          if (eventArgs.NewScopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter)
          {
            if ((trace1.Id.Value != 4) && (probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS))
            {
              // The error dialog is shown before the throw. The caller gets both the message box
              // and an exception, and the trace is left unchanged.
              ScopeMessageBox dialog = new ScopeMessageBox();
              dialog.Show(null, string.Format(Resources.MessageOhmsTraceOnly, probe.Name), Resources.ErrorCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
              throw new System.Exception("Ohms only allowed on Trace4 for GraphingMeter");
            }
          }
        }

        // Validate ProbeType can be selected only on channel1 and channel 2 
        if (trace1.Id.Value > 2)
        {
          // Calculated probes and the AC rms and DC average test lead probes are rejected on any
          // trace above trace 2.
          if ((probe.IsCalculatedProbe()) || (probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS) || (probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE))
          {
            ScopeMessageBox dialog = new ScopeMessageBox();
            dialog.Show(null, string.Format(Resources.MessageCalculatedTraceOnly, probe.Name), Resources.ErrorCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            throw new System.Exception("Calculated probes and VoltsACrms and VoltsDCave are only allowed on Trace1 and Trace2");
          }
        }

        // Change Probe
        trace1.Probe = probe;
        // A new probe invalidates any earlier calibration. Both flags are reset so the new probe
        // starts uncalibrated and is not treated as cancelled.
        trace1.Calibrated = false;
        trace1.CalibrationCancelled = false;

        // Fire TraceProbeChangeEvent
        if (OnTraceProbeChangeEvent != null)
        {
          // The original event args are passed on unchanged, so listeners read the same
          // TraceIdThatCausedChange.
          OnTraceProbeChangeEvent(this, eventArgs);
        }
      }
    }


    /// <summary>
    /// Handle the OnPressureUnitsChangeEvent event. 
    /// </summary>
    /// <param name="changePressureUnits">The class invoking the event</param>
    /// <param name="eventArgs">Event argument containing the ScopeSettings object prior to the change</param>
    protected void OnPressureUnitsChangeEvent(object changePressureUnits, ScopeSettingsChangeEventArgs eventArgs)
    {
      // The unit comparison uses the previous and new settings snapshots. Nothing happens when the
      // units are the same.
      PressureUnits previousPressureUnits = eventArgs.PreviousScopeSettings.PressureUnits;
      PressureUnits currentPressureUnits = eventArgs.NewScopeSettings.PressureUnits;

      if (previousPressureUnits != currentPressureUnits)
      {
        // change any currently selected pressure probes
        foreach (TraceProbe probe in eventArgs.NewScopeSettings.Probes)
        {
          // The probe collection can contain null entries, so each one is checked before use.
          if ((probe != null) && (probe.IsPressureProbe(probe.Type)))
          {
            if (probe.PressureUnit != currentPressureUnits)
            {
              probe.SetPressureUnits(currentPressureUnits);
            }
          }
        }

        // enable and set active state for some tapes
        EnableTraceScalesDueToUnitChange(eventArgs.NewScopeSettings);

        // Now we need to change any traces that are pressure traces, because the event from the probe change
        // will not have been thrown from above because the probe change event is only thrown based on the name only
        foreach (Trace trace in eventArgs.NewScopeSettings.Traces)
        {
          // check for pressure probe
          if (trace.Probe.IsPressureProbe(trace.Probe.Type))
          {
            if (OnTraceProbeChangeEvent != null)
            {
              // Create new event args package to package it up and send it back with the next event
              ScopeSettingsChangeEventArgs newEventArgs = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace.Id);
              // One event is fired per pressure trace, each carrying that trace's id. This way
              // each listener updates the right trace. The same applies in the vacuum and
              // temperature handlers.
              OnTraceProbeChangeEvent(this, newEventArgs);
            }
          }
        }
      }
    }


    /// <summary>
    /// The PressureUnitsChangeEvent delegate. 
    /// </summary>
    public PressureUnitsChangeEvent PressureUnitsChangeEvent
    {
      get
      {
        return (this.pressureUnitsChangeEvent);
      }
    }


    /// <summary>
    /// Handle the OnVacuumUnitsChangeEvent event. 
    /// </summary>
    /// <param name="changeVacuumUnits">The class invoking the event</param>
    /// <param name="eventArgs">Event argument containing the ScopeSettings object prior to the change</param>
    protected void OnVacuumUnitsChangeEvent(object changeVacuumUnits, ScopeSettingsChangeEventArgs eventArgs)
    {
      VacuumUnits previousVacuumUnits = eventArgs.PreviousScopeSettings.VacuumUnits;
      VacuumUnits currentVacuumUnits = eventArgs.NewScopeSettings.VacuumUnits;

      if (previousVacuumUnits != currentVacuumUnits)
      {
        // change any currently selected vacuum probes
        foreach (TraceProbe probe in eventArgs.NewScopeSettings.Probes)
        {
          if ((probe != null) && (probe.IsVacuumProbe(probe.Type)))
          {
            if (probe.VacuumUnit != currentVacuumUnits)
            {
              probe.SetVacuumUnits(currentVacuumUnits);
            }
          }
        }

        // enable and set active state for some tapes
        EnableTraceScalesDueToUnitChange(eventArgs.NewScopeSettings);

        // Now we need to change any traces that are vacuum traces, because the event from the probe change
        // will not have been thrown from above because the probe change event is only thrown based on the name only
        foreach (Trace trace in eventArgs.NewScopeSettings.Traces)
        {
          // check for vacuum probe
          if (trace.Probe.IsVacuumProbe(trace.Probe.Type))
          {
            if (OnTraceProbeChangeEvent != null)
            {
              // Create new event args package to package it up and send it back with the next event
              ScopeSettingsChangeEventArgs newEventArgs = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace.Id);
              OnTraceProbeChangeEvent(this, newEventArgs);
            }
          }
        }
      }
    }


    /// <summary>
    /// The VacuumUnitsChangeEvent delegate. 
    /// </summary>
    public VacuumUnitsChangeEvent VacuumUnitsChangeEvent
    {
      get
      {
        return (this.vacuumUnitsChangeEvent);
      }
    }


    /// <summary>
    /// Handle the OnTemperatureUnitsChangeEvent event. 
    /// </summary>
    /// <param name="changeTemperatureUnits">The class invoking the event</param>
    /// <param name="eventArgs">Event argument containing the ScopeSettings object prior to the change</param>
    protected void OnTemperatureUnitsChangeEvent(object changeTemperatureUnits, ScopeSettingsChangeEventArgs eventArgs)
    {
      TemperatureUnits previousTemperatureUnits = eventArgs.PreviousScopeSettings.TemperatureUnits;
      TemperatureUnits currentTemperatureUnits = eventArgs.NewScopeSettings.TemperatureUnits;

      if (previousTemperatureUnits != currentTemperatureUnits)
      {
        // change any currently selected temperature probes
        foreach (TraceProbe probe in eventArgs.NewScopeSettings.Probes)
        {
          if ((probe != null) && (probe.IsTemperatureProbe(probe.Type)))
          {
            if (probe.TemperatureUnit != currentTemperatureUnits)
            {
              probe.SetTemperatureUnits(currentTemperatureUnits);
            }
          }
        }

        // enable and set active state for some traces
        EnableTraceScalesDueToUnitChange(eventArgs.NewScopeSettings);

        // Now we need to change any traces that are temperature traces, because the event from the probe change
        // will not have been thrown from above because the probe change event is only thrown based on the name only
        foreach (Trace trace in eventArgs.NewScopeSettings.Traces)
        {
          // check for temperature probe
          if (trace.Probe.IsTemperatureProbe(trace.Probe.Type))
          {
            if (OnTraceProbeChangeEvent != null)
            {
              // Create new event args package to package it up and send it back with the next event
              ScopeSettingsChangeEventArgs newEventArgs = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace.Id);
              OnTraceProbeChangeEvent(this, newEventArgs);
            }
          }
        }
      }
    }


    /// <summary>
    /// The TemperatureUnitsChangeEvent delegate. 
    /// </summary>
    public TemperatureUnitsChangeEvent TemperatureUnitsChangeEvent
    {
      get
      {
        return (this.temperatureUnitsChangeEvent);
      }
    }


    /// <summary>
    /// Handle the Sweep change event. 
    /// </summary>
    /// <param name="changeSweep">The class invoking the event</param>
    /// <param name="eventArgs">Event argument containing the ScopeSettings object prior to the change</param>
    protected void OnSweepChangeEvent(object changeSweep, ScopeSettingsChangeEventArgs eventArgs)
    {
      // Only a change in the ignition state matters here. A switch between two ignition sweeps, or
      // between two non-ignition sweeps, changes no probes.
      bool currentIgnition = eventArgs.NewScopeSettings.Sweep.IsIgnitionSweep();
      bool previousIgnition = eventArgs.PreviousScopeSettings.Sweep.IsIgnitionSweep();

      foreach (Trace trace in eventArgs.NewScopeSettings.Traces)
      {
        bool traceChanged = false;
        if (!previousIgnition && currentIgnition)
        {
          // do not register on ignition trace, we are simply changing the other traces
          if (trace.Probe.Type != TraceProbe.TraceProbeType.PROBE_IGNITION)
          {
            // Set the current (ignition) probe into the new trace
            trace.PreviousProbe = trace.Probe;
            // When entering an ignition sweep, every non-ignition trace is switched to the shared
            // ignition probe. Its own probe is kept in PreviousProbe so it can be restored later.
            trace.Probe = eventArgs.NewScopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_IGNITION];
            traceChanged = true;
          }
        }
        else if (previousIgnition && !currentIgnition && (trace.PreviousProbe != null))
        {
          // Restore the probe used before the ignition sweep
          trace.Probe = trace.PreviousProbe;
          // When leaving an ignition sweep, the saved probe is restored. PreviousProbe is then
          // cleared so a later sweep change cannot restore it a second time. Traces with no saved
          // probe are left alone.
          traceChanged = true;
          trace.PreviousProbe = null;
        }
        if (traceChanged && OnTraceProbeChangeEvent != null)
        {
          // Create new event args package to package it up and send it back with the next event
          ScopeSettingsChangeEventArgs newEventArgs = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace.Id);
          OnTraceProbeChangeEvent(this, newEventArgs);
        }
      }
    }


    /// <summary>
    /// The SweepChangeEvent delegate. 
    /// </summary>
    public SweepChangeEvent SweepChangeEvent
    {
      get
      {
        return (this.sweepChangeEvent);
      }
    }


    /// <summary>
    /// Check scopeSettings to determine if it needs to be posted with enabling all traces 
    /// </summary>
    /// <param name="scopeSettings">The scope settings to examine</param>
    protected void EnableTraceScalesDueToUnitChange(ScopeSettings scopeSettings)
    {
      // Module hardware and OBDELIA_M2 hardware each get their own settings configuration after a unit
      // change. Any other hardware is left as it is.
      if (scopeSettings.IsModuleHardwareType())
      {
        ScopeSettingsVerus scopeSettingsVerus = new ScopeSettingsVerus();
        scopeSettingsVerus.ConfigureScopeSettings(scopeSettings);
      }
      else if (scopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
      {
        ScopeSettingsVerdict scopeSettingsVerdict = new ScopeSettingsVerdict();
        scopeSettingsVerdict.ConfigureScopeSettings(scopeSettings);
      }
    }

    #endregion
  }
}
