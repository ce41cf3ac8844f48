namespace TALTANOR.Update
{
    /// <summary>
    /// The package the server offers for a full device upgrade.
    /// </summary>
    public class UpgradeData
    {
        public string Description { get; set; }

        public string DownloadURL { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }

        /// <summary>
        /// The DID of the package.
        /// </summary>
        public string VersionInfo { get; set; }
    }
}
