using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaTro.Interfaces.VehicleIdentification
{
	/// <summary>
	/// Vehicle Attribute Selector.
	/// Provides vehicle attribute selection and storage functionality.
	/// </summary>
	public interface IVehicleAttributeSelector5
	{
		/// <summary>
		/// Fired when a selection has been made
		/// </summary>
		event EventHandler<SelectionMadeEventArgs3> SelectionMade;

		/// <summary>
		/// Fired when a selection matches a VIN retrieved attribute.
		/// </summary>
		event EventHandler<SelectionMisMatchEventArgs2> SelectionMisMatch;

		/// <summary>
		/// Call Deactivate when selection completes.
		/// </summary>
		void Deactivate();

		/// <summary>
		/// Use selector to select from a list of vehicle attributes.
		/// </summary>
		/// <param name="contextKey">UniqueContextKey for this module</param>
		/// <param name="componentCode">ContentLevel a-d-h</param>
		/// <param name="container">
		/// To display the selection options.
		/// </param>
		/// <param name="items">
		/// Provide a list of valid attributes. Attribute types should be populated.
		/// List may need to be sorted.
		/// </param>
		/// <param name="instruction">
		/// Instruction for this attribute selection - may be shown.
		/// </param>
		/// <param name="vinMask">
		/// The VINMask corresponding to the vehicle that the user has selected in the host.
		/// If the VINMask doesn't match the expected mask, the IVehicleAttributeSelector should
		/// change its behavior depending on whether there is a stored value for this component
		/// and attribute type.
		/// </param>
		/// <param name="forceUserSelection">
		/// If this is true, require user interaction before returning the requested
		/// attribute.  This forces the mam or vininfo as appropriate to be ignored.  This is used by
		/// the grapher module to pick details that engineering has deemed relevant to a given repair,
		/// for example. This should also display all valid attribute options for the attribute type
		/// specified, and preselect the stored attribute, if the given attribute is in the list of
		/// valid attributes.
		/// </param>
		void SelectOne(
			int contextKey,
			string componentCode,
			Panel container,
			List<VehicleAttribute> items,
			string instruction,
			string vinMask,
			bool forceUserSelection);

		/// <summary>
		/// Use selector to select from all valid vehicle attributes based upon content level lookups.
		/// </summary>
		/// <param name="contextKey">UniqueContextKey for this module</param>
		/// <param name="componentCode">ContentLevel a-d-h</param>
		/// <param name="container">
		/// To display the selection options.
		/// </param>
		/// <param name="attributeType">
		/// AttributeType from the content index for list of valid elements.
		/// </param>
		/// <param name="instruction">
		/// Instruction for this attribute selection - may be shown.
		/// </param>
		/// <param name="vinMask">
		/// The VINMask corresponding to the vehicle that the user has selected in the host.
		/// If the VINMask doesn't match the expected mask, the IVehicleAttributeSelector should
		/// change its behavior depending on whether there is a stored value for this component
		/// and attribute type.
		/// </param>
		/// <param name="forceUserSelection">
		/// See comment for identical parameter in SelectOne with a List<VehicleAttribute> parameter.
		/// </param>
		void SelectOne(
			int contextKey,
			string componentCode,
			Panel container,
			string attributeType,
			string instruction,
			string vinMask,
			bool forceUserSelection);

		/// <summary>
		/// Request a specific Attribute from Selector
		/// </summary>
		/// <param name="componentCode">ContentLevel a-d-h</param>
		/// <param name="attributeType">attribute type within content table</param>
		/// <returns>
		/// The attribute
		/// </returns>
		VehicleAttribute GetAttribute(string componentCode, string attributeType);

		/// <summary>
		/// Obtains whether a valid attribute is stored for this component and type, and
		/// if the stored attribute matches the actual value from the VIN, if available.
		/// Returns false if there is no valid stored attribute.  Returns true if there is a
		/// valid stored attribute and the stored attribute matches the actual value.  Returns
		/// true if there is no actual attribute set for the component.
		/// </summary>
		/// <param name="componentCode">ContentLevel a-d-h</param>
		/// <param name="attributeType">attribute type within content table, must be one of "Sub_Model", "Engine", or "Transmission"</param>
		/// <returns>
		/// True if the stored attribute matches the actual value or if there is no actual value for the attribute.
		/// False if there is no valid stored attribute for the component and attribute type, or if the stored
		/// attribute is different from the actual attribute.
		/// </returns>
		bool IsMatchedToActual(string componentCode, string attributeType);

		/// <summary>
		/// Request a Dictionary of attribute type/value pairs for each selected attribute specific to the content level provided
		/// </summary>
		/// <param name="componentCode">ContentLevel a-d-h</param>
		/// <returns>
		/// a dictionary containing stored attribute types as key/value with at least one entry.
		/// The dictionary may be empty if there are no stored attributes.
		/// </returns>
		IDictionary<string, string> GetAttributes(string componentCode);

		/// <summary>
		/// Request a list of component codes that have custom attributes
		/// stored in the database.
		/// </summary>
		/// <returns>
		/// a collection of strings containing component codes.
		/// The collection may be empty if no component codes are found.
		/// </returns>
		ICollection<string> GetComponentsWithStoredAttributes();
		
		/// <summary>
		/// Request a vehicle selection confirmation.  If the stored configuration corresponds
		/// to the current VIN, then this method does nothing.  If they do not match, then the
		/// Vehicle Attribute Selector displays a prompt to the user to confirm the alternate
		/// configuration selected.
		/// </summary>
		/// <param name="contextKey"><see cref="IModule.ContextKey"/> for this module</param>
		/// <param name="componentCode">ContentLevel a-d-h</param>
		/// <param name="vehicleDescription">Description of the vehicle to confirm</param>
		void RequestVehicleConfirmation(
			int contextKey,
			string componentCode,
			string vehicleDescription );

		/// <summary>
		/// Indicates whether user has confirmed the vehicle.  Subscribe to this event
		/// in order to ensure that confirmations for all componentCodes are handled before
		/// the shell launches content.
		/// </summary>
		event EventHandler<VehicleSelectionConfirmedEventArgs> VehicleSelectionConfirmed;
	}
}
