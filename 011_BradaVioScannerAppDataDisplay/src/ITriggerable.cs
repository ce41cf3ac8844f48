namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// A data display whose triggers can take a snapshot: when armed, recording pauses a number
    /// of samples after a trigger fires.
    /// </summary>
    public interface ITriggerable
    {
        bool SnapshotArmed { get; set; }
        int SamplesToTakeAfterTrigger { get; set; }
    }
}
