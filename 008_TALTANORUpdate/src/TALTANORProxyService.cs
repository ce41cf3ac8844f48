/*
 * Wraps a SOAP client for the update proxy service. The ping methods report the application or
 * device version and copy the mode and service version the server returns into shared
 * Common.CommonResources state. The status, registration and license methods build typed requests
 * from the stored market and mode values and the caller's license files, then pass each
 * ServerResponse through BuildUpgradeInfo, which fills an UpgradeInfoEx using small setter
 * helpers. Call failures are logged instead of thrown; most methods then return null, but
 * DevicePing returns a response object either way.
 */
using System;
using System.Reflection;
using TALTANOR.Update.TALTANORProxyWebService;

namespace TALTANOR.Update {
    /// <summary>
    /// Talks to the update proxy web service for pings, subscription status, registration and licenses.
    /// </summary>
    internal class TALTANORProxyService {
        /// <summary>
        /// Created once in the constructor and shared by every call, so all requests go to the same
        /// endpoint.
        /// </summary>
        private TALTANORProxyWebServiceSoapClient client;
        /// <summary>
        /// Sent with every request, together with the market and mode fields below.
        /// </summary>
        private string applicationVersion;
        private string applicationMarket;
        private string applicationMode;

        public TALTANORProxyService(string endpointAddress, string mode, string market) {
            applicationVersion = "";
            applicationMarket = "";
            applicationMode = "";
            // SecurityProtocol is a process-wide setting, so enabling TLS 1.0, 1.1 and 1.2 here
            // affects every HTTPS connection the process opens, not just this client.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            // The endpoint configuration name picks the binding from the application config, and
            // endpointAddress replaces the address given there.
            client = new TALTANORProxyWebServiceSoapClient("TALTANORProxyWebServiceSoap", endpointAddress);
            // Reports the entry assembly's version, which Version.ToString formats as a dotted
            // string of the assembly version's parts.
            applicationVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            // applicationMode is filled from Application_GUID, not from the mode argument.
            applicationMode = Common.CommonResources.Application_GUID;
            applicationMarket = market;
        }

        /// <summary>
        /// Returns null on any failure. On success it records the server's Mode and ServiceVersion
        /// in CommonResources, where other code reads them.
        /// </summary>
        public AppUpdateResponse AppPing() {
            AppUpdateResponse response = new AppUpdateResponse();
            try {
                response = client.AppPing(applicationMarket, "TALTANOR", applicationVersion, applicationMode);
                Common.CommonResources.Application_Mode = response.Mode;
                Common.CommonResources.WebServiceVersion = response.ServiceVersion;
            }
            catch (Exception ex) {
                Common.Logger.WriteLine("TALTANORProxyService.AppPing: An exception occured while attempting to contact the web service " + ex.Message);
                return null;
            }
            return response;
        }

        /// <summary>
        /// If the call throws, the failure is only logged and the default DeviceCheckResponse
        /// created below is returned, so callers get a non-null object either way.
        /// </summary>
        public DeviceCheckResponse DevicePing(string deviceSerial, string deviceType) {
            DeviceCheckResponse response = new DeviceCheckResponse();
            try {
                response = client.DevicePing(deviceSerial, deviceType, "TALTANOR", applicationVersion, applicationMode);
                Common.CommonResources.Application_Mode = response.Mode;
            }
            catch (Exception ex) {
                Common.Logger.WriteLine("TALTANORProxyService.DevicePing: An exception occured while attempting to contact the web service " + ex.Message);
            }

            // A blank service version or "-.-.-" counts as unknown. An extra AppPing then fills it
            // in, and any error from that call is swallowed. Unlike AppPing, this path does not
            // update Application_Mode.
            if (string.IsNullOrWhiteSpace(Common.CommonResources.WebServiceVersion) || Common.CommonResources.WebServiceVersion.Equals("-.-.-")) {
                try {
                    Common.CommonResources.WebServiceVersion = client.AppPing(applicationMarket, "TALTANOR", applicationVersion, applicationMode).ServiceVersion;
                }
                catch {
                }
            }
            return response;
        }

