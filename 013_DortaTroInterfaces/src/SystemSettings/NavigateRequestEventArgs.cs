/*
 * Immutable event arguments for a navigation request: a direction plus a flag, both set once in
 * the constructor through get-only auto-properties.
 */
using System;

namespace DortaTro.Interfaces.SystemSettings
{
    public class NavigateRequestEventArgs : EventArgs
    {
        #region Constructors and destructor

        public NavigateRequestEventArgs(NavigateDirection navigateDirection, bool forceActiveModule)
        {
            NavigateDirection = navigateDirection;
            ForceActiveModule = forceActiveModule;
        }

        #endregion Constructors and destructor

        #region Properties

        public NavigateDirection NavigateDirection { get; }

        public bool ForceActiveModule { get; }

        #endregion Properties
    }
}
