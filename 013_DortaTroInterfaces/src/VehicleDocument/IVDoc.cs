using System;
using DortaTro.Interfaces.VehicleDocument;

namespace Dortatro.Interfaces.VehicleDocument
{
    /// <summary>
    /// The root element of the original Vehicle Document. Child elements in the original document
    /// consist of elements from VDocProfessionalCollection which is the next level on the tree
    /// and the element of VDocGeneric. This implementation follows the original design.
    /// The original VehicleDocument is derived from the Vehicle Database.
    /// </summary>
    /// <remarks></remarks>
    public interface IVDoc : IDisposable
    {
		/// <summary>
		/// Holds the core vehicle identification data for the document.
		/// </summary>
		IVDocCVD CVD { get; }

        IVDocGeneric Generic { get; }

        IVDocMetaAttributes MetaAttributes { get; }

        /// <summary>
        /// NewEntryCount
        /// ComponentNameCount may fluctuate.
        /// New ComponentNames such as "ElementMTECH" may be specific to some VehicleDocuments
        /// </summary>
        /// <remarks></remarks>
        int NewEntryCount { get; }

        IVDocPCodes PCodes { get; }

        IVDocTechview Techview { get; }

        IAttachmentFileManager AttachmentAccessor { get; }

	    IVDocComponentData ComponentDataAccessor { get; }

        /// <summary>
        /// Same type as Generic, but kept as a separate trace section.
        /// </summary>
        IVDocGeneric Trace { get; }

        /// <summary>
        /// True for a document that has not yet been stored.
        /// </summary>
        bool IsNew { get; }

        /// <summary>
        /// Set when the document changes, so callers know it must be saved.
        /// </summary>
        bool IsDirty { get; set; }

        /// <summary>
        /// A confirmed record is kept rather than discarded as tentative.
        /// </summary>
        bool IsConfirmed { get; set; }

        /// <summary>
        /// Backward compatiblitly version of IsConfirmed that cam be used prior to data version 0.62
        /// </summary>
        /// <remarks></remarks>
        bool IsActive { get; set; }
    }
}
