namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// The hardware a ScopeSettings was made for. Saved in the configuration files; files saved
    /// without it read back as Unknown.
    /// </summary>
    [Serializable]
    public enum ScopeHardwareType
    {
        ScopeHardwareType_Unknown = 0,
        ScopeHardwareType_NoHardware,
        ScopeHardwareType_Undefined,
        ScopeHardwareType_Simulator,
        ScopeHardwareType_OBDELIA_M2,
        ScopeHardwareType_M4,
        ScopeHardwareType_M5,
        ScopeHardwareType_M6,
        ScopeHardwareType_GEP_2channel,
        ScopeHardwareType_GEP_2_Cap,
    }
}
