/*
 * Writes a module's breadcrumbs into whichever vehicle document the accessor holds at the time of
 * each call. Information becomes a timestamped trace entry tagged with the module name, and codes
 * go to the document's current code batch. Each call does nothing when the accessor, the document
 * or the section it needs is null.
 */
using System;
using BradaVio.Interfaces.Module;
using Dortatro.Interfaces.VehicleDocument;
using DortaTro.Interfaces.VehicleDocument;
using ShopStreamXt.ServiceInterfaces.VDoc;

namespace ShopStreamXt.XtUtilities
{
    /// <summary>
    /// Records a module's breadcrumbs into the current vehicle document: trace lines into its
    /// Trace section and trouble codes into its current code batch. With no document open,
    /// nothing is recorded.
    /// </summary>
    public class XtBreadcrumbRecorder : IBreadcrumbRecorder
    {
        private readonly string moduleName;
        /// <summary>
        /// May be null, in which case nothing is ever recorded.
        /// </summary>
        private readonly IVDocAccessor vdocAccessor;

        public XtBreadcrumbRecorder(string moduleName, IVDocAccessor vdocAccessor)
        {
            this.moduleName = moduleName;
            this.vdocAccessor = vdocAccessor;
        }

        public void AddBreadcrumbInformation(string information)
        {
            IVDoc vdoc = CurrentVDoc;
            if (vdoc != null && vdoc.Trace != null)
            {
                // Enqueue keeps trace entries in the order they were recorded.
                vdoc.Trace.Entries.Enqueue(new VDocEntry(moduleName, information));
            }
        }

        public void StartNewCodeBatch(string batchDescription)
        {
            IVDoc vdoc = CurrentVDoc;
            if (vdoc != null && vdoc.PCodes != null && vdoc.PCodes.CurrentBatch != null)
            {
                // Only the current batch's description changes; no new batch is opened here.
                vdoc.PCodes.CurrentBatch.BatchDescription = batchDescription;
            }
        }

        public void AddCode(string code, string description)
        {
            IVDoc vdoc = CurrentVDoc;
            if (vdoc != null && vdoc.PCodes != null && vdoc.PCodes.CurrentBatch != null)
            {
                vdoc.PCodes.CurrentBatch.AddPCode(true, code, description);
            }
        }

        private IVDoc CurrentVDoc
        {
            get { return vdocAccessor == null ? null : vdocAccessor.Current; }
        }

        private class VDocEntry : IVDocEntry
        {
            public VDocEntry(string moduleName, string moduleContent)
            {
                ModuleName = moduleName;
                ModuleContent = moduleContent;
                // Local time at the moment the breadcrumb is recorded.
                TimeStamp = DateTime.Now;
            }

            public string ModuleName { get; set; }
            public string ModuleContent { get; set; }
            public DateTime TimeStamp { get; set; }
        }
    }
}
