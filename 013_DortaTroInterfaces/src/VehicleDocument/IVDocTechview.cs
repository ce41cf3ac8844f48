/*
 * Declares the tech-view record of a vehicle document: vehicle description, customer and
 * technician names, licence details, notes, check-in time, odometer readings, VIN, status and
 * title, with a dirty flag.
 */
using System;

namespace Dortatro.Interfaces.VehicleDocument
{
    public interface IVDocTechview
    {
        bool IsDirty { get; set; }

        int Year { get; set; }

        string Make { get; set; }

        string Model { get; set; }

        string SubModel { get; set; }

        string Colour { get; set; }

        string CustomerFirstName { get; set; }

        string CustomerLastName { get; set; }

        string CustomerName { get; set; }

        string TechnicianName { get; set; }

        string LicenseState { get; set; }

        string LicensePlate { get; set; }

        string Notes { get; set; }

        /// <summary>
        /// Nullable, so a record may hold no check-in time.
        /// </summary>
        DateTime? TimeIn { get; set; }

        /// <summary>
        /// Held as text, while OdometerOut is an int.
        /// </summary>
        string Odometer { get; set; }

        int OdometerOut { get; set; }

        bool IsDeleted { get; set; }

        string VIN { get; set; }

        string Status { get; set; }

        string Engine { get; set; }

        string Title { get; set; }
    }
}
