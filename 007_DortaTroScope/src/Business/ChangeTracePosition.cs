using System;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
    /// <summary>
    /// Business rules for changing a position.
    /// </summary>
    public class ChangeTracePosition
    {
        /// <summary>
        /// Event to fire when the trace position change has occurred.
        /// </summary>
        public event TracePositionChangeEvent OnTracePositionChangeEvent;
        private TraceScaleChangeEvent traceScaleChangeEvent;
        private IgnitionTypeChangeEvent ignitionTypeChangeEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeTracePosition()
        {
            traceScaleChangeEvent = new TraceScaleChangeEvent(OnTraceScaleChangeEvent);
            ignitionTypeChangeEvent = new IgnitionTypeChangeEvent(OnIgnitionTypeChangeEvent);
        }

        /// <summary>
        /// Executes when the trace position value has changed.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="eventArgs"></param>
        public void Execute(TracePosition position, ScopeSettingsChangeEventArgs eventArgs)
        {
            Trace trace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

            // Position is clamped to the range from 0 to the trace's full scale value. The clamped
            // value is also written back into the caller's position object.
            if (0 > position.Value)
            {
                position.Value = 0;
            }
            else if (trace.Scale.FullScaleValue < position.Value)
            {
                position.Value = trace.Scale.FullScaleValue;
            }

            trace.Position.Value = position.Value;

            // Tell anyone that cares that a position change has occurred.
            if (OnTracePositionChangeEvent != null)
            {
                OnTracePositionChangeEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// The event for when a trace scale has changed.
        /// </summary>
        public TraceScaleChangeEvent TraceScaleChangeEvent
        {
            get
            {
                return traceScaleChangeEvent;
            }
        }

        /// <summary>
        /// Called when a trace scale has changed.
        /// </summary>
        /// <param name="changeTraceScale"></param>
        /// <param name="eventArgs"></param>
        private void OnTraceScaleChangeEvent(object changeTraceScale, ScopeSettingsChangeEventArgs eventArgs)
        {
            Trace trace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
            Trace previousTrace = eventArgs.PreviousScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

            // Position keeps the same fraction of full scale. For example, position 2 at full
            // scale 10 becomes 4 at full scale 20. A previous full scale of 0 is skipped to avoid
            // dividing by zero.
            if(0 != previousTrace.Scale.FullScaleValue)
            {
                trace.Position.Value = (previousTrace.Position.Value * trace.Scale.FullScaleValue) / previousTrace.Scale.FullScaleValue;

                // Tell anyone that cares that a position change has occurred.
                if (OnTracePositionChangeEvent != null)
                {
                    OnTracePositionChangeEvent(this, eventArgs);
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
            if (ScopeType.ScopeType_IgnitionScope != eventArgs.NewScopeSettings.ScopeType)
            {
                return;
            }

            // Waste spark stacks traces from the last index downward, and other types stack from
            // index 0 upward.
            var isWS = eventArgs.NewScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark;
            var position = isWS ? eventArgs.NewScopeSettings.Traces.Count - 1 : 0;
            const double offsetPercent = 0.4;
            const double startingOffsetPercent = 0.1;
            var increment = isWS ? -1 : 1;
            foreach (var trace in eventArgs.NewScopeSettings.Traces)
            {
                // Each slot is 40% of full scale above a 10% base. For example, at full scale 10,
                // slots 0, 1 and 2 give positions 1, 5 and 9. No event is raised for these
                // changes.
                trace.Position.Value = trace.Scale.FullScaleValue *
                    ((offsetPercent * position) + startingOffsetPercent);
                position += increment;
            }
        }
    }
}
