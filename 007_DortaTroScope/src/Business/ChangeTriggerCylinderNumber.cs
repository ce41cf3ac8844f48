using System;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for the trigger cylinder. It is valid only in the ignition cylinder 5 ms and 10
  /// ms sweeps.
  /// </summary>
  public class ChangeTriggerCylinderNumber
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnTriggerCylinderNumberChangeEvent event
    /// </summary>
    public event TriggerCylinderNumberChangeEvent OnTriggerCylinderNumberChangeEvent;

    private IgnitionNumberOfCylindersChangeEvent ignitionNumberOfCylindersChangeEvent;  // Handle for Wire into and OnIgnitionNumberOfCylindersChangeEvent method

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTriggerCylinderNumber()
    {
      ignitionNumberOfCylindersChangeEvent = new IgnitionNumberOfCylindersChangeEvent(OnIgnitionNumberOfCylindersChangeEvent);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trigger Cylinder Number
    /// </summary>
    /// <param name="cylinderNumber">The TriggerCylinder source to replace existing</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public bool Execute(TriggerCylinder cylinderNumber, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trigger trigger = eventArgs.NewScopeSettings.Triggers.SelectedTrigger;
      // Any other sweep type throws before the cylinder is changed.
      if (eventArgs.NewScopeSettings.Sweep.Type != Sweep.SweepType.Ignition_Cylinder_5ms && eventArgs.NewScopeSettings.Sweep.Type != Sweep.SweepType.Ignition_Cylinder_10ms)
      {
        throw new System.Exception("Trigger Cylinder is only valid for ignition sweep of cylinder");
      }
      trigger.CylinderNumber.Value = cylinderNumber.Value;
      
      // This is always true. Failure is reported only by the exception above.
      bool wasSuccessful = true;

      // Fire event
      if (OnTriggerCylinderNumberChangeEvent != null)
      {
        OnTriggerCylinderNumberChangeEvent(this, eventArgs);
      }

      return (wasSuccessful);
    }


    /// <summary>
    /// IgnitionNumber ChangeEvent parameter property. 
    /// </summary>
    /// <value>
    /// Gets parameter for the IgnitionNumber event.
    /// </value>
    public IgnitionNumberOfCylindersChangeEvent IgnitionNumberOfCylindersChangeEvent
    {
      get
      {
        return (this.ignitionNumberOfCylindersChangeEvent);
      }
    }


    /// <summary>
    /// Handles the event fired when number of cylinders changed. 
    /// Since the scope only allows selection of cylinders that are a part of the firing order, then if the 
    /// user has selected a cylinder when four, but then changes to a six, there is no problem. If they
    /// change back to four there is still no problem, however, if they select a cylinder of six, after the
    /// number of cylinders was six, then change back to four, they will have made an invalid cylinder selcetion
    /// for four. For this reason, we need to validate that they are within the firing order after changing
    /// the number of cylinders, and if not, choose the first cylinder in the list and select it.
    /// </summary>
    public void OnIgnitionNumberOfCylindersChangeEvent(object changeIgnitionNumberOfCylinders, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trigger trigger = eventArgs.NewScopeSettings.Triggers.CylinderTrigger;
      // The selection is reset only when the chosen cylinder is higher than the new cylinder
      // count. For example, cylinder 6 with a change to 4 cylinders is reset to the first cylinder
      // in the firing order.
      if ((trigger != null) && (eventArgs.NewScopeSettings.Ignition.NumberOfCylinders < trigger.CylinderNumber.Value))
      {
        // split out the numbers
        string[] firingOrderArray = eventArgs.NewScopeSettings.Ignition.FiringOrder.Split(' ');

        // Get the value of the first to go into the enum
        if (firingOrderArray.Length != 0)
        {
          uint newCylinderValue = uint.Parse(firingOrderArray[0]);
          trigger.CylinderNumber.Value = newCylinderValue;
          if (OnTriggerCylinderNumberChangeEvent != null)
          {
            OnTriggerCylinderNumberChangeEvent(this, eventArgs);
          }
        }
      }
    }

    #endregion
  }
}
