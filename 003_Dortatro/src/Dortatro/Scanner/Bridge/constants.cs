/*
 * Shared enums and constants for the bridge: VIN summary and message responses both use No 0, Yes
 * 1 and Shutdown 2. Alongside them are menu-filter outcomes, PID buffer limit reasons, Init return
 * codes and the VIN mask characters.
 */
namespace DortaTro.Scanner.Bridge
{
    /// <summary> VIN Summary response from user.  </summary>
    public enum VINSummaryResponse
    {
        No = 0,
        Yes = 1,
        Shutdown = 2,
    }

    public enum MessageScreenResponse
    {
        No = 0,
        Yes = 1,
        Shutdown = 2,
    }

    public enum MenuFilterResponse
    {
        GoBack = 0,
        FilteredHideItem = 1,
        FilteredDisplayItem = 2,
        NoEffect = 3,
        FilteredMultipleMatch = 4,
    }

    public static class StringConstants
    {
        public const string EMPTY_VIN_MASK = "-----------------";
        public const string VIN_MASK_BLANK_CHARACTER = "-";
        public const string VIN_PLACEHOLDER_CHARACTER = "?";
    }

    public enum PidBufferCollectionLimitReason
    { 
        Timeout,
        MemoryLow,
    }

    public enum InitReturnCodes
    {
        Success = 0,
        SSMNotConnected = 1,
        Error = 2,

    }
}
