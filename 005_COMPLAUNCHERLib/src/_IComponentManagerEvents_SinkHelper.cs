/*
 * Receives calls on the _IComponentManagerEvents interface from the COM object and forwards each
 * one to the delegate it holds. The event provider creates one helper per subscription and fills
 * in one delegate.
 */
namespace COMPLAUNCHERLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IComponentManagerEvents_SinkHelper : _IComponentManagerEvents
    {
        public _IComponentManagerEvents_ExitComponentEventHandler m_ExitComponentDelegate;
        public _IComponentManagerEvents_ShellActivateEventHandler m_ShellActivateDelegate;
        /// <summary>
        /// Cookie from Advise, kept so the provider can Unadvise this helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Does nothing when the helper was made for the other event and so has no ExitComponent
        /// delegate.
        /// </summary>
        public void ExitComponent()
        {
            if (this.m_ExitComponentDelegate != null)
            {
                this.m_ExitComponentDelegate();
            }
        }

        public void ShellActivate()
        {
            if (this.m_ShellActivateDelegate != null)
            {
                this.m_ShellActivateDelegate();
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create helpers.
        /// </summary>
        internal _IComponentManagerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ExitComponentDelegate = null;
            this.m_ShellActivateDelegate = null;
        }
    }
}
