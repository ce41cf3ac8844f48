namespace DortaTro.Interfaces.ScannerBridge
{
    /// <summary>
    /// These enums have been reserved so they don't clash with the values of other enums which can be used as the code list screen response status
    /// e.g. MenuResponse
    /// </summary>
    public enum CodeListScreenResponse
    {
        /// <summary>
        /// All negative except CodeSelected, so they never collide with MenuResponse Interrupt or
        /// Back. Keep new values below -7.
        /// </summary>
        ContinueSelected = -7,
        LaunchCodeView = -6,
        Refresh = -5,
        SystemSelected = -4,
        Timeout = -3,
        Interrupt = -2,
        NoCodeSelected = -1,

        CodeSelected = 0
    }
}
