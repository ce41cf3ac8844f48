using System;

namespace BradaVio.Interfaces.ActionSelectionSMK
{
    /// <summary>
    /// Enum type for vin summary functionality event type
    /// </summary>
    public enum VinSummaryAction
    {
        /// <summary>
        /// Add item
        /// </summary>
        AddItem = 0,

        /// <summary>
        /// Remove item
        /// </summary>
        RemoveItem = 1,

        /// <summary>
        /// New session
        /// </summary>
        NewId = 2
    };
}
