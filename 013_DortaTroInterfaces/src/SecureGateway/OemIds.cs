namespace DortaTro.Interfaces.SecureGateway
{
    /// <summary>
    /// List available OemIds for Secure Gateway
    /// </summary>
    public static class OemIds
    {
        /// <summary>
        /// Each value is passed as oemId to ISecureGatewayService.Authenticate and must match
        /// exactly.
        /// </summary>
        public const string FCA = "FCA";
        public const string Renault = "Renault";
        public const string Ford1 = "Ford1";
        public const string FiatEU = "FiatEU";
    }
}
