namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
    /// <summary>
    /// Something that can raise alarms on its values.
    /// </summary>
    public interface IAlarmable
    {
    }
}
