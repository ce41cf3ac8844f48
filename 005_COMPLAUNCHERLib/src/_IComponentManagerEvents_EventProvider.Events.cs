namespace COMPLAUNCHERLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event interface's accessors, handed on to the add_/remove_ methods, and the release of
    /// all connections on Dispose or finalization.
    /// </summary>
    internal sealed partial class _IComponentManagerEvents_EventProvider
    {
        event _IComponentManagerEvents_ExitComponentEventHandler _IComponentManagerEvents_Event.ExitComponent
        {
            add { this.add_ExitComponent(value); }
            remove { this.remove_ExitComponent(value); }
        }

        event _IComponentManagerEvents_ShellActivateEventHandler _IComponentManagerEvents_Event.ShellActivate
        {
            add { this.add_ShellActivate(value); }
            remove { this.remove_ShellActivate(value); }
        }

        /// <summary>
        /// Releases the connection point when the provider is collected.
        /// </summary>
        ~_IComponentManagerEvents_EventProvider()
        {
            this.ReleaseConnection();
        }

        private void ReleaseConnection()
        {
            // Serialises the release with other code that locks on this instance.
            lock (this)
            {
                // Every failure is swallowed. An exception escaping the finalizer would end the
                // process.
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        foreach (_IComponentManagerEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            // Each sink's cookie is unadvised before the connection point itself
                            // is released.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        // Nulled so that a second release, e.g. Dispose followed by finalization,
                        // does nothing.
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
