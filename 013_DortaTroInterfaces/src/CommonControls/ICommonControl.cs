using System;
using System.Windows.Forms;

namespace DortaTro.Interfaces.CommonControls
{
    /// <summary>
    /// Interface abstraction for some common controls
    /// </summary>
    public interface ICommonControl : IDisposable
    {
        /// <summary>
        /// Windows forms control
        /// </summary>
        Control Control { get; }
    }
}
