using System;

namespace DortaTro.Interfaces.ScannerBridge.UserReconfig
{
    /// <summary>
    /// Module setting the user can change; the scanner updates its status and text, and raises the
    /// matching events.
    /// </summary>
    public interface IReconfigurableItem
    {
        /// <summary>
        /// Event raised when the Description is updated by the Scanner.
        /// </summary>
        event EventHandler DescriptionChanged;
        /// <summary>
        /// Event raised when the Status is updated by the Scanner.
        /// </summary>
        event EventHandler StatusChanged;
        /// <summary>
        /// Event raised when the UpdateFailureCauseDetails is updated by the Scanner.
        /// </summary>
        event EventHandler UpdateFailureCauseDetailsChanged;
        /// <summary>
        /// Event raised when the description of the value is changed.
        /// </summary>
        event EventHandler OldValueInformationTextChanged;
        /// <summary>
        /// Event raised when the description of the new value is changed.
        /// </summary>
        event EventHandler NewValueInformationTextChanged;
        /// <summary>
        /// Event raised when the current value is changed.
        /// </summary>
        event EventHandler CurrentValueChanged;

        /// <summary>
        /// The item id
        /// </summary>
        ushort Id { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        ReconfigurableItemType Type { get; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        ReconfigurableItemStatus Status { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has value.
        /// </summary>
        /// <remarks> Some items may not reflect a value.  Routine data items reflect information about the scanner (Charging Voltage) </remarks>
        bool HasValue { get; }

        /// <summary>
        /// Gets the old value information text.
        /// </summary>
        string OldValueInformationText { get; }

        /// <summary>
        /// Gets the new value information text.
        /// </summary>
        /// <remarks>This provides a description for the new value to be customized.</remarks>
        string NewValueInformationText { get; }

        /// <summary>
        /// Gets or sets the UpdateFailureCauseDetails.
        /// </summary>
        /// <remarks>Details of the attempted update failure.</remarks>
        string UpdateFailureCauseDetails { get; set; }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        object GetValue();

        /// <summary>
        /// Attempts to set the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <remarks>Value validity will be checked against the type using ValidateValue</remarks>
        /// <exception cref="System.ArgumentException">Thrown if value is not valid for the type</exception>
        void SetValue(object value);

        /// <summary>
        /// Determines whether the specified value is valid for this type
        /// </summary>
        bool ValidateValue(object value, out string errorDetail);


        /// <summary>
        /// Restores the previous value for this type
        /// </summary>
        void RestorePreviousValue();
    }
}
