using System;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;

namespace Dortatro.Scope.Business
{
    /// <summary>
    /// Business rules for changing trace peak detect.
    /// </summary>
    public class ChangeTracePeakDetect : ChangeTracePeakDetectFilterBusinessRules
    {
        /// <summary>
        /// Event to fire when a peak detect change has occurred.
        /// </summary>
        public event TracePeakDetectChangeEvent OnTracePeakDetectChangeEvent;
        /// <summary>
        /// Delegates exposed so the filter, sweep and probe rules can subscribe this class to their
        /// changes.
        /// </summary>
        private TraceFilterChangeEvent traceFilterChangeEvent;
        private SweepChangeEvent sweepChangeEvent;
        private TraceProbeChangeEvent traceProbeChangeEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeTracePeakDetect()
        {
            traceFilterChangeEvent = new TraceFilterChangeEvent(OnTraceFilterChangeEvent);
            sweepChangeEvent = new SweepChangeEvent(OnSweepChangeEvent);
            traceProbeChangeEvent = new TraceProbeChangeEvent(OnTraceProbeChangeEvent);
        }

        /// <summary>
        /// Executes when the trace peak detect value has changed.
        /// </summary>
        /// <param name="peakDetect"></param>
        /// <param name="eventArgs"></param>
        public void Execute(TracePeakDetect peakDetect, ScopeSettingsChangeEventArgs eventArgs)
        {
            TraceList traces = eventArgs.NewScopeSettings.Traces;
            Sweep sweep = eventArgs.NewScopeSettings.Sweep;
            var trace = traces[eventArgs.TraceIdThatCausedChange];
            int maxNumberOfPeakDetects = sweep.MaxNumberOfPeakDetects;
            int maxNumberOfPeakDetectsAndFilters = sweep.MaxNumberOfPeakDetectsAndFilters;
            var isPeakDetectAndFilterExclusive = sweep.IsPeakDetectAndFilterExclusive;
            var numPeakDetects = traces.NumberOfTracesWithPeakDetectEnabled;
            var numFilters = traces.NumberOfTracesWithFilterEnabled;
            TracePeakDetect.PeakDetectStatus pds = peakDetect.Value;
            if(TracePeakDetect.PeakDetectStatus.On == peakDetect.Value)
            {
                // When the sweep makes the two exclusive and this trace's filter is active, that
                // filter is taken out of the combined count.
                if(isPeakDetectAndFilterExclusive && TraceFilter.FilterStatus.On == trace.Filter.Value)
                {
                    numFilters--;
                }

                // Turning peak detect on adds one to the count. For example, with two peak detects
                // enabled and a maximum of two, 2 + 1 > 2, so it is stored as Disabled.
                if ((numPeakDetects + 1) > maxNumberOfPeakDetects)
                {
                    pds = TracePeakDetect.PeakDetectStatus.Disabled;
                }
                else if ((numPeakDetects + 1 + numFilters) > maxNumberOfPeakDetectsAndFilters)
                {
                    pds = TracePeakDetect.PeakDetectStatus.Disabled;
                }
            }

            ChangePeakDetectStatus(trace, eventArgs.TraceIdThatCausedChange, pds);
            // A direct user change clears the forced flag, so later probe changes will not revert
            // it.
            trace.ForcedPeakDetectChange = false;
            if (OnTracePeakDetectChangeEvent != null)
            {
                OnTracePeakDetectChangeEvent(this, eventArgs);
            }

            // VerifyChange runs after listeners have reacted, so it counts their changes as well.
            if (TracePeakDetect.PeakDetectStatus.Off == trace.PeakDetect.Value ||
                TracePeakDetect.PeakDetectStatus.Disabled == trace.PeakDetect.Value)
            {
                VerifyChange(ChangeTracePeakDetectFilterBusinessRules.ChangeDueTo.PeakDetectChanging, eventArgs.TraceIdThatCausedChange,
                    eventArgs.NewScopeSettings);
            }
        }

        /// <summary>
        /// The event for when a trace filter change has occurre.
        /// </summary>
        public TraceFilterChangeEvent TraceFilterChangeEvent
        {
            get
            {
                return traceFilterChangeEvent;
            }
        }

