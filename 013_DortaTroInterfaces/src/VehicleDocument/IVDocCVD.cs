using Prism.Events;
using System;
using System.Collections.Generic;
using DortaTro.Interfaces.VehicleDocument;

namespace Dortatro.Interfaces.VehicleDocument
{
    public interface IVDocCVD
    {
        /// <summary>
        /// Raised with the new VIN so listeners can follow changes.
        /// </summary>
        event EventHandler<DataEventArgs<string>> VINChanged;
        /// <summary>
        /// Raised with the new plate so listeners can follow changes.
        /// </summary>
        event EventHandler<DataEventArgs<string>> LicensePlateChanged;

		/// <summary>
		/// Holds component/attribute pairs that have no fixed property.
		/// </summary>
		List<IExtendable> ExtendedElements { get; }

        string RecID { get; set; }

        string Market { get; set; }

        string GenID { get; set; }

        string IDType { get; set; }

        string Emissions { get; set; }

        /// <summary>
        /// Gets or sets the vehicle identification number (VIN).
        /// </summary>
        /// <remarks>A VIN is usually dictated by the Vehicle Manufacturer.</remarks>
        string VIN { get; set; }

        /// <summary>
        /// Gets or sets the license plate number.
        /// </summary>
        /// <remarks>A LicensePlate Number is usually dictated by a State</remarks>
        string LicensePlate { get; set; }

        /// <summary>
        /// IsInitialised indicates if the initilise method has been called on the document once it is loaded
        /// </summary>
        /// <remarks>Its a private use for the VDoc only</remarks>
        bool IsInitialised { get; set; }

        IBaseAttributes Origin { get; }

        IBaseAttributes Manufacturer { get; }

        IBaseAttributes Year { get; }

        IBaseAttributes Make { get; }

        IBaseAttributes Model { get; }

        IBaseAttributes Submodel { get; }

		IEngine Engine { get; }

		ITransmission Transmission { get; }

        IBody Body { get; }

        bool IsDirty { get; set; }
    

        /// <summary>
        /// Adds an extra component/attribute value outside the fixed properties.
        /// </summary>
        void AddExtendedElement(string componentName, string attributeName, string value);
        string GetExtendedElement(string componentName, string attributeName);
        /// <summary>
        /// Returns every element whose name matches the mask.
        /// </summary>
        Dictionary<string, string> GetMatchedMaskElement(string attributeMask);
        
        void Clear();

        /// <summary>
        /// Looks up one of the IBaseAttributes properties by its name.
        /// </summary>
        IBaseAttributes GetAttribute(string name);
    }
}
