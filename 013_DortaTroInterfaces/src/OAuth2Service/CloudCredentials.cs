namespace DortaTro.Interfaces.OAuth2Service
{
    using Newtonsoft.Json;

    /// <summary>
    /// The public interface to the data model that this service uses.
    /// </summary>
    public class CloudCredentials
    {
        /// <summary>
        /// These three values are plain settable strings; this type does no validation or encoding
        /// of them.
        /// </summary>
        public string SerialNumber { get; set; }

        public string PinCode { get; set; }

        public string AccessCode { get; set; }
    }
}