        /// <summary>
        /// Called when a trace filter has occurred.
        /// </summary>
        /// <param name="changeFilter"></param>
        /// <param name="eventArgs"></param>
        public void OnTraceFilterChangeEvent(object changeFilter, ScopeSettingsChangeEventArgs eventArgs)
        {
            // On the lab scope, a filter change that leaves both active on this trace forces
            // peak detect back to Off.
            if (ScopeType.ScopeType_LabScope == eventArgs.NewScopeSettings.ScopeType)
            {
                if (TraceFilter.FilterStatus.Off != eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange].Filter.Value &&
                     TracePeakDetect.PeakDetectStatus.Off != eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange].PeakDetect.Value)
                {
                    ChangePeakDetectStatus(eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange],
                        eventArgs.TraceIdThatCausedChange, TracePeakDetect.PeakDetectStatus.Off);
                    if (OnTracePeakDetectChangeEvent != null)
                    {
                        OnTracePeakDetectChangeEvent(this, eventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// The event for when a sweep change has occurred.
        /// </summary>
        public SweepChangeEvent SweepChangeEvent
        {
            get
            {
                return sweepChangeEvent;
            }
        }

        /// <summary>
        /// Called when a sweep change has occurred.
        /// </summary>
        /// <param name="changeSweep"></param>
        /// <param name="eventArgs"></param>
        public void OnSweepChangeEvent(object changeSweep, ScopeSettingsChangeEventArgs eventArgs)
        {
            TraceId tempTraceId = eventArgs.TraceIdThatCausedChange;
            TraceList traces = eventArgs.NewScopeSettings.Traces;
            int maxNumberOfPeakDetects = eventArgs.NewScopeSettings.Sweep.MaxNumberOfPeakDetects;
            var numPD = traces.NumberOfTracesWithPeakDetectEnabled;
            // Over the limit: traces are disabled from the highest index down, so the
            // lowest-numbered traces keep peak detect.
            if (numPD > maxNumberOfPeakDetects)
            {
                for (int i = traces.Count - 1; i >= 0 && numPD > maxNumberOfPeakDetects; i--)
                {
                    Trace trace = traces[i];
                    if (TracePeakDetect.PeakDetectStatus.On == trace.PeakDetect.Value)
                    {
                        ChangePeakDetectStatus(trace, trace.Id, TracePeakDetect.PeakDetectStatus.Disabled);
                        eventArgs.TraceIdThatCausedChange = trace.Id;
                        if (OnTracePeakDetectChangeEvent != null)
                        {
                            OnTracePeakDetectChangeEvent(this, eventArgs);
                        }

                        // The count is re-read after each change because listeners may change
                        // other traces in reaction.
                        numPD = traces.NumberOfTracesWithPeakDetectEnabled;
                    }
                }
            }
            else if (numPD < maxNumberOfPeakDetects)
            {
                // Under the limit: Disabled peak detects are turned back on from the lowest index
                // up until the new maximum is reached.
                for (int i = 0; i < traces.Count && numPD < maxNumberOfPeakDetects; ++i)
                {
                    Trace trace = traces[i];
                    if (TracePeakDetect.PeakDetectStatus.Disabled == trace.PeakDetect.Value)
                    {
                        ChangePeakDetectStatus(trace, trace.Id, TracePeakDetect.PeakDetectStatus.On);
                        eventArgs.TraceIdThatCausedChange = trace.Id;
                        if (OnTracePeakDetectChangeEvent != null)
                        {
                            OnTracePeakDetectChangeEvent(this, eventArgs);
                        }

                        numPD = traces.NumberOfTracesWithPeakDetectEnabled;
                    }
                }
            }

            // Restores the caller's trace id after it was reused for each notification.
            eventArgs.TraceIdThatCausedChange = tempTraceId;
        }

        private void ChangePeakDetectStatus(Trace trace, TraceId id, TracePeakDetect.PeakDetectStatus newStatus)
        {
            trace.PeakDetect.Value = newStatus;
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

            // A copy of the old value is taken, so notification and verification happen only on a
            // real change.
            TracePeakDetect oldPeakDetect = new TracePeakDetect(trace.PeakDetect);
            // Default logic is that if a trace is one of the calculated probes, the peak detect should be
            // 'on' if it is not an ignition trace.  An ignition trace should also have peak detect 'on'.
            // When the calculated probe becomes non calculated, we are making the assumption that the
            // user would want the peak detect to go back to off.
            if (trace.Probe.IsCalculatedProbe() &&
                TracePeakDetect.PeakDetectStatus.Off == trace.PeakDetect.Value)
            {
                trace.PeakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
                trace.ForcedPeakDetectChange = true;
            }
            else if(TraceProbe.TraceProbeType.PROBE_IGNITION == trace.Probe.Type &&
                TracePeakDetect.PeakDetectStatus.Off == trace.PeakDetect.Value)
            {
                trace.PeakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
                trace.ForcedPeakDetectChange = true;
            }
            else if(TraceProbe.TraceProbeType.PROBE_IGNITION != trace.Probe.Type &&
                !trace.Probe.IsCalculatedProbe() &&
                trace.ForcedPeakDetectChange)
            {
                trace.PeakDetect.Value = TracePeakDetect.PeakDetectStatus.Off;
                trace.ForcedPeakDetectChange = false;
            }

            if(oldPeakDetect.Value != trace.PeakDetect.Value)
            {
                if (OnTracePeakDetectChangeEvent != null)
                {
                    OnTracePeakDetectChangeEvent(this, eventArgs);
                }

                // VerifyChange is reached only when the resulting value is Off or Disabled. It may
                // show a message box and throw if a limit is exceeded.
                if (TracePeakDetect.PeakDetectStatus.Off == trace.PeakDetect.Value ||
                    TracePeakDetect.PeakDetectStatus.Disabled == trace.PeakDetect.Value)
                {
                    VerifyChange(ChangeTracePeakDetectFilterBusinessRules.ChangeDueTo.PeakDetectChanging, eventArgs.TraceIdThatCausedChange,
                        eventArgs.NewScopeSettings);
                }
            }
        }
    }
}
