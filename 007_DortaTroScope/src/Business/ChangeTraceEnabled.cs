/*
 * Switches traces on and off and keeps their enabled states consistent with the meter mode, trace
 * 4's probe, the sweep and the ignition type. Execute applies a requested state, raises
 * OnTraceEnabledChangeEvent, then enforces the trace 3/ohms rule and reruns the inherited peak
 * detect, filter and slow-sweep checks. The private handlers, handed out through the three
 * delegate properties, flip traces automatically. They set ForcedEnabledChange so a later change
 * can flip those traces back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
	public class ChangeTraceEnabled : ChangeTracePeakDetectFilterBusinessRules
	{
		private TraceProbeChangeEvent traceProbeChangeEvent;
		private SweepChangeEvent sweepChangeEvent;
		private IgnitionTypeChangeEvent ignitionTypeChangeEvent;

		// TriggerEvents
		public event TraceEnabledChangeEvent OnTraceEnabledChangeEvent;

		public ChangeTraceEnabled()
		{
			this.traceProbeChangeEvent = new TraceProbeChangeEvent(this.OnTraceProbeChangeEvent);
			this.sweepChangeEvent = new SweepChangeEvent(this.OnSweepChangeEvent);
			this.ignitionTypeChangeEvent = new IgnitionTypeChangeEvent(this.OnIgnitionTypeChangeEvent);
		}

		public void Execute(TraceEnabled enabled, ScopeSettingsChangeEventArgs eventArgs)
		{
			Trace trace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

			//Verify whether graphing DVOM case
			if (eventArgs.NewScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4 ||
				eventArgs.NewScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5 ||
				eventArgs.NewScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
			{
				// On M4, M5 and M6 hardware in graphing meter mode, enabling trace 3 is refused
				// while trace 4 is enabled with an ohms probe. The user sees an error naming that
				// probe, and an exception is thrown before anything is changed.
				if (eventArgs.NewScopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter &&
					trace.Id.Value == 3 && enabled.Value)
				{
					Trace trace4 = eventArgs.NewScopeSettings.Traces[new TraceId(4)];

					if (trace4 != null &&
						trace4.Probe != null &&
						trace4.Enabled.Value &&
						trace4.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS)
					{
						ScopeMessageBox msg = new ScopeMessageBox();
						msg.Show(null, string.Format(Resources.MessageOhmsShareChannelUnusable, trace4.Probe.Name), Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						throw (new Exception("Trace3 enabling is not allowed when Trace4 probe is Ohms"));
					}
				}
			}

			trace.Enabled.Value = enabled.Value;
			// An explicit request clears ForcedEnabledChange, so the sweep and ignition handlers
			// will not later switch this trace back.
			if (trace.ForcedEnabledChange)
				trace.ForcedEnabledChange = false;
			// Inform the other objects if necessary. 
			if (this.OnTraceEnabledChangeEvent != null)
			{
				this.OnTraceEnabledChangeEvent(this, eventArgs);
			}

			// Runs after subscribers. On other hardware in graphing meter mode, enabling trace 3
			// is accepted and then undone here, raising a second event for trace 3. Enabling an
			// ohms trace 4 also turns an enabled trace 3 off.
			TurnOffTrace3IfTrace4ProbeIsOhms(eventArgs);

			// Peak detect and filter checks apply only to a trace that is now enabled with that
			// feature on; the slow-sweep rules run either way.
			if (trace.Enabled.Value)
			{
				if (trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.On)
				{
					this.VerifyChange(ChangeDueTo.PeakDetectChanging, eventArgs.TraceIdThatCausedChange, eventArgs.NewScopeSettings);
				}
				if (trace.Filter.Value == TraceFilter.FilterStatus.On)
				{
					this.VerifyChange(ChangeDueTo.FilterChanging, eventArgs.TraceIdThatCausedChange, eventArgs.NewScopeSettings);
				}
			}
			this.VerifySlowSweepRules(ChangeDueTo.TraceEnabledChanging, eventArgs.TraceIdThatCausedChange, eventArgs.NewScopeSettings);
		}

		public TraceProbeChangeEvent TraceProbeChangeEvent
		{
			get { return traceProbeChangeEvent; }
		}
        private void OnTraceProbeChangeEvent(object changeTraceProbe, ScopeSettingsChangeEventArgs eventArgs)
        {
			TurnOffTrace3IfTrace4ProbeIsOhms(eventArgs);
        }

		public SweepChangeEvent SweepChangeEvent
		{
			get { return sweepChangeEvent; }
		}
		/// <summary>
		/// Acts only when crossing between an ignition and a non-ignition sweep. Entering one with
		/// WasteSpark ignition enables every disabled trace; with any other type it disables every
		/// enabled trace except trace 1. Leaving one switches back each trace marked
		/// ForcedEnabledChange and clears the mark. A trace the user set explicitly in between has
		/// no mark and stays as it is.
		/// </summary>
		private void OnSweepChangeEvent(object changeSweep, ScopeSettingsChangeEventArgs eventArgs)
        {
			bool isIgnitionSweep = eventArgs.NewScopeSettings.Sweep.IsIgnitionSweep();
			bool previousIgnitionSweep = eventArgs.PreviousScopeSettings.Sweep.IsIgnitionSweep();


			foreach (Trace trace in eventArgs.NewScopeSettings.Traces)
            {
                bool traceChanged = false;
                bool switchEnablingSetting = trace.Enabled.Value;

				// Ignition specific
				if (!previousIgnitionSweep && isIgnitionSweep != false)
				{
					if (eventArgs.NewScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
					{
						if (!trace.Enabled.Value)
						{
							trace.ForcedEnabledChange = true;
							trace.Enabled.Switch();
							traceChanged = true;
						}
					}
					else if (trace.Id.Value != 1)
					{
						if (trace.Enabled.Value)
						{
							trace.ForcedEnabledChange = true;
							trace.Enabled.Switch();
							traceChanged = true;
						}
					}
				}
				else if (previousIgnitionSweep && !isIgnitionSweep && trace.ForcedEnabledChange)
					// from trace enabling closed (FD) to opened (DSA)
				{
					trace.Enabled.Switch();
					traceChanged = true;
					trace.ForcedEnabledChange = false;
				}

				if (traceChanged)
				{
					// Inform the other objects if necessary. 
					if (this.OnTraceEnabledChangeEvent != null)
					{
						// A fresh args object per trace carries that trace's own id, so listeners
						// that locate their trace by TraceIdThatCausedChange get the flipped
						// trace. ValidateOnly and both settings objects are passed on unchanged.
						ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace.Id);
						this.OnTraceEnabledChangeEvent(this, args);
					}
				}
			}

		}

		public IgnitionTypeChangeEvent IgnitionTypeChangeEvent
		{
			get { return ignitionTypeChangeEvent; }
		}
		/// <summary>
		/// Acts only in ignition scope mode. WasteSpark enables every disabled trace and marks it
		/// forced. Any other type disables trace 2 on an ignition sweep without marking it, so
		/// leaving the sweep later does not restore it. It also switches back any other trace still
		/// marked forced.
		/// </summary>
		private void OnIgnitionTypeChangeEvent(object changeIgnitionType, ScopeSettingsChangeEventArgs eventArgs)
        {
			if (eventArgs.NewScopeSettings.ScopeType != ScopeType.ScopeType_IgnitionScope)
			{
				return;
			}

			bool isIgnitionSweep = eventArgs.NewScopeSettings.Sweep.IsIgnitionSweep();


			foreach (Trace trace in eventArgs.NewScopeSettings.Traces)
			{
				bool traceChanged = false;
				bool switchEnablingSetting = trace.Enabled.Value;

                if (eventArgs.NewScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
				{
                    if (!trace.Enabled.Value)
                    {
                        trace.ForcedEnabledChange = true;
                        trace.Enabled.Switch();
                        traceChanged = true;
                    }
                    else if( trace.Id.Value != 1)
                    {
                        if (!trace.Enabled.Value)
                        {
                            trace.ForcedEnabledChange = true;
                            trace.Enabled.Switch();
                            traceChanged = true;
                        }
                    }
                }
                else
				{
					if (trace.Id.Value == 2 &&
						isIgnitionSweep != false)
					{
						if (trace.Enabled.Value)
						{
							trace.Enabled.Switch();
							traceChanged = true;
							trace.ForcedEnabledChange = false;
						}
					}
                    else if (trace.ForcedEnabledChange)
                    {
                        trace.Enabled.Switch();
                        traceChanged = true;
                        trace.ForcedEnabledChange = false;
                    }
				}

				if (traceChanged)
				{
					// Inform the other objects if necessary. 
					if (this.OnTraceEnabledChangeEvent != null)
					{
						ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace.Id);
						this.OnTraceEnabledChangeEvent(this, args);
					}
				}
			}
		}

		/// <summary>
		/// Disables trace 3 in graphing meter mode when trace 4 is enabled with an ohms probe. The
		/// count check guards the lookups of ids 3 and 4. ForcedEnabledChange is not touched here,
		/// and the raised event carries trace 3's id.
		/// </summary>
		protected void TurnOffTrace3IfTrace4ProbeIsOhms(ScopeSettingsChangeEventArgs eventArgs)
		{
			if (eventArgs.NewScopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter &&
				eventArgs.NewScopeSettings.Traces.Count >= 4)
			{
				Trace trace3 = eventArgs.NewScopeSettings.Traces[new TraceId(3)];
				Trace trace4 = eventArgs.NewScopeSettings.Traces[new TraceId(4)];

				if (trace4.Enabled.Value && 
					trace4.Probe != null &&
					trace4.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS &&
					trace3.Enabled.Value)					
				{
					trace3.Enabled.Value = false;
					ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, trace3.Id);
					if (this.OnTraceEnabledChangeEvent != null)
					{
						this.OnTraceEnabledChangeEvent(this, args);
					}
				}
			}
		}
	}
}
