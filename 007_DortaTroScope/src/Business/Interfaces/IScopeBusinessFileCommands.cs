using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business.Interfaces
{
  // Open Configuration Complete event
  public delegate void OpenConfigurationComplete(object openConfigurationComplete, ConfigurationInformationEventArgs eventArgs);
  /// <summary>
  /// Completion delegates carry no sender, only the result arguments.
  /// </summary>
  public delegate void SaveConfigurationComplete(SaveCompleteEventArgs eventArgs);
  public delegate void SaveSingleFrameComplete(SaveCompleteEventArgs eventArgs);
  public delegate void SaveAllFramesComplete(SaveCompleteEventArgs eventArgs);
  public delegate void SaveSnapshotComplete(SaveCompleteEventArgs eventArgs);

  public interface IScopeBusinessFileCommands
  {
    /// <summary>
    /// Returns a bool success result instead of raising a completion event like the save methods.
    /// </summary>
    bool OpenFiles(string filename, bool isFactoryMenuPreset);
    void SaveConfiguration(string filename, string description);
    void SaveSingleFrame(string filename, string description);
    void SaveAllFrames(string filename, string description);
    void SaveSnapshot(string filename, string description);
    string ReadHeader(string filename);
    /// <summary>
    /// Implementations must assign all three out values before returning.
    /// </summary>
    void GetVehicleInfo(out string year, out string make, out string model);
    ConfigurationSettings ConfigurationSettings { get; }

    // Events
    event OpenConfigurationComplete OnOpenConfigurationComplete;
    event SaveConfigurationComplete OnSaveConfigurationComplete;
    event SaveSingleFrameComplete OnSaveSingleFrameComplete;
    event SaveAllFramesComplete OnSaveAllFramesComplete;
    event SaveSnapshotComplete OnSaveSnapshotComplete;
  }
}
