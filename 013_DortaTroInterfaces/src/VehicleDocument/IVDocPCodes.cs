using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleDocument
{
    /// <summary>
    /// Holds the diagnostic code batches of a document. It is disposable, so its owner must dispose
    /// it.
    /// </summary>
    public interface IVDocPCodes : IDisposable
    {
        /// <summary>
        /// this one is automagical
        /// </summary>
        IPCodeBatch CurrentBatch { get; }

        /// <summary>
        /// this one is live in order to enable the print button when at least one pcode exists
        /// </summary>
        int PCodeCount { get; }

        /// <summary>
        /// This is for report generation to place a star by the new ones.
        /// </summary>
        int NewPCodeCount { get; }

        /// <summary>
        /// Get-only reference to a mutable list. CurrentBatch is exposed on its own, apart from
        /// this list.
        /// </summary>
        List<IPCodeBatch> Batches { get; }

        /// <summary>
        /// Read-only here, so only the implementation can mark or clear it.
        /// </summary>
        bool IsDirty { get; }
    }
}
