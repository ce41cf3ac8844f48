namespace DortaTro.Interfaces.ScannerBridge
{
    /// <summary>
    /// Values for CodeListScreenResponse should not be used for MenuResponse
    /// see: CodeListScreenResponse
    /// </summary>
    public enum MenuResponse
    {
        /// <summary>
        /// Special selections use high values far above item indexes.
        /// </summary>
        Interrupt = -2,
        Back = -1,
        ItemSelected = 0,

        FunctionalResetSelected = 65281,
        TPMSSelected = 65282
    }

}
