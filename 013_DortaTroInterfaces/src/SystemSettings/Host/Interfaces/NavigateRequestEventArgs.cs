using System;
using DortaTro.Interfaces.SystemSettings.Host.Interfaces;

namespace DortaTro.Interfaces.SystemSettings.Host.Interfaces
{
    /// <summary>
    /// Event arguments reflecting the desired direction of navigation
    /// </summary>
    public class NavigateRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are readonly, so a handler cannot alter the request seen by later handlers.
        /// </summary>
        private readonly NavigateDirection navigateDirection;
        private readonly bool forceActiveModule;

        /// <summary> Constructor </summary>
        /// <param name="navigateDirection">Desired navigation direction - to or away from the applet</param>
        /// <param name="forceActiveModule">Applet Activated when transitioning from host to SSA, Deactivated when moving back from SSA to host</param>
        public NavigateRequestEventArgs(NavigateDirection navigateDirection, bool forceActiveModule)
        {
            this.navigateDirection = navigateDirection;
            this.forceActiveModule = forceActiveModule;
        }

        /// <summary> NavigationDirection Property </summary>
        public NavigateDirection NavigateDirection { get { return this.navigateDirection; } }
        public bool ForceActiveModule { get { return this.forceActiveModule; } }
    }
}
