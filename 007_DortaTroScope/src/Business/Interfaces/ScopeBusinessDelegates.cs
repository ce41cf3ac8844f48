/*
 * Declares parameterless delegate types for finished file operations, save and show commands, plus
 * PlaybackStatusUpdate, which carries a sender and playback status arguments. None of them returns
 * a value, so a handler reports back only through side effects or, for PlaybackStatusUpdate,
 * through its event arguments.
 */
namespace Dortatro.Scope.Business.Interfaces
{
	public delegate void OpenConfigurationComplete();
	public delegate void SaveConfigurationComplete();
	public delegate void SaveSingleFrameComplete();
	public delegate void SaveAllFramesComplete();
	public delegate void SaveSnapshotComplete();

	public delegate void SaveConfiguration();
	public delegate void SaveSingleFrame();
	public delegate void SaveAllFrames();
	public delegate void SaveSnapshot();

	public delegate void Print();
	public delegate void ShowSetupUnits();
	public delegate void ShowSetupIgnition();
	public delegate void ShowSetupSnapshot();
	public delegate void ShowHelp();
	public delegate void ShowUserManual();
	public delegate void ShowAbout();

	public delegate void PlaybackStatusUpdate(object scopeBusiness, Dortatro.Scope.Common.Library.PlaybackStatusUpdateEventArgs eventArgs);
}
