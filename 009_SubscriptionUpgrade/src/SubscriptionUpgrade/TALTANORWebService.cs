using System;
using System.ServiceModel;
using SOD.Common;
using SubscriptionUpgrade.OUSWebService;
using SubscriptionUpgrade.ProductUpdateService;

namespace SubscriptionUpgrade
{
    /// <summary>
    /// Talks to the OUS software service (events and error logs) and to the product update
    /// service (the new licence) at the server URL of the program's mode.
    /// </summary>
    internal class TALTANORWebService
    {
        private readonly OUSSoftwareServiceSoapClient _ousClient;
        private readonly ProductUpdateServiceSoapClient _productClient;

        public TALTANORWebService(string url)
        {
            Uri uri = new Uri(url);
            BasicHttpBinding binding = new BasicHttpBinding(uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.MaxReceivedMessageSize = 16 * 1024 * 1024;
            binding.ReaderQuotas.MaxArrayLength = 16 * 1024 * 1024;
            EndpointAddress address = new EndpointAddress(uri);
            _ousClient = new OUSSoftwareServiceSoapClient(binding, address);
            _productClient = new ProductUpdateServiceSoapClient(binding, address);
        }

        /// <summary>
        /// Reports an event of the update run; a failure is only logged.
        /// </summary>
        public void SendEvent<T>(byte[] serial, LicenseFiles licenseFiles, string deviceId, T ousEvent)
        {
            try
            {
                _ousClient.SetOusEvent(serial, licenseFiles == null ? null : licenseFiles.License, DateTime.Now, Convert.ToString(ousEvent));
            }
            catch (Exception ex)
            {
                ErrorLog.LogError(deviceId, "SendEvent(" + ousEvent + "): " + ex.Message);
            }
        }

        /// <summary>
        /// Sends the errors logged for the device; those the server took are removed from the log.
        /// </summary>
        public void SendClientErrors<T>(string deviceId)
        {
            string log = ErrorLog.GetErrors(deviceId);
            if (string.IsNullOrEmpty(log))
                return;
            try
            {
                if (_ousClient.SetOusErrorLog(log))
                    ErrorLog.Clear(deviceId);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks the server for the licence that goes with the new package. Returns null, with the
        /// server's message or the failure in errorMessage, when none is given.
        /// </summary>
        public byte[] RetrieveProductLicense(LicenseRequest request, out string licenseFileName, out string errorMessage)
        {
            licenseFileName = null;
            errorMessage = null;
            try
            {
                ServerResponse response = _productClient.GenerateProductLicense(request);
                if (response == null)
                {
                    errorMessage = "No answer from the server.";
                    return null;
                }
                if (response.ExceptionThrown || response.License == null || response.License.Length == 0)
                {
                    errorMessage = string.IsNullOrEmpty(response.Message) ? "The server returned no licence." : response.Message;
                    return null;
                }
                licenseFileName = response.LicenseFileName;
                return response.License;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }
    }
}
