using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;

namespace Dortatro.Scope.Business
{
    /// <summary>
    /// Business rules for changing a trace filter.
    /// </summary>
    public class ChangeTraceFilter : ChangeTracePeakDetectFilterBusinessRules
    {
        /// <summary>
        /// Event to fire when a trace filter change occurs.
        /// </summary>
        public event TraceFilterChangeEvent OnTraceFilterChangeEvent;
        /// <summary>
        /// Delegate bound to OnTracePeakDetectChangeEvent, exposed so a peak detect rule can
        /// subscribe this class to its changes.
        /// </summary>
        private TracePeakDetectChangeEvent tracePeakDetectChangeEvent;
        private SweepChangeEvent sweepChangeEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeTraceFilter()
        {
            // Handlers are wrapped once here so the same delegate instance can be both added and
            // later removed by a subscriber.
            tracePeakDetectChangeEvent = new TracePeakDetectChangeEvent(OnTracePeakDetectChangeEvent);
            sweepChangeEvent = new SweepChangeEvent(OnSweepChangeEvent);
        }

        /// <summary>
        /// Executes when the trace filter has changed.
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="eventArgs"></param>
        public void Execute(TraceFilter filter, ScopeSettingsChangeEventArgs eventArgs)
        {
            TraceList traces = eventArgs.NewScopeSettings.Traces;
            Sweep sweep = eventArgs.NewScopeSettings.Sweep;
            var trace = traces[eventArgs.TraceIdThatCausedChange];
            // Limits come from the new sweep, so they reflect the sweep speed the user is moving
            // to, not the current one.
            int maxNumberOfFilters = sweep.MaxNumberOfFilters;
            int maxNumberOfPeakDetectsAndFilters = sweep.MaxNumberOfPeakDetectsAndFilters;
            var isPeakDetectAndFilterExclusive = sweep.IsPeakDetectAndFilterExclusive;
            var numFilters = traces.NumberOfTracesWithFilterEnabled;
            var numPeakDetects = traces.NumberOfTracesWithPeakDetectEnabled;
            TraceFilter.FilterStatus fs = filter.Value;
            // if on, make sure we don't exceed either number of filters, or number of peak detects and filters.
            if (TraceFilter.FilterStatus.On == filter.Value)
            {
                // When the sweep makes the two exclusive and this trace's peak detect is active, that
                // peak detect is taken out of the combined count before testing.
                if (isPeakDetectAndFilterExclusive && TracePeakDetect.PeakDetectStatus.On == trace.PeakDetect.Value)
                {
                    numPeakDetects--;
                }

                // Turning a filter on adds one to the count. For example, with two filters enabled
                // and a maximum of two, 2 + 1 > 2, so the filter is stored as Disabled rather than
                // On.
                if ((numFilters + 1) > maxNumberOfFilters)
                {
                    fs = TraceFilter.FilterStatus.Disabled;
                }
                else if ((numPeakDetects + 1 + numFilters) > maxNumberOfPeakDetectsAndFilters)
                {
                    fs = TraceFilter.FilterStatus.Disabled;
                }
            }

            // The status is written before listeners are told, so they read the final value, which
            // may be Disabled instead of the requested value.
            ChangeFilterStatus(trace, eventArgs.TraceIdThatCausedChange, fs);

            if (OnTraceFilterChangeEvent != null)
            {
                OnTraceFilterChangeEvent(this, eventArgs);
            }

            // VerifyChange runs after listeners have reacted, so it counts any peak detect they
            // switched off in response.
            if (TraceFilter.FilterStatus.Off == trace.Filter.Value ||
                TraceFilter.FilterStatus.Disabled == trace.Filter.Value)
            {
                VerifyChange(ChangeTracePeakDetectFilterBusinessRules.ChangeDueTo.FilterChanging,
                    eventArgs.TraceIdThatCausedChange, eventArgs.NewScopeSettings);
            }
        }

