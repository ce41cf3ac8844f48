using System;

namespace DortaTro.Interfaces.VehicleDocument
{
    /// <summary>
    /// This interface specifies persistence operations
    /// of the VDoc meta data.
    /// </summary>
    public interface IVDocMetaAttributes
    {
        /// <summary> The Local RepairOrderID </summary>
        int LocalRepairOrderID { get; set; }
	    /// <summary>
	    /// Guid that identifies the document globally. It is kept apart from the integer local
	    /// repair order ID above.
	    /// </summary>
	    Guid GlobalVDocID { get; set; }

        DateTime DateCreated { get; set; }

        DateTime DateLastOpened { get; set; }

        DateTime DateLastSaved { get; set; }
		
        bool IsNew { get; set; }

        bool IsDirty { get; set; }
    }
}
