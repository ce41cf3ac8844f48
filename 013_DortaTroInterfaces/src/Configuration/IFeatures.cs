namespace DortaTro.Interfaces.Configuration
{
    /// <summary>
    /// Describes product account type
    /// </summary>
    public enum AccountType
    {
        /// <summary>
        /// Unknown is 0, so an unset account type reads as Unknown.
        /// </summary>
        Unknown = 0,
        General = 1,
        Aldarel = 2
    }

    /// <summary>
    /// Describes features which can be switched on/off via configuration.
    /// </summary>
    public enum Feature
    {
        /// <summary>
        /// Control of the gateway i.e. can the client application enable/disable Technical Service Bulletins. 
        /// </summary>
        TSB = 0,

        /// <summary>
        /// Control of the gateway i.e. can the client application enable/disable Owner Service Reminders.
        /// </summary>
        OSR = 1,

        /// <summary>
        /// Control of the gateway i.e. can the client application enable/disable Vehicle Service Reminders.
        /// </summary>
        VSR = 2,

        /// <summary>
        /// Feature values are numbered explicitly. Reordering members keeps their numbers, but each
        /// number must stay unique.
        /// </summary>
        CodeVIEW = 3,

        SmartJobs = 4,

        SureTrackDataService = 5,

        M1RepairInformation = 6,

        HaynesPro = 7,

        AutoData = 8,

        TPMS = 9,

        /// <summary>
        /// Explicit numbers continue without gaps up to the last member.
        /// </summary>
        CRP = 10,

        ScannerCategorizedSystemMenu = 11,

        TechWorkbook = 12,

        RecentVehicles = 13,

        AutoAttach = 14,

        CustomMultiGroupPidList = 15,

        WiFiIndicator = 16,

        UserActionTracking = 17,

        WpfPidDataDisplay = 18,

        Adas = 19,

        ISSSecureGateway = 20,

        FiatSecureGateway = 21,

        FordSecureGateway = 22,

        AltusDrive = 23,

        FunctionalTestActivity = 24,

        IDWithCamera = 25,

        A5000Device = 26,

        VinByMode9 = 27,

        AdhocMessaging = 28,

        /// <summary>
        /// The highest value is 29. A new feature takes 30.
        /// </summary>
        L2026 = 29
    }
}
