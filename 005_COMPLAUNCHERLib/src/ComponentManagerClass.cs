/*
 * Declares the managed view of a COM component manager whose methods activate or deactivate a
 * component and hand it a status bar object, and which raises two parameterless events. Callers
 * create it through the ComponentManager interface, which the CoClass attribute maps to
 * ComponentManagerClass. Method calls go into COM through IComponentManager. Event subscriptions
 * on _IComponentManagerEvents_Event are routed by the runtime to
 * _IComponentManagerEvents_EventProvider, which connects to the object's _IComponentManagerEvents
 * connection point.
 */
namespace COMPLAUNCHERLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime creates the COM object from the class Guid, and the ComSourceInterfaces string
    /// names the outgoing interface that the object fires its events on.
    /// </summary>
    [ComImport, Guid("A735399A-F181-435D-A293-411FC9F14679"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("COMPLAUNCHERLib._IComponentManagerEvents\0\0")]
    public class ComponentManagerClass : IComponentManager, ComponentManager, _IComponentManagerEvents_Event
    {
        /// <summary>
        /// These extern runtime methods have no managed body, so each call is forwarded to the COM
        /// object and the signatures must match its definition. Both strings are marshaled as
        /// BSTRs, and every other argument is passed as a 32-bit int.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ActivateComponent([MarshalAs(UnmanagedType.BStr)] string progID, int bBorder, int bAutoGrab, [MarshalAs(UnmanagedType.BStr)] string bstrUserData, int lCompType, int lPropertyType, int hCurrentView, int iApplicationType);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeactivateComponent();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetStatusBar([MarshalAs(UnmanagedType.IUnknown)] object pUnk);

        /// <summary>
        /// Adding or removing a handler here goes through the event provider named on
        /// _IComponentManagerEvents_Event, not through a managed backing field.
        /// </summary>
        public virtual extern event _IComponentManagerEvents_ExitComponentEventHandler ExitComponent;
        public virtual extern event _IComponentManagerEvents_ShellActivateEventHandler ShellActivate;
    }

    /// <summary>
    /// Because this interface shares IComponentManager's Guid and names the class in CoClass, code
    /// can write new ComponentManager() and get a ComponentManagerClass instance.
    /// </summary>
    [ComImport, Guid("57C0A004-C720-481D-A821-B069CD59CFA4"), CoClass(typeof(ComponentManagerClass))]
    public interface ComponentManager : IComponentManager, _IComponentManagerEvents_Event
    {
    }

    /// <summary>
    /// ComEventInterface ties these events to the source interface and to the provider class that
    /// implements their add and remove.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IComponentManagerEvents), typeof(_IComponentManagerEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IComponentManagerEvents_Event
    {
        event _IComponentManagerEvents_ExitComponentEventHandler ExitComponent;
        event _IComponentManagerEvents_ShellActivateEventHandler ShellActivate;
    }

    /// <summary>
    /// As a dual interface, its vtable slots follow declaration order, so members here must not be
    /// reordered even though their DispIds run 1, 3, 2. Late-bound callers use the DispIds instead.
    /// </summary>
    [ComImport, Guid("57C0A004-C720-481D-A821-B069CD59CFA4"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IComponentManager
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void ActivateComponent([MarshalAs(UnmanagedType.BStr)] string progID, int bBorder, int bAutoGrab, [MarshalAs(UnmanagedType.BStr)] string bstrUserData, int lCompType, int lPropertyType, int hCurrentView, int iApplicationType);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeactivateComponent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void SetStatusBar([MarshalAs(UnmanagedType.IUnknown)] object pUnk);
    }

    /// <summary>
    /// The delegate takes no arguments because the COM ExitComponent event carries none.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IComponentManagerEvents_ExitComponentEventHandler();

    /// <summary>
    /// This interface is dispatch-only, so the COM object fires events through IDispatch.Invoke by
    /// DispId: 1 for ExitComponent and 2 for ShellActivate. Sinks must keep these ids.
    /// </summary>
    [ComImport, Guid("43DF41DC-9AB8-4BCF-90A0-64B788B9468B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IComponentManagerEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExitComponent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void ShellActivate();
    }

    [ComVisible(false)]
    public delegate void _IComponentManagerEvents_ShellActivateEventHandler();
}
