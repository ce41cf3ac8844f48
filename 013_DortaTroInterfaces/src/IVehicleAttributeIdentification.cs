using System;

namespace DortaTro.Interfaces
{
    /// <summary>
    /// Tracks vehicle attribute values per component, optionally narrowed by a VIN mask.
    /// </summary>
    public interface IVehicleAttributeIdentification
    {
        /// <summary>
        /// True when the component's attribute of this type holds the given value. The overload
        /// with a mask also matches against the VIN mask.
        /// </summary>
        bool IsMatch(string componentName, string attributeType, string value);
        bool IsMatch(string componentName, string attributeType, string value, string vinMask);
        /// <summary>
        /// Stores a value for a component and attribute type. Changes raise AttributeChanged.
        /// </summary>
        void SetAttribute(string componentName, string attributeType, string value);
        void SetAttribute(string componentName, string attributeType, string value, string vinMask);
        /// <summary>
        /// ClearAttributes removes every attribute of the component. ClearAttribute removes only
        /// one type.
        /// </summary>
        void ClearAttributes(string componentName);
        void ClearAttribute(string componentName, string attributeType);

        /// <summary>
        /// This is the most basic event to indicate when any VIN attribute value has changed.
        /// It allows the client to iterate all the VIN attributes that it is supposed to care
        /// about and decide if the overall state has changed since the last iteration.
        /// It will not indicate which attribute had changed but it will handle the situation
        /// where a single attribute is updated multiple times rapidly - in this case just
        /// a single event will be raised.  Finally, it will definitely give early enough
        /// notification that clients subscribed to events on various attribute types (e.g.
        /// the enum values as fired by the VIN transmitter or the values as defined in a
        /// VCDS) so that those clients can take appropriate action before the top-level
        /// notfication of arrives.
        /// One example of use is the System Spec Summary page where all system
        /// specifications are reassessed any time any VIN attribute value changes.
        /// </summary>
        event EventHandler AttributeChanged;
    }
}
