using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for the trigger level. The level is clamped to the scale of the associated
  /// trace and inverted when that trace is inverted.
  /// </summary>
  public class ChangeTriggerLevel
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnTriggerLevelChangeEvent event
    /// </summary>
    public event TriggerLevelChangeEvent OnTriggerLevelChangeEvent;

    private TraceInvertChangeEvent traceInvertChangeEvent;  // Handle for Wire into and OnTraceInvertChangeEvent method

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTriggerLevel()
    {
      traceInvertChangeEvent = new TraceInvertChangeEvent(OnTraceInvertChangeEvent);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trigger Level
    /// </summary>
    /// <param name="level">The TriggerLevel to  adjust</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public bool Execute(TriggerLevel level, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trigger trigger = eventArgs.NewScopeSettings.Triggers.SelectedTrigger;
      Trace associatedTrace = trigger.AssociatedTrace;

      if (trigger.Source.IsNone())
      {
        throw new BusinessRulesTriggerLevelInvalidForNonTraceTriggers(Severity.Error);
      }
      else if (associatedTrace == null)
      {
        // A trigger without an associated trace is checked against trace 1's scale.
        associatedTrace = eventArgs.NewScopeSettings.Traces[new TraceId(1)];
      }

      if (associatedTrace != null)
      {
        // Check limits
        TraceScale scaleToCheck = associatedTrace.Scale;

        // Validate the trigger level against the scale limits
        if (level.Value < (-scaleToCheck.FullScaleValue))
        {
          // The level is clamped to plus or minus FullScaleValue. The argument itself is changed,
          // so the caller sees the clamped value.
          level.Value = (-scaleToCheck.FullScaleValue);
        }
        else if (level.Value > (scaleToCheck.FullScaleValue))
        {
          level.Value = (scaleToCheck.FullScaleValue);
        }
      }
      // Apply the new validated level to the trigger
      trigger.Level.Value = level.Value;

      bool wasSuccessful = true;

      // Fire event
      if (OnTriggerLevelChangeEvent != null)
      {
        OnTriggerLevelChangeEvent(this, eventArgs);
      }

      return (wasSuccessful);
    }


    /// <summary>
    /// TraceInvertChangeEvent parameter property. 
    /// </summary>
    /// <value>
    /// Gets parameter for the TraceInvertChangeEvent.
    /// </value>
    public TraceInvertChangeEvent TraceInvertChangeEvent
    {
      get
      {
        return (this.traceInvertChangeEvent);
      }
    }


    /// <summary>
    /// Handle the OnTraceInvertChangeEvent event. 
    /// </summary>
    /// <param name="changeTraceInvert">TraceInvert provided just to satisfy delegate (not actually used or modified)</param>
    /// <param name="eventArgs">Event argument indicating trace and prior scope settings</param>
    private void OnTraceInvertChangeEvent(object changeTraceInvert, ScopeSettingsChangeEventArgs eventArgs)
    {
      // Get trace id for the inversion
      Trace trace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

      // Get the trigger associated with that trace (anticipates trigger source change seperately)
      Trigger trigger = eventArgs.NewScopeSettings.Triggers[trace.Id];

      // If the trigger exists, invert it
      if (trigger != null)
      {
        // Invert the level
        trigger.Level.Invert();

        // Fire event
        if (OnTriggerLevelChangeEvent != null)
        {
          OnTriggerLevelChangeEvent(this, eventArgs);
        }
      }
    }

    #endregion
  }
}
