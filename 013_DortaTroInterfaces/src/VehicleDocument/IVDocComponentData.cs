using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleDocument
{
    /// <summary>
    /// Per-component attribute sections of a vehicle document. Lookups go by component name, and
    /// AddAttribute creates the section when it is missing.
    /// </summary>
    public interface IVDocComponentData
    {
        /// <summary>
        /// Get-only, so the list reference cannot be replaced. The list itself can still be changed
        /// by anyone holding it.
        /// </summary>
        List<IComponentData> ComponentDataList { get; }

        /// <summary>
        /// Add component attributes to the V-doc meta data.
        /// Creates a new component section if one does not already exist.
        /// </summary>
        void AddAttribute(string componentName, string attributeName, string id, string value, bool displayOnVehicleRecord, bool overwrite);

        /// <summary>
        /// Add component attributes to the V-doc meta data.
        /// </summary>
        void AddAttribute(string componentName, string attributeName, string id, string value, bool displayOnVehicleRecord, bool overwrite, string systemName);

        /// <summary>
        /// Add component attributes as a list of key-value pairs.
        /// </summary>
        void AddAttributeList(string componentName, string attributeName, string systemName, IDictionary<string, string> valuePairs, bool displayOnVehicleRecord, bool overwrite);

        /// <summary>
        /// Get a list of key-value pairs.
        /// </summary>
        IDictionary<string, string> GetAttributeList(string componentName, string attributeName);

        /// <summary>
        /// Checks for a component data with the specified name.
        /// </summary>
        /// <param name="name">The name of the component data to be checked.</param>
        /// <returns>
        /// True if the component data exists.  False if it does not exist.
        /// </returns>
        bool ContainsComponentData(string name);
    }
}
