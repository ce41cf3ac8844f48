using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for the trigger slope. A slope can only be set on a trigger that has a source.
  /// </summary>
  public class ChangeTriggerSlope
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnTriggerSlopeChangeEvent event
    /// </summary>
    public event TriggerSlopeChangeEvent OnTriggerSlopeChangeEvent;

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTriggerSlope()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trigger slope
    /// </summary>
    /// <param name="slope">The TriggerSlope to  replace existing</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public bool Execute(TriggerSlope slope, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trigger trigger = eventArgs.NewScopeSettings.Triggers.SelectedTrigger;
      if (trigger.Source.IsNone())
      {
        throw new BusinessRulesTriggerSlopeInvalidForNoneTrigger(Severity.Error);
      }
      else
      {
        // Change it
        trigger.Slope.Value = slope.Value;
      }

      // This is always true. Failure is reported only by the exception thrown for a trigger with
      // no source.
      bool wasSuccessful = true;

      // Fire event
      if (OnTriggerSlopeChangeEvent != null)
      {
        OnTriggerSlopeChangeEvent(this, eventArgs);
      }

      return (wasSuccessful);
    }


    #endregion
  }
}
