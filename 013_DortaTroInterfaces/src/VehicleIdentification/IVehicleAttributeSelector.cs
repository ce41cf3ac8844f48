/*
 * Contract for a vehicle attribute picker that shows its choices inside a WinForms panel and
 * reports picks and confirmations through events. Callers pass a context key and component code to
 * SelectOne, either with a ready list of attributes or with an attribute type name, and get back a
 * commands container. Stored picks can later be read one at a time by component and attribute
 * type, or all at once per component.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaTro.Interfaces.CommonControls;
using DortaTro.Interfaces.Infrastructure;

namespace DortaTro.Interfaces.VehicleIdentification
{
    public interface IVehicleAttributeSelector
    {
        event EventHandler<SelectionMadeEventArgs> SelectionMade;
        event EventHandler<VehicleSelectionConfirmedEventArgs> VehicleSelectionConfirmed;

        event EventHandler<VehicleSelectionConfirmedEventArgs> VehicleRecordConfirmed;

        void Deactivate();
        ICommandsContainer SelectOne(int contextKey, string componentCode, Panel container, List<VehicleAttribute> items, string instruction, string vinMask, bool forceUserSelection);
        ICommandsContainer SelectOne(int contextKey, string componentCode, Panel container, string attributeType, string instruction, string vinMask, bool forceUserSelection, bool isObd);
        VehicleAttribute GetAttribute(string componentCode, string attributeType);

        // Need this in order to be able to save the details a particular component
        // changed.
        IDictionary<string, string> GetAttributes(string componentCode);
        /// <summary>
        /// Lists the component codes for which attributes are held, each usable with GetAttributes.
        /// </summary>
        ICollection<string> GetComponentsWithStoredAttributes();

        void RequestVehicleConfirmation(int contextKey, string componentCode, string vehicleDescription);
        void RequestEditableVehicleConfirmation(int contextKey, string componentCode, string vehicle, string engine, string vin, string odometer, string license);
    }
}
