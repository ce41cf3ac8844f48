namespace TALTANOR.Update.Interface
{
    /// <summary>
    /// The state of an updater. The updaters set and read the same states under several names
    /// (getting / GettingUpdate / DOWNLOADING, checkingForUpdate / CheckingForUpdate / CHECKING),
    /// so those names share one value.
    /// </summary>
    public enum UpdateState
    {
        notStarted,
        checkingForUpdate,
        CheckingForUpdate = checkingForUpdate,
        CHECKING = checkingForUpdate,
        getting,
        GettingUpdate = getting,
        DOWNLOADING = getting,
        CheckingOrDownloading,
        APPLYING,
        Ready,
        NONE,
        cancelled,
        ERROR,
        Failed
    }

    /// <summary>
    /// What an update carries and so how it is applied.
    /// </summary>
    public enum PayloadType
    {
        Install,
        Contents,
        Service,
        Image,
        BundleOnly,
        OUS_Reimage,
        TALTANOR_Reimage
    }

    /// <summary>
    /// The server channel updates come from.
    /// </summary>
    public enum UpdateMechanismTypes
    {
        Production,
        Sandbox,
        Development,
        Live,
        Staging,
        CMS_Sandbox,
        RD
    }
}