        /// <summary>
        /// The event for when a trace peak detect change occurs.
        /// </summary>
        public TracePeakDetectChangeEvent TracePeakDetectChangeEvent
        {
            get
            {
                return tracePeakDetectChangeEvent;
            }
        }

        /// <summary>
        /// Called when a peak detect change event has occurred.
        /// </summary>
        /// <param name="changePeakDetect"></param>
        /// <param name="eventArgs"></param>
        public void OnTracePeakDetectChangeEvent(object changePeakDetect, ScopeSettingsChangeEventArgs eventArgs)
        {
            // Only the lab scope treats filter and peak detect on one trace as mutually
            // exclusive; other scope types leave both as they are.
            if (ScopeType.ScopeType_LabScope == eventArgs.NewScopeSettings.ScopeType)
            {
                if (TraceFilter.FilterStatus.Off != eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange].Filter.Value &&
                     TracePeakDetect.PeakDetectStatus.Off != eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange].PeakDetect.Value)
                {
                    // A peak detect change that leaves both active on this trace forces the filter
                    // back to Off.
                    ChangeFilterStatus(eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange],
                        eventArgs.TraceIdThatCausedChange, TraceFilter.FilterStatus.Off);
                    if (OnTraceFilterChangeEvent != null)
                    {
                        OnTraceFilterChangeEvent(this, eventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// The event for when a sweep change event has occurred.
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
            // Save off the trace id that changed, since eventArgs will be used below.
            TraceId tempTraceId = eventArgs.TraceIdThatCausedChange;

            // Counts use the new settings, after the sweep has already changed.
            TraceList traces = eventArgs.NewScopeSettings.Traces;
            var maxNumberOfFilters = eventArgs.NewScopeSettings.Sweep.MaxNumberOfFilters;
            var numFilters = traces.NumberOfTracesWithFilterEnabled;
            if (numFilters > maxNumberOfFilters)
            {
                // Over the limit: traces are disabled from the highest index down, so the
                // lowest-numbered traces keep their filters.
                for (var i = traces.Count - 1; i >= 0 && numFilters > maxNumberOfFilters; --i)
                {
                    var trace = traces[i];
                    if (TraceFilter.FilterStatus.On == trace.Filter.Value)
                    {
                        ChangeFilterStatus(trace, trace.Id, TraceFilter.FilterStatus.Disabled);
                        // Each notification carries the id of the trace actually changed, so
                        // eventArgs is reused and restored at the end.
                        eventArgs.TraceIdThatCausedChange = trace.Id;
                        if (OnTraceFilterChangeEvent != null)
                        {
                            OnTraceFilterChangeEvent(this, eventArgs);
                        }

                        // The count is re-read after each change rather than decremented, because
                        // listeners may change other traces in reaction.
                        numFilters = traces.NumberOfTracesWithFilterEnabled;
                    }
                }
            }
            else if (numFilters < maxNumberOfFilters)
            {
                // Under the limit: Disabled filters are turned back on from the lowest index up
                // until the new maximum is reached.
                for (var i = 0; i < traces.Count && numFilters < maxNumberOfFilters; ++i)
                {
                    var trace = traces[i];
                    if (TraceFilter.FilterStatus.Disabled == trace.Filter.Value)
                    {
                        ChangeFilterStatus(trace, trace.Id, TraceFilter.FilterStatus.On);
                        eventArgs.TraceIdThatCausedChange = trace.Id;
                        if (OnTraceFilterChangeEvent != null)
                        {
                            OnTraceFilterChangeEvent(this, eventArgs);
                        }

                        numFilters = eventArgs.NewScopeSettings.Traces.NumberOfTracesWithFilterEnabled;
                    }
                }
            }

            // Restores the caller's trace id so later handlers of the same sweep event see the
            // original value.
            eventArgs.TraceIdThatCausedChange = tempTraceId;
        }

        /// <summary>
        /// Single point where the filter status is written; the id parameter is not used here.
        /// </summary>
        private void ChangeFilterStatus(Trace trace, TraceId id, TraceFilter.FilterStatus newStatus)
        {
            trace.Filter.Value = newStatus;
        }
    }
}
