/*
 * Connects managed event handlers to a COM object's connection point for ExitComponent and
 * ShellActivate. Each add looks up the connection point on first use, then advises a new
 * _IComponentManagerEvents_SinkHelper that holds one delegate, and records its cookie. Each remove
 * finds the first helper holding an equal delegate and unadvises it by cookie. When that was the
 * last helper, remove releases the connection point and drops the list, so the next add starts
 * over through Init. Locking on the provider instance serializes all add and remove work.
 */
namespace COMPLAUNCHERLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed partial class _IComponentManagerEvents_EventProvider : _IComponentManagerEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor, this is the source of the connection point that Init looks
        /// up.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, in subscription order. It is null until the
        /// first add and becomes null again after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// This is null before the first add and after the last remove, and add uses that null to
        /// decide whether to run Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint point = null;
            // Interface id of the outgoing interface whose connection point is requested.
            Guid riid = new Guid(new byte[] { 220, 0x41, 0xdf, 0x43, 0xb8, 0x9a, 0xcf, 0x4b, 0x90, 160, 100, 0xb7, 0x88, 0xb9, 70, 0x8b });
            // A failing HRESULT surfaces as an exception here, before either field is assigned, so
            // a later add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            // Starts an empty helper list alongside the newly found connection point.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_ExitComponent(_IComponentManagerEvents_ExitComponentEventHandler handler)
        {
            // Locking on this keeps the null check, Init and the list update atomic against
            // concurrent add and remove calls on the same provider.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IComponentManagerEvents_SinkHelper helper = new _IComponentManagerEvents_SinkHelper();
                int pdwCookie = 0;
                // Each add gets its own sink and cookie, so adding the same handler twice gives
                // two callbacks per event and needs two removes. If Advise throws, the helper is
                // never added to the list.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Only this delegate is set, so this helper's ShellActivate does nothing.
                helper.m_ExitComponentDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        public void add_ShellActivate(_IComponentManagerEvents_ShellActivateEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IComponentManagerEvents_SinkHelper helper = new _IComponentManagerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ShellActivateDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        public _IComponentManagerEvents_EventProvider(object ConnectionPointContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) ConnectionPointContainer;
        }

        public void Dispose()
        {
            this.ReleaseConnection();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removal unadvises only the first helper whose ExitComponent delegate equals handler. A
        /// handler that was never added, or a null list, leaves everything unchanged.
        /// </summary>
        public void remove_ExitComponent(_IComponentManagerEvents_ExitComponentEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt, so a count of 1 means the removed helper was
                    // the last one.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            _IComponentManagerEvents_SinkHelper H = (_IComponentManagerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Helpers created by add_ShellActivate have a null ExitComponent
                            // delegate and are skipped, so neither event can remove the other's
                            // subscriptions.
                            if ((H.m_ExitComponentDelegate != null) && Delegate.Equals(H.m_ExitComponentDelegate, handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie returned by Advise for this helper is what tells the
                                // COM object to stop calling it.
                                this.m_ConnectionPoint.Unadvise(H.m_dwCookie);
                                // For example, with two helpers count is 2, so removing one keeps
                                // the connection. With one helper, the connection point is
                                // released and both fields go back to null, so the next add calls
                                // Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like remove_ExitComponent but matches only on the ShellActivate delegate.
        /// </summary>
        public void remove_ShellActivate(_IComponentManagerEvents_ShellActivateEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            _IComponentManagerEvents_SinkHelper H = (_IComponentManagerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((H.m_ShellActivateDelegate != null) && Delegate.Equals(H.m_ShellActivateDelegate, handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(H.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
