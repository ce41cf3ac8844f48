/*
 * Keeps each trace's coupling consistent with its probe. Execute copies a requested coupling value
 * onto the trace named by TraceIdThatCausedChange. The private handler, handed out through
 * TraceProbeChangeEvent, corrects the coupling after a probe change. Both raise
 * OnTraceCouplingChangeEvent.
 */
using System;
using Dortatro.Scope.Common.Library;


namespace Dortatro.Scope.Business
{
	public class ChangeTraceCoupling
	{
		private TraceProbeChangeEvent traceProbeChangeEvent;

		// TriggerEvents
		public event TraceCouplingChangeEvent OnTraceCouplingChangeEvent;

		public ChangeTraceCoupling()
		{
			this.traceProbeChangeEvent = new TraceProbeChangeEvent(this.OnTraceProbeChangeEvent);
		}

		public void Execute(TraceCoupling coupling, ScopeSettingsChangeEventArgs eventArgs)
		{
			// Only Value is copied, so the trace keeps its own coupling object.
			eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange].Coupling.Value = coupling.Value;

			// Inform the other objects if necessary. 
			if (this.OnTraceCouplingChangeEvent != null)
			{
				this.OnTraceCouplingChangeEvent(this, eventArgs);
			}

		}

		public TraceProbeChangeEvent TraceProbeChangeEvent
		{
			get { return traceProbeChangeEvent; }
		}
        private void OnTraceProbeChangeEvent(object changeTraceProbe, ScopeSettingsChangeEventArgs eventArgs)
        {
			Trace trace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
			Trace previousTrace = eventArgs.PreviousScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
			// The snapshot is taken before the correction; the event below fires only when the
			// value ends up different.
			TraceCoupling previousCoupling = new TraceCoupling(trace.Coupling);

			// An AC RMS test lead probe set to DC is moved to AC. Otherwise a coupling value of 0
			// becomes DC.
			if( trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS && 
				trace.Coupling.Value == TraceCoupling.TraceCouplingType.Coupling_DC )
			{
				trace.Coupling.Value = TraceCoupling.TraceCouplingType.Coupling_AC;
			}
			else if(trace.Coupling.Value == 0 )
			{
				trace.Coupling.Value = TraceCoupling.TraceCouplingType.Coupling_DC;
			}

			if (previousCoupling.Value != trace.Coupling.Value)
			{
				// Inform the other objects if necessary. 
				if (this.OnTraceCouplingChangeEvent != null)
				{
					this.OnTraceCouplingChangeEvent(this, eventArgs);
				}
			}
		}
	}
}
