using System.Linq;

namespace DortaTro.Interfaces.Host
{
    /// <summary>
    /// Eventargs for module changing event.
    /// </summary>
    public class ModuleChangingEventArgs :  System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Either module may be null; nothing here checks them, and a handler can only veto the
        /// change through Cancel.
        /// </summary>
        private IAtlasModule changingFrom;
        private IAtlasModule changingTo;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="changingFrom">module that is changing from</param>
        /// <param name="changingTo">module that is changing to</param>
        public ModuleChangingEventArgs(IAtlasModule changingFrom, IAtlasModule changingTo)
        {
            this.changingFrom = changingFrom;
            this.changingTo = changingTo;
        }

        /// <summary>
        /// Get the module currently being changed.
        /// </summary>
        public IAtlasModule ChangingFrom
        {
            get { return this.changingFrom; }
        }

        /// <summary>
        /// Gets the module being changed to.
        /// </summary>
        public IAtlasModule ChangingTo
        {
            get { return this.changingTo; }
        }
    }
}
