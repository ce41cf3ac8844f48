/*
 * Hosts a COM component manager control in Windows Forms and forwards three calls and two events
 * across it. AxHost calls AttachInterfaces to cast the hosted control to IComponentManager and
 * store it in ocx, and CreateSink to connect a multicaster to the control's event interface;
 * DetachSink disconnects it. The public methods need ocx to be set and throw otherwise. When the
 * control fires an event, the multicaster calls back into the host, which raises the matching .NET
 * event to the handlers subscribed at that moment.
 */
namespace AxCOMPLAUNCHERLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    [System.Windows.Forms.AxHost.ClsidAttribute("{a735399a-f181-435d-a293-411fc9f14679}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEvent("ExitComponent")]
    public class AxComponentManager : AxHost
    {   
        /// <summary>
        /// Set only by AttachInterfaces and null until then, which is what the checks in the public
        /// methods test.
        /// </summary>
        private COMPLAUNCHERLib.IComponentManager ocx;        
        
        private AxComponentManagerEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Holds the connection made in CreateSink so that DetachSink can disconnect the same
        /// multicaster.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        private System.EventHandler ExitComponentEvent;
        
        private System.EventHandler ShellActivateEvent;
        
        /// <summary>
        /// The string passed to the base matches the ClsidAttribute above; AxHost uses it to create
        /// the control.
        /// </summary>
        public AxComponentManager() : 
                base("a735399a-f181-435d-a293-411fc9f14679")
        {
        }
        
        public event System.EventHandler ExitComponent
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
            // don't lose handlers from the combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {    
                ExitComponentEvent += value; 
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {    
                ExitComponentEvent -= value;
            }
        }

        public event System.EventHandler ShellActivate
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {    
                ShellActivateEvent += value; 
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {    
                ShellActivateEvent -= value;
            }
        }
        
        /// <summary>
        /// All eight arguments go to the control unchanged, with no checking of the int values
        /// here.
        /// </summary>
        public virtual void ActivateComponent(string progID, int bBorder, int bAutoGrab, string bstrUserData, int lCompType, int lPropertyType, int hCurrentView, int iApplicationType)
        {
            // A call made before the control is attached throws InvalidActiveXStateException
            // instead of a NullReferenceException.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ActivateComponent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ActivateComponent(progID, bBorder, bAutoGrab, bstrUserData, lCompType, lPropertyType, hCurrentView, iApplicationType);
        }
        
        public virtual void SetStatusBar(object pUnk)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetStatusBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetStatusBar(pUnk);
        }

        public virtual void DeactivateComponent()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeactivateComponent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DeactivateComponent();
        }

        protected override void CreateSink()
        {
            // Create a new Event Multicaster object and hook it up to listen for events from
            // the ActiveX control
            try
            {
                this.eventMulticaster = new AxComponentManagerEventMulticaster(this);
                // Connects the multicaster as the sink for _IComponentManagerEvents; if this
                // throws, cookie keeps its previous value and no events reach the handlers.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(COMPLAUNCHERLib._IComponentManagerEvents));
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Detaches the event mulitcaster object from the current ActiveX Control
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed and cookie is null, the resulting exception is caught here,
                // so detaching never throws.
                this.cookie.Disconnect();
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Cast the AxHost.GetOcx() method to the expected interface.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast throws, ocx keeps its previous value, so the public methods throw
                // InvalidActiveXStateException while it is null.
                this.ocx = ((COMPLAUNCHERLib.IComponentManager)(this.GetOcx()));
            }
            catch (System.Exception ex)
            {
            }
        }
        
        internal void RaiseOnExitComponent(object sender, EventArgs e) 
        {
            // With no subscribed handlers the event is dropped.
            if ((this.ExitComponentEvent != null)) 
            {
                this.ExitComponentEvent(sender, e);
            }
        }

        internal void RaiseOnShellActivate(object sender, EventArgs e) 
        {
            if ((this.ShellActivateEvent != null)) 
            {
                this.ShellActivateEvent(sender, e);
            }
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxComponentManagerEventMulticaster : COMPLAUNCHERLib._IComponentManagerEvents
        {
        /// <summary>
        /// The host whose Raise methods receive every event; the multicaster keeps no other state.
        /// </summary>
        private AxComponentManager parent;

        public AxComponentManagerEventMulticaster(AxComponentManager parent)
        {
            this.parent = parent;
        }

        public virtual void ExitComponent() {
            // The COM event carries no data, so the host is raised as sender with empty EventArgs.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnExitComponent(parent, e);
        }

        public virtual void ShellActivate() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnShellActivate(parent, e);
        }
    }
}
