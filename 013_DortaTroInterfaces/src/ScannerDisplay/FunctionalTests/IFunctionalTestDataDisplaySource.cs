using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace DortaTro.Interfaces.ScannerDisplay.FunctionalTests
{
	/// <summary>
	/// Data displayed by this source is based on functional tests, and is responsible for displaying details
	/// to the user of the instructions being executed.
	/// </summary>
	public interface IFunctionalTestDataDisplaySource : IDataDisplaySource
	{
		/// <summary>
		/// Returns the source to its starting state.
		/// </summary>
		void Reset();
		/// <summary>
		/// Moves the displayed position to the given frame.
		/// </summary>
		void SetCurrentSampleNumber(int frame);
		/// <summary>
		/// Replaces the instruction text shown to the user.
		/// </summary>
		void UpdateEnhancedInstructions(string enhancedInstruction);
	}
}
