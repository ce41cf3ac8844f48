/*
 * Declares the TraceForm.Type enumeration inside one part of the partial TraceForm class, naming
 * five per-trace setting kinds from Enabled through Filter.
 */
using System;
using System.Windows.Forms;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Properties;

namespace Dortatro.Scope.Presentation.Scope.Trace
{
    #region Class TraceForm

    public partial class TraceForm : Form
    {
        public enum Type
        {
            Enabled,
            Inverted,
            Coupling,
            PeakDetected,
            Filter
        };
    }

    #endregion Class TraceForm

}
