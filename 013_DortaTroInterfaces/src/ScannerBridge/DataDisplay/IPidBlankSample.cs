namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{   
    /// <summary>
    /// This is a special type of IPidSample that when the value is reported as 0.0, it is interpreted
    /// as there is no data for the given pid.  This is intended for use with PidAllData updates, 
    /// so the application can sync data.  It also ensures that Printouts will be reported equally 
    /// on a per frame basis for those scanners that do not report simultaneous PID values.
    /// </summary>
    public interface IPidBlankSample : IPidSample
    {
        double Value { get; }
    }
}
