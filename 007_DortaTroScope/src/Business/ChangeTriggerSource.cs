using Dortatro.Scope.Common.Library;
using System;
using System.Linq;

namespace Dortatro.Scope.Business
{
    /// <summary>
    /// Applies trigger-source changes to the new scope settings carried in the event arguments and
    /// raises OnTriggerSourceChangeEvent when the selected trigger changes.
    /// </summary>
    public class ChangeTriggerSource
    {
        public event TriggerSourceChangeEvent OnTriggerSourceChangeEvent = null;

        public ChangeTriggerSource()
        {
            // Both handlers are created once and exposed through read-only properties, so callers
            // subscribe the same delegate instance that they later unsubscribe.
            traceEnabledChangeEvent = new TraceEnabledChangeEvent(OnTraceEnabledChangeEvent);
            sweepChangeEvent = new SweepChangeEvent(OnSweepChangeEvent);
        }

        #region Change Selected Trigger

        /// <summary>
        /// Always returns true. Triggers[source] is resolved before anything else, so an unknown
        /// source fails before PreviousTriggerSource is cleared.
        /// </summary>
        public bool Execute(TriggerSource source, ScopeSettingsChangeEventArgs eventArgs)
        {
            bool success = true;
            eventArgs.NewScopeSettings.Triggers.SelectedTrigger = eventArgs.NewScopeSettings.Triggers[source];

            // when the selected trigger is changed manually, clear 
            // the saved trigger to default it back to that trigger
            eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource = null;

            // The event is raised even when the chosen trigger was already selected.
            if (OnTriggerSourceChangeEvent != null)
            {

                OnTriggerSourceChangeEvent(this, eventArgs);
            }
            return success;
        }
        #endregion

        #region Trace Enable/Disable Change Event
        private TraceEnabledChangeEvent traceEnabledChangeEvent = null;

        public TraceEnabledChangeEvent TraceEnabledChangeEvent
        {
            get
            {
                return traceEnabledChangeEvent;
            }
        }

        /// <summary>
        /// Whenever a trace is disabled, if an associated trigger is selected, 
        /// this routine will automatically switch the associated trigger to
        /// "None" trigger.
        /// </summary>
        /// <remarks>
        /// If the change cannot be made due to restrictions then the trace
        /// should not be disabled in the first place .
        /// </remarks>
        /// <param name="eventArgs">Event arguments from the change</param>
        private void OnTraceEnabledChangeEvent(Object changeTraceEnabled, ScopeSettingsChangeEventArgs eventArgs)
        {
            // Traces[...] is indexed by the id that caused the change, so the args must name a
            // trace that exists in the new settings.
            Trace traceThatChangeOccurredOn = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
            Trigger theTriggerSelected = eventArgs.NewScopeSettings.Triggers.SelectedTrigger;

            // status is set only when the trigger falls back to None, so the event below is raised
            // only in that case.
            int status = 0;
            // Ids are compared by Value because the two sides may be different objects for the
            // same trace.
            if ((theTriggerSelected.AssociatedTrace != null)
                && (theTriggerSelected.AssociatedTrace.Id.Value == traceThatChangeOccurredOn.Id.Value))
            {
                eventArgs.NewScopeSettings.Triggers.SelectedTrigger = eventArgs.NewScopeSettings.Triggers.NoneTrigger;
                status = 1;
            }

            if ((status != 0) && (OnTriggerSourceChangeEvent != null))
            {
                OnTriggerSourceChangeEvent(this, eventArgs);
            }

        }
        #endregion

        #region Sweep Change Event
        private SweepChangeEvent sweepChangeEvent = null;

        public SweepChangeEvent SweepChangeEvent
        {
            get
            {
                return sweepChangeEvent;
            }
        }

