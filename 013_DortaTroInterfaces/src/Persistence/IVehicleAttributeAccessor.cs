using DortaTro.Interfaces.VehicleIdentification;
using System;
using System.Collections.Generic;
using DortaTro.Interfaces.Persistence;

namespace Dortatro.Interfaces.Persistence
{
	/// <summary>
	///    Reads and writes vehicle attributes.
	/// </summary>
	public interface IVehicleAttributeAccessor
	{
		/// <summary>
		///     Fired when the visible vehicle identification is confirmed by the driven service, at which point
        ///     the vehicle record is no longer tentative, and will not be discarded if the scanner is turned off
        ///     without performing a job.
		/// </summary>
		event EventHandler<VehicleSelectionConfirmedEventArgs> VehicleRecordConfirmed;

		/// <summary>
		/// Reads an attribute by enum type rather than by name.
		/// </summary>
		string GetAttribute(string componentName, AttributeType attributeType);

		/// <summary>
		/// Reads an attribute by its string name.
		/// </summary>
		string GetAttribute(string componentName, string attributeName);

		/// <summary>
		/// Gets the attribute name/value pairs where the attribute name matches a given string:
		/// </summary>
		/// <param name="attributeName">The attribute name to search for</param>
		/// <returns>Name value pairs or empty collection if not found</returns>
		/// <exception cref="System.ArgumentNullException">attributeName is null.</exception>
		Dictionary<string, string> GetAttributesByName(string attributeName);

		/// <summary>
		/// Gets the attribute name/value pairs of a given component:
		/// OR
		/// Gets the attribute name/value pairs of all active component:
		/// </summary>
		/// <param name="componentName">The name of the component to search for</param>
		/// <returns>Name value pairs or empty collection if not found</returns>
		/// <exception cref="System.ArgumentNullException">componentName is null.</exception>
		IDictionary<string, string> GetAttributesByComponent(string componentName);

		/// <summary>
		/// Writes a single value by component and attribute name.
		/// </summary>
		void SetAttribute(string componentName, string attributeName, string value);

		/// <summary>
		/// Fires the event VehicleRecordConfirmed
		/// </summary>
		void ConfirmVehicleRecord();
	}
}
