using System;

namespace DortaTro.Interfaces.LubeOilFilter
{
    /// <summary>
    /// This interface offers a service to launch the module to deal with Lube Oil Filter resets.
    /// </summary>
    /// <remarks>
    /// The interface is intended to be used in the native execution context the Lube Oil Filter
    /// module is intended for. Refere to the interface provided by the Lube Oil Filter resets
    /// to deal with its external interface.
    /// </remarks>
    public interface ILubeOilFilterService
	{
		/// <summary>
		/// Executes the lube module launch process
		/// </summary>
		/// <param name="showFunctionalReset">
		/// If <c>true</c> the functional reset will be shown, if <c>false</c> only the Fuel Efficiency Predictor will
		/// be shown.
		/// </param>
		/// <param name="exitAction">Action to execute to perform an exit.</param>
		void LaunchLubeOilFilter(bool showFunctionalReset, Action exitAction);
	}
}
