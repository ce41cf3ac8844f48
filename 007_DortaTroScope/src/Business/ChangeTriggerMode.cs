using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for the trigger mode. A mode can only be set on a trigger that has a source.
  /// </summary>
  public class ChangeTriggerMode
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnTriggerModeChangeEvent event
    /// </summary>
    public event TriggerModeChangeEvent OnTriggerModeChangeEvent;

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTriggerMode()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trigger mode
    /// </summary>
    /// <param name="mode">The TriggerMode to  replace existing</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public bool Execute(TriggerMode mode, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trigger trigger = eventArgs.NewScopeSettings.Triggers.SelectedTrigger;
      if (trigger.Source.IsNone())
      {
        throw new BusinessRulesTriggerModeInvalidForNoneTrigger(Severity.Error);
      }
      else
      {
        // Change it
        trigger.Mode.Value = mode.Value;
      }

      // This is always true. Failure is reported only by the exception thrown for a trigger with
      // no source.
      bool wasSuccessful = true;

      // Fire event
      if (OnTriggerModeChangeEvent != null)
      {
        OnTriggerModeChangeEvent(this, eventArgs);
      }

      return (wasSuccessful);
    }
    #endregion
  }
}
