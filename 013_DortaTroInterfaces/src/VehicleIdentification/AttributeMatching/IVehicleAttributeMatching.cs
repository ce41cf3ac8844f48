/*
 * Contract for selecting the matching options within a list, for one component name and attribute
 * type.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleIdentification.AttributeMatching
{
    public interface IVehicleAttributeMatching
    {
        void SelectMatching(string componentName, string attributeType, List<IAttributeSelectionOption> options);
    }
}