        /// <summary>
        /// didStartWith is not sent to the server; it only passes through to the result. A null
        /// licenseFiles throws inside the try, so it is logged and null is returned.
        /// </summary>
        public UpgradeInfoEx GetDeviceStatus(byte[] serial, SOD.Common.LicenseFiles licenseFiles, string didStartWith, bool isManualCheck) {
            try {
                StatusCheckRequest request = new StatusCheckRequest();
                request.ApplicationMarket = applicationMarket;
                request.ApplicationMode = applicationMode;
                request.ApplicationName = "TALTANOR";
                request.BuildFile = licenseFiles.BuildFile;
                request.IsManualCheck = isManualCheck;
                request.LicenseFile = licenseFiles.License;
                request.LicenseFileName = licenseFiles.LicenseFileName;
                request.Serial = serial;

                ServerResponse response = client.GetProductUpgradePackage(request);
                // When the server omits a license file name, the result keeps the name that was
                // sent in the request.
                if (string.IsNullOrWhiteSpace(response.LicenseFileName)) {
                    response.LicenseFileName = licenseFiles.LicenseFileName;
                }
                return BuildUpgradeInfo(response, didStartWith);
            }
            catch (Exception ex) {
                Common.Logger.WriteLine("TALTANOREuroSubscription.getDeviceStatus: An exception occured while attempting to contact the subscription service " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Customer details are copied by ToCustomerInfo inside the try, so a null upgradeInfo or
        /// CustomerInfo is logged and yields null instead of throwing.
        /// </summary>
        public UpgradeInfoEx SendRegistrationInfo(UpgradeInfoEx upgradeInfo, byte[] serial, SOD.Common.LicenseFiles licenseFiles) {
            try {
                CustomerInfo customer = ToCustomerInfo(upgradeInfo);
                RegistrationRequest request = new RegistrationRequest();
                request.ApplicationMarket = applicationMarket;
                request.ApplicationMode = applicationMode;
                request.ApplicationName = "TALTANOR";
                request.BuildFile = licenseFiles.BuildFile;
                request.LicenseFile = licenseFiles.License;
                request.LicenseFileName = licenseFiles.LicenseFileName;
                request.Serial = serial;
                request.Customer = customer;

                ServerResponse response = client.DoRegistration(request);
                return BuildUpgradeInfo(response, upgradeInfo.DidStartWith);
            }
            catch (Exception ex) {
                Common.Logger.WriteLine("TALTANOREuroSubscription.sendRegistrationInfo: An exception occured while attempting to contact the subscription service " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Sends both the current and new license files. It also sends upgradeInfo.BundleToken,
        /// which BuildUpgradeInfo fills only when an earlier response carried a Bundle.
        /// </summary>
        public UpgradeInfoEx GetNewLicense(byte[] serial, SOD.Common.LicenseFiles currentFiles, SOD.Common.LicenseFiles newFiles, UpgradeInfoEx upgradeInfo) {
            try {
                LicenseRequest request = new LicenseRequest();
                request.ApplicationMarket = applicationMarket;
                request.ApplicationMode = applicationMode;
                request.ApplicationName = "TALTANOR";
                request.BuildFile = currentFiles.BuildFile;
                request.LicenseFile = currentFiles.License;
                request.LicenseFileName = currentFiles.LicenseFileName;
                request.Serial = serial;
                request.NewBuildFile = newFiles.BuildFile;
                request.NewLicense = newFiles.License;
                request.NewLicenseName = newFiles.LicenseFileName;
                request.Token = upgradeInfo.BundleToken;

                ServerResponse response = client.GenerateProductLicense(request);
                return BuildUpgradeInfo(response, upgradeInfo.DidStartWith);
            }
            catch (Exception ex) {
                Common.Logger.WriteLine("TALTANOREuroSubscription.getNewLicense: An exception occured while attempting to contact the subscription service " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Reports an upgrade outcome without returning anything; failures are only written to the
        /// log.
        /// </summary>
        public void SendUpgradeResult(byte[] serial, string productName, string fromVersion, string toVersion, string upgradeType) {
            try {
                UpgradeProgresRequest request = new UpgradeProgresRequest() {
                    ApplicationMarket = applicationMarket,
                    ApplicationMode = applicationMode,
                    ApplicationName = "TALTANOR",
                    ProductName = productName,
                    Serial = serial,
                    UpgradeFromVersion = fromVersion,
                    UpgradeToVersion = toVersion,
                    UpgradeType = upgradeType
                };
                client.ReportUpgradeProgress(request);
            }
            catch (Exception ex) {
                Common.Logger.WriteLine("TALTANOREuroSubscription.sendUpgradeResult: An exception occured while attempting to contact the subscription service " + ex.Message);
            }
        }

        /// <summary>
        /// Never returns null. A null response gives an UpgradeInfoEx that holds only an Error and
        /// DidStartWith. A server-flagged exception gives an Error and an unknown subscription
        /// status. Otherwise message, status, license and action are filled in that order.
        /// </summary>
        private UpgradeInfoEx BuildUpgradeInfo(ServerResponse response, string didStartWith) {
            UpgradeInfoEx info = new UpgradeInfoEx();
            info.DidStartWith = didStartWith;

            if (response != null) {
                if (response.ExceptionThrown) {
                    HandleServerException(info, response);
                }
                else {
                    SetServerMessage(info, response);
                    SetSubscriptionStatus(info, response);
                    SetLicenseInfo(info, response);

                    // Register sets only RequireRegistration. Only Continue and Stop reach
                    // SetUpdateAction, so any other action value leaves every action flag
                    // untouched.
                    if (response.Action == UpdateAction.Register) {
                        info.RequireRegistration = true;
                    }
                    else if (response.Action == UpdateAction.Continue || response.Action == UpdateAction.Stop) {
                        SetUpdateAction(info, response);
                    }
                }
                // Mode is copied for both non-null branches, including when the server flagged an
                // exception.
                Common.CommonResources.Application_Mode = response.Mode;
            }
            else {
                info.Error = new InvalidOperationException(TALTANOR.Update.Properties.Update_Resources.Text_WS_Server_Error);
            }

            return info;
        }

        /// <summary>
        /// Sets a generic error rather than using the server's text; the server message goes only
        /// to the log.
        /// </summary>
        private void HandleServerException(UpgradeInfoEx info, ServerResponse response) {
            info.Error = new InvalidOperationException(TALTANOR.Update.Properties.Update_Resources.Text_WS_Server_Error);
            info.SubscriptionStatus = TALTANOR.Update.Properties.Update_Resources.Text_UnknownSubscriptionStatus;
            Common.Logger.WriteLine("TALTANOREuroSubscription.determineAction: The subscription service indicated an exception-" + response.Message);
        }

        /// <summary>
        /// A bundle takes priority. When one is present, the method returns early and
        /// RequireServiceUpgrade stays unset even if AllowSRUpdate is true.
        /// </summary>
        private void SetUpdateAction(UpgradeInfoEx info, ServerResponse response) {
            info.Continue = response.Action == UpdateAction.Continue;
            info.Stop = response.Action == UpdateAction.Stop;

            if (response.Bundle != null) {
                SetBundleInfo(info, response);
                return;
            }

            if (response.AllowSRUpdate) {
                info.RequireServiceUpgrade = true;
                info.SRUrl = response.SrConfigurationUrl;
            }
        }

        /// <summary>
        /// Any bundle means a full upgrade. The bundle's token is stored so that a later
        /// GetNewLicense call can send it back.
        /// </summary>
        private static void SetBundleInfo(UpgradeInfoEx info, ServerResponse response) {
            info.RequireFullUpgrade = true;
            info.UpgradeInfo = new UpgradeData();
            info.UpgradeInfo.Description = response.Bundle.Description;
            info.UpgradeInfo.DownloadURL = response.Bundle.DownloadURL;
            info.UpgradeInfo.FileName = response.Bundle.PackageName;
            info.UpgradeInfo.FileSize = response.Bundle.PackageSize;
            info.UpgradeInfo.VersionInfo = response.Bundle.Version;
            info.BundleToken = response.Bundle.Token;
            info.OUSUpgrade = response.Bundle.OUSPackage;
        }

        /// <summary>
        /// License data is copied only when LicenseChanged is true; otherwise info.License and
        /// LicenseFileName keep their defaults.
        /// </summary>
        private void SetLicenseInfo(UpgradeInfoEx info, ServerResponse response) {
            info.RequireLicenseUpdate = response.LicenseChanged;
            if (info.RequireLicenseUpdate) {
                info.License = response.License;
                info.LicenseFileName = response.LicenseFileName;
            }
        }

        /// <summary>
        /// Example: Message "A" and StatusChangedMessage "B" give "B", a blank line, then "A", with
        /// ShowMessage true. Message "A" alone gives "A", and ShowMessage is not set here.
        /// </summary>
        private void SetServerMessage(UpgradeInfoEx info, ServerResponse response) {
            if (!string.IsNullOrEmpty(response.Message)) {
                info.ServerMessage = response.Message;
            }

            if (!string.IsNullOrEmpty(response.StatusChangedMessage)) {
                info.ShowMessage = true;
                if (!string.IsNullOrEmpty(info.ServerMessage)) {
                    info.ServerMessage = response.StatusChangedMessage + Environment.NewLine + Environment.NewLine + info.ServerMessage;
                    return;
                }
                info.ServerMessage = response.StatusChangedMessage;
            }
        }

        /// <summary>
        /// An empty status leaves whatever value info already holds, so the unknown-status text is
        /// not applied here.
        /// </summary>
        private void SetSubscriptionStatus(UpgradeInfoEx info, ServerResponse response) {
            if (!string.IsNullOrEmpty(response.SubscriptionStatus)) {
                info.SubscriptionStatus = response.SubscriptionStatus;
            }
        }

        /// <summary>
        /// A field-by-field copy into the service's own CustomerInfo type. It throws if
        /// info.CustomerInfo is null, and SendRegistrationInfo catches that.
        /// </summary>
        private CustomerInfo ToCustomerInfo(UpgradeInfoEx info) {
            return new CustomerInfo() {
                Address1 = info.CustomerInfo.Address1,
                Address2 = info.CustomerInfo.Address2,
                City = info.CustomerInfo.City,
                Country = info.CustomerInfo.Country,
                DistributorCode = info.CustomerInfo.DistributorCode,
                Email = info.CustomerInfo.Email,
                FaxNumber = info.CustomerInfo.FaxNumber,
                FirstName = info.CustomerInfo.FirstName,
                LastName = info.CustomerInfo.LastName,
                PhoneNumber = info.CustomerInfo.PhoneNumber,
                PostalCode = info.CustomerInfo.PostalCode,
                ProvinceStateRegion = info.CustomerInfo.ProvinceStateRegion,
                ShopName = info.CustomerInfo.ShopName
            };
        }
    }
}
