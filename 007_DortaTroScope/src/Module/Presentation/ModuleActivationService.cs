/*
 * Declares a three-state DeviceStatus enum and the ModuleActivationStatusChange delegate. The
 * delegate's bool signature matches IScopeHardware.ScopeController_OnActivationStatusChange.
 */
using DortaTro.Interfaces.PeripheralManager;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Data;
using Dortatro.Scope.Data.Interfaces;
using Dortatro.Scope.Hardware.Interface;

namespace Dortatro.Scope.Module.Presentation
{
	#region Enums
	public enum DeviceStatus
	{
		DeviceInitiated,
		DeviceArrived,
		DeviceRemoved
	}
	#endregion
	#region Delegates
	public delegate void ModuleActivationStatusChange(bool isActivated);
	#endregion
}
