using System.Collections.Generic;
using System.Linq;

namespace Dortatro.Interfaces.Persistence
{
    /// <summary>
    /// Contract for reading and writing named attributes on the components of one vehicle. Reads
    /// return null, or leave the entry out of a map, when a value is not set, so callers must treat
    /// a missing value and an unset attribute alike. GetAttributesByName is keyed by component name
    /// and GetAttributesByComponent by attribute name; swapping them gives maps that look valid but
    /// are wrong. SetAttribute must round-trip exactly: GetAttribute on the same component and
    /// attribute afterwards returns the stored string unchanged. ConfirmVehicleRecord records the
    /// user's confirmation of the current vehicle and takes no arguments, so it always acts on the
    /// vehicle this instance is bound to.
    /// </summary>
    public interface IVehicleAttributeAccessor2
    {
        /// <summary>
        /// Retrieves the value of the attribute named by <paramref name="attributeName"/> for the component named by <paramref name="componentName"/>.
        /// </summary>
        /// <param name="componentName">Name of a vehicle component.</param>
        /// <param name="attributeName">Name of an attribute of the <paramref name="componentName"/>.</param>
        /// <returns>The value of the attribute <paramref name="attributeName"/> defined on this instance's vehicle for the speicified <paramref name="componentName"/>, or null if the specified attribute value is not set for the specified component.</returns>
        string GetAttribute(string componentName, string attributeName);
        /// <summary>
        /// Retrieves all values of the attribute named by <paramref name="attributeName"/>.
        /// </summary>
        /// <param name="attributeName">Name of an attribute of a vehicle component.</param>
        /// <returns>A mapping from component names to the value of the attribute <paramref name="attributeName"/> defined on this instance's vehicle for that specific component for all non-null instances of the specified attribute defined on any vehicle component.</returns>
        Dictionary<string, string> GetAttributesByName(string attributeName);
        /// <summary>
        /// Retrieves the values of all attributes defined on the component named by <paramref name="componentName"/>. 
        /// </summary>
        /// <param name="componentName">Name of a vehicle component.</param>
        /// <returns>A mapping from attribute names to their respective values for all non-null attributes defined on the vehicle component <paramref name="componentName"/>.</returns>
        IDictionary<string, string> GetAttributesByComponent(string componentName);
        /// <summary>
        /// Sets the value of the attribute named by <paramref name="attributeName"/> for the component named by <paramref name="componentName"/> to <paramref name="value"/>.
        /// </summary>
        /// <param name="componentName">Name of a vehicle component.</param>
        /// <param name="attributeName">Name of an attribute of the <paramref name="componentName"/>.</param>
        /// <param name="value">The new value of the attribute named by <paramref name="attributeName"/> for the component named by <paramref name="componentName"/>. After the call, a call to this instance's <see cref="GetAttribute(string,string)"/> would return exactly this value.</param>
        void SetAttribute(string componentName, string attributeName, string value);
        /// <summary>
        /// Confirms that the current <seealso cref="Dortatro.Zeus.Assessment.Vehicle"/> associated with the VDM has been
        /// cofirmed by the user.
        /// </summary>
        void ConfirmVehicleRecord();
    }
}
