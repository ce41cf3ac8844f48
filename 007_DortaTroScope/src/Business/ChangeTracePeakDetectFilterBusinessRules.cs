/*
 * Checks scope settings against per-sweep limits on peak detect, filter and enabled trace counts,
 * and reports any breach in a message box. VerifyChange throws after showing its message when a
 * hard limit is passed. When only the sweep's own filter or peak detect cap is passed, it shows a
 * warning and returns, and which warning it checks depends on what changed. VerifySlowSweepRules
 * flags traces that are enabled beyond the number the sweep allows, and throws only for two
 * specific sweep times. The filter and peak detect rule classes derive from this class and call
 * VerifyChange after a change leaves their trace's status Off or Disabled.
 */
using System.Linq;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;
using Dortatro.Scope.Business.Properties;


namespace Dortatro.Scope.Business
{
    /// <summary>
    /// Base class for peak detect and filter changes, has common rules for both.
    /// </summary>
    public class ChangeTracePeakDetectFilterBusinessRules
    {
        /// <summary>
        /// Verifies the peak detect, and filter change.
        /// </summary>
        /// <param name="whatChanged"></param>
        /// <param name="traceIdThatCausedChange"></param>
        /// <param name="settings"></param>
        public void VerifyChange(ChangeDueTo whatChanged, TraceId traceIdThatCausedChange, ScopeSettings settings)
        {
            TraceList traces = settings.Traces;
            Sweep sweep = settings.Sweep;
            // The hard peak detect limit is read from settings.Sweeps, while the warning limit two
            // lines down comes from the current sweep, so the error check and the warning check
            // can use different caps.
            var maxNumberOfPeakDetects = settings.Sweeps.MaxNumberOfPeakDetects;
            var maxNumberOfFilters = sweep.MaxNumberOfFilters;
            var maxNumberOfPeakDetectsToShowUserAfterChange = sweep.MaxNumberOfPeakDetects;
            var maxNumberOfPeakDetectsAndFilters = sweep.MaxNumberOfPeakDetectsAndFilters;
            // These are the EnabledOrDisabled counts, not the Enabled counts that the derived
            // classes' Execute methods test before calling here; which statuses they include is
            // decided by TraceList.
            var numFilters = traces.NumberOfTracesWithFilterEnabledOrDisabled;
            var numPeakDetects = traces.NumberOfTracesWithPeakDetectEnabledOrDisabled;

            // Make sure the total peak detects can not exceed the maximum allowed
            if (numPeakDetects > maxNumberOfPeakDetects)
            {
                // The peak detect check runs first, so when both hard limits are exceeded only
                // this message appears and the combined check is never reached.
                string messageText = string.Format(Resources.MessagePeakDetectNotActiveWhenAtAnySweep, maxNumberOfPeakDetects);
                ScopeMessageBox messageBox = new ScopeMessageBox();
                messageBox.Show(null, messageText, Resources.ErrorCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // The message is shown before the throw, so the user has already seen the error by
                // the time the exception reaches a caller.
                throw new BusinessRulesMaxPeakDetectsExceededException(Cause.PeakDetectMaxTwoLimitExceeded, Severity.Error);
            }
            // Make sure the total peak detects and filters combined does not exceed the maximum allowed.
            if (numFilters + numPeakDetects > maxNumberOfPeakDetectsAndFilters)
            {
                // Example: with a combined cap of 3, two filters plus two peak detects gives 4 > 3
                // and throws; the sweep object fills the second slot of the message format.
                string messageText = string.Format(Resources.MessageCombinedTotalPeakDetectAndFilterWhenAtSweep, maxNumberOfPeakDetectsAndFilters, sweep);
                ScopeMessageBox messageBox = new ScopeMessageBox();
                messageBox.Show(null, messageText, Resources.ErrorCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw new BusinessRulesMaxCombinedPeakDetectFilterException(Cause.PeakDetectMaxTwoPlusFiltersLimitExceeded, Severity.Error);
            }

            // Filter!!!
            // Don't return an error in this case, we just show a warning.
            if (ChangeDueTo.FilterChanging == whatChanged ||
                ChangeDueTo.SweepChanging == whatChanged)
            {
                // This is only a warning: the method goes on and returns normally even when the
                // filter count is over the sweep's cap.
                if (numFilters > maxNumberOfFilters)
                {
                    string messageText = string.Format(Resources.MessageFilterNotActiveWhenAtSweep, maxNumberOfFilters, sweep);
                    ScopeMessageBox messageBox = new ScopeMessageBox();
                    messageBox.Show(null, messageText, Resources.WarningCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }

            // Peak Detect!!!
            // Don't return an error in this case, we just show a warning.
            if (ChangeDueTo.PeakDetectChanging == whatChanged ||
                ChangeDueTo.SweepChanging == whatChanged)
            {
                // A TraceEnabledChanging cause reaches neither warning block, so for that cause
                // only the two hard checks above apply.
                if (numPeakDetects > maxNumberOfPeakDetectsToShowUserAfterChange)
                {
                    string messageText = string.Format(Resources.MessagePeakDetectNotActiveWhenAtSweep, maxNumberOfPeakDetectsToShowUserAfterChange, sweep);
                    ScopeMessageBox messageBox = new ScopeMessageBox();
                    messageBox.Show(null, messageText, Resources.WarningCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Verifies slow sweep rules are adhered to.
        /// </summary>
        /// <param name="whatChanged"></param>
        /// <param name="traceIdThatCausedChange"></param>
        /// <param name="settings"></param>
        public void VerifySlowSweepRules(ChangeDueTo whatChanged, TraceId traceIdThatCausedChange, ScopeSettings settings)
        {
            TraceList traces = settings.Traces;
            Sweep sweep = settings.Sweep;
            int maxNumberTracesEnabled = sweep.MaxNumberOfEnabledTraces;
            // When the sweep allows as many enabled traces as there are traces, none can be over
            // the cap, so the check ends early.
            if (maxNumberTracesEnabled == traces.Count)
            {
                return;
            }
           
            if (ChangeDueTo.TraceEnabledChanging == whatChanged ||
                ChangeDueTo.SweepChanging == whatChanged)
            {
                bool disabledTraceIsON = false;
                // Traces at index maxNumberTracesEnabled and above are the ones this sweep cannot
                // use, and finding any one of them enabled is enough to report the problem.
                for (int i = maxNumberTracesEnabled; i < traces.Count; ++i)
                {
                    if (true == traces[i].Enabled.Value)
                    {
                        disabledTraceIsON = true;
                        break;
                    }
                }

                if ( disabledTraceIsON == true)
                {
                    // Builds a comma-separated list of the Id values of the usable traces for the
                    // message; for example, a cap of 2 with Ids 1 and 2 gives "1, 2".
                    string oldTraceList = string.Empty;
                    for (int i = 0; i < maxNumberTracesEnabled; ++i)
                    {
                        if (string.IsNullOrEmpty(oldTraceList))
                        {
                            oldTraceList = traces[i].Id.Value.ToString();
                        }
                        else
                        {
                            oldTraceList += ", " + traces[i].Id.Value.ToString();
                        }
                    }

                    string messageText = string.Format(Resources.MessageSweepOnlyAvailableForTraces, sweep, oldTraceList);
                    ScopeMessageBox messageBox = new ScopeMessageBox();
                    messageBox.Show(null, messageText, Resources.ErrorCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    // Only these two exact sweep times throw. For any other sweep the error
                    // message is shown and the method returns normally. The test is exact equality
                    // on the stored double.
                    if (settings.Sweep.Seconds == 5e-05)
                        throw new BusinessRulesOneTraceEnabledWithFiftyMicroSecondSweepException(Cause.PeakDetectMaxTwoPlusFiltersLimitExceeded, Severity.Error);

                    if (settings.Sweep.Seconds == 0.0001)
                        throw new BusinessRulesTwoTracesEnabledWithOneHundredMicroSecondSweepException(Cause.PeakDetectMaxTwoPlusFiltersLimitExceeded, Severity.Error);
                }
            }
        }

        /// <summary>
        /// Specifies what changed
        /// </summary>
        public enum ChangeDueTo
        {
            /// <summary>
            /// The sweep was changed
            /// </summary>
            SweepChanging = 0,

            /// <summary>
            /// The peak detect was changed
            /// </summary>
            PeakDetectChanging = 1,

            /// <summary>
            /// The filter was changed
            /// </summary>
            FilterChanging = 2,

            /// <summary>
            /// The trace enabled state was changed
            /// </summary>
            TraceEnabledChanging = 3,
        }
    }
}
