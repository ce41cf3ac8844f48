/*
 * Lists the business layer's file operations: opening a file, saving the configuration, a single
 * frame, all frames or a snapshot with a description, reading a header and vehicle info, and a
 * completion event for opening and for each save kind.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business.Interfaces
{

  public interface IScopeBusinessFileCommands
  {
    bool OpenFiles(string filename, bool isFactoryMenuPreset);
    void SaveConfiguration(string filename, string description);
    void SaveSingleFrame(string filename, string description);
    void SaveAllFrames(string filename, string description);
    void SaveSnapshot(string filename, string description);
    string ReadHeader(string filename);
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
