namespace DortaTro.Interfaces.OAuth2Service
{
    /// <summary>
    /// The various Data Sources available for S&SG Service
    /// </summary>
    public class ServiceDataSource
    {
        /// <summary>
        /// These strings are compared or sent as they stand, so changing their spelling or case
        /// changes which data source is picked.
        /// </summary>
        public const string DataSourceProduction = "production";
        public const string DataSourceSandbox = "sandbox";
        public const string DataSourceStaging = "staging";
        public const string DataSourceMockSecureGateway = "mocksgw";

    }
}