        /// <summary>
        /// If the current scope is an ignition (PPScope) instrument then
        /// if the sweep is an ignition sweep then automatically select
        /// the cylinder trigger
        /// 
        /// If the various scopes is attempting to do a long sweep
        /// then the input trigger should be bypassed (set to 'none')
        /// </summary>
        /// <remarks>
        /// If the change cannot be made due to restrictions then the len
        /// should not be disabled in the first place .
        /// </remarks>
        /// <param name="eventArgs">Event arguments from the change</param>
        private void OnSweepChangeEvent(Object changeSweep, ScopeSettingsChangeEventArgs eventArgs)
        {
            // Set only when the selected trigger was actually replaced; listeners are notified
            // only in that case.
            bool success = false;

            // For the ignition scope, only a transition into or out of an ignition sweep matters.
            // A change between two ignition sweeps, or between two non-ignition sweeps, leaves the
            // trigger alone.
            if (eventArgs.NewScopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope ) 
            {
                bool isNewSweepIgnitionSweep = eventArgs.NewScopeSettings.Sweep.IsIgnitionSweep();
                // PreviousScopeSettings must be present here; it is dereferenced without a check.
                bool isOldSweepIgnitionSweep = eventArgs.PreviousScopeSettings.Sweep.IsIgnitionSweep();
                if ((isOldSweepIgnitionSweep == false) && (isNewSweepIgnitionSweep == true))
                {
                    // selected trigger prior to switching to cylinder trigger
                    Trigger selectedTrigger = eventArgs.NewScopeSettings.Triggers.SelectedTrigger;
                    // The prior source is saved even when no cylinder trigger exists, so leaving
                    // the ignition sweep can still restore it.
                    eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource = selectedTrigger.Source;

                    // only change (and fire event) if there is a cylinder trigger in the list.
                    if (eventArgs.NewScopeSettings.Triggers.CylinderTrigger != null)
                    {
                        eventArgs.NewScopeSettings.Triggers.SelectedTrigger = eventArgs.NewScopeSettings.Triggers.CylinderTrigger;
                        success = true;
                    }

                }
                else if ((isOldSweepIgnitionSweep == true) && (isNewSweepIgnitionSweep == false))
                {
                    if (eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource != null)
                    {
                        // Restores the trigger that was active before the ignition sweep and
                        // clears the saved value, so a later restore cannot reuse it.
                        eventArgs.NewScopeSettings.Triggers.SelectedTrigger = eventArgs.NewScopeSettings.Triggers[eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource];
                        eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource = null;
                        success = true;
                    }
                }
            }
            else if (eventArgs.NewScopeSettings.ScopeType == ScopeType.ScopeType_LabScope)
            {
                // At 2 seconds and longer, the trigger is forced to None. For example, a 2.0 s
                // sweep bypasses the trigger but a 1.0 s sweep does not.
                if (eventArgs.NewScopeSettings.Sweep.Seconds >= 2.0)
                {
                    // The saved source is kept only the first time, so moving from 2 s to 5 s does
                    // not overwrite the original trigger with None.
                    if (eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource == null)
                    {
                        eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource = eventArgs.NewScopeSettings.Triggers.SelectedTrigger.Source;
                    }
                    eventArgs.NewScopeSettings.Triggers.SelectedTrigger = eventArgs.NewScopeSettings.Triggers.NoneTrigger;
                    success = true;
                }
                else if (eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource != null)
                {
                    // Going back below 2 s restores the saved trigger. If nothing was saved, the
                    // current trigger is left unchanged.
                    eventArgs.NewScopeSettings.Triggers.SelectedTrigger = eventArgs.NewScopeSettings.Triggers[eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource];
                    eventArgs.NewScopeSettings.Triggers.PreviousTriggerSource = null;
                    success = true;
                }
            }
            // A single notification covers every branch that changed the trigger.
            if ((success == true) && (OnTriggerSourceChangeEvent != null))
            {
                OnTriggerSourceChangeEvent(this, eventArgs);
            }
        }
        #endregion
    }
}
