using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
    /// <summary>
    /// Business rules for changing a trace inverted.
    /// </summary>
    public class ChangeTraceInverted
    {
        /// <summary>
        /// Event to fire when a trace invert change event has occurred.
        /// </summary>
        public event TraceInvertChangeEvent OnTraceInvertChangeEvent;
        /// <summary>
        /// Delegates exposed so the probe, sweep and ignition rules can subscribe this class to
        /// their changes.
        /// </summary>
        private TraceProbeChangeEvent traceProbeChangeEvent;
        private SweepChangeEvent sweepChangeEvent;
        private IgnitionTypeChangeEvent ignitionTypeChangeEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeTraceInverted()
        {
            traceProbeChangeEvent = new TraceProbeChangeEvent(OnTraceProbeChangeEvent);
            sweepChangeEvent = new SweepChangeEvent(OnSweepChangeEvent);
            ignitionTypeChangeEvent = new IgnitionTypeChangeEvent(OnIgnitionTypeChangeEvent);
        }

        /// <summary>
        /// Executes when the trace inverted value has changed.
        /// </summary>
        /// <param name="inverted"></param>
        /// <param name="eventArgs"></param>
        public void Execute(TraceInverted inverted, ScopeSettingsChangeEventArgs eventArgs)
        {
            Trace trace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
            // An explicit user choice clears the forced flag, so later probe or sweep changes will
            // not undo it.
            trace.Inverted.Value = inverted.Value;
            if (trace.ForcedInvertedChange)
            {
                trace.ForcedInvertedChange = false;
            }

            if (OnTraceInvertChangeEvent != null)
            {
                OnTraceInvertChangeEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// The event for when a trace probe has changed.
        /// </summary>
        public TraceProbeChangeEvent TraceProbeChangeEvent
        {
            get
            {
                return traceProbeChangeEvent;
            }
        }

        /// <summary>
        /// Called when a trace probe has changed.
        /// </summary>
        /// <param name="changeTraceProbe"></param>
        /// <param name="eventArgs"></param>
        private void OnTraceProbeChangeEvent(object changeTraceProbe, ScopeSettingsChangeEventArgs eventArgs)
        {
            Trace trace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

            // A copy of the old value is taken, so the event below fires only when the value
            // actually changed.
            TraceInverted oldInverted = new TraceInverted(trace.Inverted);
            // Default logic is that if the ignition is on, the inverted should be true.
            // When the ignition is off, we are assuming that the intention of the user was to leave it
            // the way it was.
            if(TraceProbe.TraceProbeType.PROBE_IGNITION == trace.Probe.Type &&
                !trace.Inverted.Value)
            {
                trace.Inverted.Value = true;
                trace.ForcedInvertedChange = true;
            }
            else if(TraceProbe.TraceProbeType.PROBE_IGNITION != trace.Probe.Type &&
                trace.ForcedInvertedChange)
            {
                trace.Inverted.Value = false;
                trace.ForcedInvertedChange = false;
            }

            if (oldInverted.Value != trace.Inverted.Value && OnTraceInvertChangeEvent != null)
            {
                OnTraceInvertChangeEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// The event for when a sweep change trigger happens.
        /// </summary>
        public SweepChangeEvent SweepChangeEvent
        {
            get
            {
                return sweepChangeEvent;
            }
        }

        /// <summary>
        /// Called when a sweep change has happened.
        /// </summary>
        /// <param name="changeTraceProbe"></param>
        /// <param name="eventArgs"></param>
        private void OnSweepChangeEvent(object changeTraceProbe, ScopeSettingsChangeEventArgs eventArgs)
        {
            // Only the ignition scope type adjusts inversion on a sweep change.
            if (ScopeType.ScopeType_IgnitionScope != eventArgs.NewScopeSettings.ScopeType)
            {
                return;
            }

            var isIgnitionSweepAfter = eventArgs.NewScopeSettings.Sweep.IsIgnitionSweep();
            var isIgnitionSweepBefore = eventArgs.PreviousScopeSettings.Sweep.IsIgnitionSweep();
            // Only the trace with id 2 is adjusted; if the list holds no such trace, nothing
            // happens.
            var traceA = eventArgs.NewScopeSettings.Traces[new TraceId(2)];
            if (traceA != null)
            {
                var traceAInvertedChanged = false;
                // Entering an ignition sweep with waste spark and trace 2 inverted flips the
                // inversion. The forced flag is toggled, so a second forced flip cancels the
                // first.
                if (!isIgnitionSweepBefore && isIgnitionSweepAfter)
                {
                    // The sweep and the ignition type changed.  So we need to just invert the trace inverted setting since
                    // the ignition default setting teach those is the opposite type.
                    if (eventArgs.NewScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark &&
                        traceA.Inverted.Value)
                    {
                        // already in a forced position, so reverse it and we should go back to the normal position.
                        if (traceA.ForcedInvertedChange)
                        {
                            traceA.ForcedInvertedChange = false;
                        }
                        else
                        {
                            traceA.ForcedInvertedChange = true;
                        }

                        traceA.Inverted.Switch();
                        traceAInvertedChanged = true;
                    }

                }
                else if (isIgnitionSweepBefore && !isIgnitionSweepAfter && traceA.ForcedInvertedChange)
                {
                    traceA.Inverted.Switch();
                    traceAInvertedChanged = true;
                    traceA.ForcedInvertedChange = false;
                }

                if (traceAInvertedChanged && OnTraceInvertChangeEvent != null)
                {
                    // New args carry trace 2's id so listeners update that trace, not the one that
                    // caused the sweep change.
                    ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, traceA.Id);
                    OnTraceInvertChangeEvent(this, args);
                }
            }
        }

        /// <summary>
        /// The event for when a ignition change.
        /// </summary>
        public IgnitionTypeChangeEvent IgnitionTypeChangeEvent
        {
            get
            {
                return ignitionTypeChangeEvent;
            }
        }

        /// <summary>
        /// Called when a ignition type has changed.
        /// </summary>
        /// <param name="changeIgnitionType"></param>
        /// <param name="eventArgs"></param>
        private void OnIgnitionTypeChangeEvent(object changeIgnitionType, ScopeSettingsChangeEventArgs eventArgs)
        {
            // Same rule as the sweep handler, applied whenever the ignition type changes on the
            // ignition scope.
            if (ScopeType.ScopeType_IgnitionScope != eventArgs.NewScopeSettings.ScopeType)
            {
                return;
            }

            var traceA = eventArgs.NewScopeSettings.Traces[new TraceId(2)];
            if (traceA != null)
            {
                var traceAInvertedChanged = false;
                // The sweep and the ignition type changed.  So we need to just invert the trace inverted setting since
                // the ignition default setting teach those is the opposite type.
                if (eventArgs.NewScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
                {
                    if (traceA.Inverted.Value)
                    {
                        // already in a forced position, so reverse it and we should go back to the normal position.
                        if (traceA.ForcedInvertedChange)
                        {
                            traceA.ForcedInvertedChange = false;
                        }
                        else
                        {
                            traceA.ForcedInvertedChange = true;
                        }

                        traceA.Inverted.Switch();
                        traceAInvertedChanged = true;
                    }

                }
                else if(traceA.ForcedInvertedChange)
                {
                    traceA.Inverted.Switch();
                    traceAInvertedChanged = true;
                    traceA.ForcedInvertedChange = false;
                }


                if (traceAInvertedChanged && OnTraceInvertChangeEvent != null)
                {
                    ScopeSettingsChangeEventArgs args = new ScopeSettingsChangeEventArgs(eventArgs.ValidateOnly, eventArgs.NewScopeSettings, eventArgs.PreviousScopeSettings, traceA.Id);
                    OnTraceInvertChangeEvent(this, args);
                }
            }
        }
    }
}
