/*
 * Declares an internal parameterless delegate type, visible only inside this assembly, for layer
 * event notification.
 */
using CyUSB;
using SOEM = Dortatro.Scope.Common.Library;
using SODI = Dortatro.Scope.Data.Interfaces;
using SOHI = Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;


namespace Dortatro.Scope.Hardware.Dortatro
{
	internal delegate void CyUsbLayerEventDelagate();
}
