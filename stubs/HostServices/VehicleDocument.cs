// Stand-in for the larger shell's vehicle document (the work in progress a module records into):
// the sections the scanner module uses (Techview, PCodes, Trace) are kept in memory.
using System;
using System.Collections.Generic;
using Dortatro.Interfaces.VehicleDocument;
using DortaTro.Interfaces.VehicleDocument;

namespace ShopStreamXt.HostServices
{
    internal class VehicleDocument : IVDoc
    {
        private readonly TechviewSection techview = new TechviewSection();
        private readonly PCodesSection pcodes = new PCodesSection();
        private readonly Section trace = new Section("Trace");

        /// <summary>
        /// The sections other than PCodes, Techview and Trace are null in this stub.
        /// </summary>
        public IVDocCVD CVD { get { return null; } }
        public IVDocGeneric Generic { get { return null; } }
        public IVDocMetaAttributes MetaAttributes { get { return null; } }
        /// <summary>
        /// Only Trace entries are counted; new P-codes are not.
        /// </summary>
        public int NewEntryCount { get { return trace.Count; } }
        public IVDocPCodes PCodes { get { return pcodes; } }
        public IVDocTechview Techview { get { return techview; } }
        public IAttachmentFileManager AttachmentAccessor { get { return null; } }
        public IVDocComponentData ComponentDataAccessor { get { return null; } }
        public IVDocGeneric Trace { get { return trace; } }
        public bool IsNew { get; set; }
        public bool IsDirty { get; set; }
        public bool IsConfirmed { get; set; }
        public bool IsActive { get; set; }

        public void Dispose()
        {
        }

        private class TechviewSection : IVDocTechview
        {
            public bool IsDirty { get; set; }
            public int Year { get; set; }
            public string Make { get; set; }
            public string Model { get; set; }
            public string SubModel { get; set; }
            public string Colour { get; set; }
            public string CustomerFirstName { get; set; }
            public string CustomerLastName { get; set; }
            public string CustomerName { get; set; }
            public string TechnicianName { get; set; }
            public string LicenseState { get; set; }
            public string LicensePlate { get; set; }
            public string Notes { get; set; }
            public DateTime? TimeIn { get; set; }
            public string Odometer { get; set; }
            public int OdometerOut { get; set; }
            public bool IsDeleted { get; set; }
            public string VIN { get; set; }
            public string Status { get; set; }
            public string Engine { get; set; }
            public string Title { get; set; }
        }

        private class Section : IVDocGeneric
        {
            private readonly Queue<IVDocEntry> entries = new Queue<IVDocEntry>();

            public Section(string sectionName)
            {
                SectionName = sectionName;
            }

            public bool IsDirty { get { return entries.Count > 0; } }
            public Queue<IVDocEntry> Entries { get { return entries; } }
            public string SectionName { get; set; }
            public int Count { get { return entries.Count; } }

            public void Dispose()
            {
            }
        }

        private class PCodesSection : IVDocPCodes
        {
            /// <summary>
            /// The list starts with one empty batch and nothing here adds another, so CurrentBatch
            /// is always that batch and its Timestamp is the time the document was created.
            /// </summary>
            private readonly List<IPCodeBatch> batches = new List<IPCodeBatch> { new PCodeBatch() };

            public IPCodeBatch CurrentBatch { get { return batches[batches.Count - 1]; } }

            public int PCodeCount
            {
                get
                {
                    int count = 0;
                    foreach (IPCodeBatch batch in batches)
                    {
                        count += batch.PCodes.Count;
                    }
                    return count;
                }
            }

            public int NewPCodeCount
            {
                get
                {
                    int count = 0;
                    foreach (IPCodeBatch batch in batches)
                    {
                        foreach (IPCode code in batch.PCodes)
                        {
                            if (code.IsNew)
                            {
                                count++;
                            }
                        }
                    }
                    return count;
                }
            }

            public List<IPCodeBatch> Batches { get { return batches; } }
            /// <summary>
            /// IsDirty follows the codes marked new, so the provider's Save, which only clears the
            /// document's own IsDirty, leaves it set.
            /// </summary>
            public bool IsDirty { get { return NewPCodeCount > 0; } }

            public void Dispose()
            {
            }
        }

        private class PCodeBatch : IPCodeBatch
        {
            private readonly DateTime timestamp = DateTime.Now;

            public PCodeBatch()
            {
                PCodes = new List<IPCode>();
            }

            public string BatchDescription { get; set; }
            public DateTime Timestamp { get { return timestamp; } }
            public List<IPCode> PCodes { get; set; }

            public void AddPCode(bool isnew, string code, string description)
            {
                PCodes.Add(new PCode(isnew, code, description));
            }
        }

        private class PCode : IPCode
        {
            public PCode(bool isNew, string code, string description)
            {
                IsNew = isNew;
                Code = code;
                Description = description;
            }

            public bool IsNew { get; private set; }
            public string Code { get; private set; }
            public string Description { get; private set; }
        }
    }
}
