using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for the trigger delay. The delay is kept within 0 to the sweep length, and
  /// scaled in proportion when the sweep changes.
  /// </summary>
  public class ChangeTriggerDelay
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnTriggerDelayChangeEvent event
    /// </summary>
    public event TriggerDelayChangeEvent OnTriggerDelayChangeEvent;

    private SweepChangeEvent sweepChangeEvent;  // Handle for Wire into and OnSweepChangeEvent method

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTriggerDelay()
    {
      sweepChangeEvent = new SweepChangeEvent(OnSweepChangeEvent);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trigger delay
    /// </summary>
    /// <param name="delay">The TriggerLevel delay to adjust</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public bool Execute(TriggerDelay delay, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trigger trigger = eventArgs.NewScopeSettings.Triggers.SelectedTrigger; // grabs via triggerID 
      if (!trigger.Source.IsNone())
      {
        Sweep sweep = eventArgs.NewScopeSettings.Sweep;

        // Validate
        if (delay.Value < 0)
        {
          // The delay is clamped to 0 to sweep.Seconds. The argument itself is changed, so the
          // caller sees the clamped value.
          delay.Value = 0;
        }
        else if (delay.Value > sweep.Seconds)
        {
          delay.Value = sweep.Seconds;
        }
      }
      else
      {
        // A trigger with no source cannot take a delay. The exception is thrown before anything is
        // changed.
        throw new BusinessRulesTriggerDelayInvalidForNoneTrigger(Severity.Error);
      }
      // Apply the delay to the trigger and new validated vale
      trigger.Delay.Value = delay.Value;

      bool wasSuccessful = true;

      // Fire event
      if (OnTriggerDelayChangeEvent != null)
      {
        OnTriggerDelayChangeEvent(this, eventArgs);
      }

      return (wasSuccessful);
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
    /// <param name="changeSweep">Sweep provided just to satisfy delegate (not actually used or modified)</param>
    /// <param name="eventArgs">Event argument indicating trace and prior scope settings</param>
    private void OnSweepChangeEvent(object changeSweep, ScopeSettingsChangeEventArgs eventArgs)
    {
      // Change the trigger delays if the sweep seconds change
      foreach (Trigger trigger in eventArgs.NewScopeSettings.Triggers)
      {
        Sweep currentSweep = eventArgs.NewScopeSettings.Sweep;
        Sweep previousSweep = eventArgs.PreviousScopeSettings.Sweep;

        // Calculate the correct trigger delay - just keep the trigger delay the same percentage of the range
        if (previousSweep.Seconds != 0)
        {
          // The delay keeps the same fraction of the sweep. For example, 0.5 s in a 2 s sweep
          // becomes 1 s in a 4 s sweep. This applies to every trigger, not only the selected one.
          // The event fires even when nothing changed.
          trigger.Delay.Value = currentSweep.Seconds * trigger.Delay.Value / previousSweep.Seconds;
        }
      }

      // Fire event
      if (OnTriggerDelayChangeEvent != null)
      {
        OnTriggerDelayChangeEvent(this, eventArgs);
      }
    }

    #endregion
  }
}
