namespace OnlineUpdateService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceContractSoap", Namespace="http://vendor.example")]
    public class BradavioWebserviceProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback AppPingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DevicePingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback BuildNewLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadRegistrationInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogUpdateResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatusOperationCompleted;

		///<remarks/>
		public BradavioWebserviceProxy(string url)
        {
			this.Url = url; 
        }
        
        /// <remarks/>
        public event AppPingCompletedEventHandler AppPingCompleted;

		/// <remarks/>
        public event DevicePingCompletedEventHandler DevicePingCompleted;

		/// <remarks/>
        public event GetDeviceStatusCompletedEventHandler GetDeviceStatusCompleted;

		/// <remarks/>
        public event BuildNewLicenseCompletedEventHandler BuildNewLicenseCompleted;

		/// <remarks/>
        public event UploadRegistrationInfoCompletedEventHandler UploadRegistrationInfoCompleted;

		/// <remarks/>
        public event LogUpdateResultCompletedEventHandler LogUpdateResultCompleted;

		/// <remarks/>
        public event GetDeviceInfoCompletedEventHandler GetDeviceInfoCompleted;

		/// <remarks/>
        public event GetStatusCompletedEventHandler GetStatusCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://vendor.example/AppPing", RequestNamespace="http://vendor.example", ResponseNamespace="http://vendor.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AppUpdateResponse AppPing(string appLanguage, string clientName, string clientVersion, string appMode) {
            object[] results = this.Invoke("AppPing", new object[] {
                        appLanguage,
                        clientName,
                        clientVersion,
                        appMode});
            return ((OnlineUpdateService.AppUpdateResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAppPing(string appLanguage, string clientName, string clientVersion, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AppPing", new object[] {
                        appLanguage,
                        clientName,
                        clientVersion,
                        appMode}, callback, asyncState);
        }
        
        /// <remarks/>
        public OnlineUpdateService.AppUpdateResponse EndAppPing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OnlineUpdateService.AppUpdateResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AppPingAsync(string appLanguage, string clientName, string clientVersion, string appMode) {
            this.AppPingAsync(appLanguage, clientName, clientVersion, appMode, null);
        }
        
        /// <remarks/>
        public void AppPingAsync(string appLanguage, string clientName, string clientVersion, string appMode, object userState) {
            if ((this.AppPingOperationCompleted == null)) {
                this.AppPingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppPingOperationCompleted);
            }
            this.InvokeAsync("AppPing", new object[] {
                        appLanguage,
                        clientName,
                        clientVersion,
                        appMode}, this.AppPingOperationCompleted, userState);
        }
        
        private void OnAppPingOperationCompleted(object arg) {
            if ((this.AppPingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppPingCompleted(this, new AppPingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://vendor.example/DevicePing", RequestNamespace="http://vendor.example", ResponseNamespace="http://vendor.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeviceCheckResponse DevicePing(string language, string platform, string clientName, string clientVersion, string appMode) {
            object[] results = this.Invoke("DevicePing", new object[] {
                        language,
                        platform,
                        clientName,
                        clientVersion,
                        appMode});
            return ((OnlineUpdateService.DeviceCheckResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDevicePing(string language, string platform, string clientName, string clientVersion, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DevicePing", new object[] {
                        language,
                        platform,
                        clientName,
                        clientVersion,
                        appMode}, callback, asyncState);
        }
        
        /// <remarks/>
        public OnlineUpdateService.DeviceCheckResponse EndDevicePing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OnlineUpdateService.DeviceCheckResponse)(results[0]));
        }
        
        /// <remarks/>
        public void DevicePingAsync(string language, string platform, string clientName, string clientVersion, string appMode) {
            this.DevicePingAsync(language, platform, clientName, clientVersion, appMode, null);
        }
        
        /// <remarks/>
        public void DevicePingAsync(string language, string platform, string clientName, string clientVersion, string appMode, object userState) {
            if ((this.DevicePingOperationCompleted == null)) {
                this.DevicePingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDevicePingOperationCompleted);
            }
            this.InvokeAsync("DevicePing", new object[] {
                        language,
                        platform,
                        clientName,
                        clientVersion,
                        appMode}, this.DevicePingOperationCompleted, userState);
        }
        
        private void OnDevicePingOperationCompleted(object arg) {
            if ((this.DevicePingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DevicePingCompleted(this, new DevicePingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://vendor.example/GetDeviceStatus", RequestNamespace="http://vendor.example", ResponseNamespace="http://vendor.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerResponse GetDeviceStatus([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] serial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] license, string appLanguage, string appMode) {
            object[] results = this.Invoke("GetDeviceStatus", new object[] {
                        serial,
                        license,
                        appLanguage,
                        appMode});
            return ((OnlineUpdateService.ServerResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDeviceStatus(byte[] serial, byte[] license, string appLanguage, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceStatus", new object[] {
                        serial,
                        license,
                        appLanguage,
                        appMode}, callback, asyncState);
        }
        
        /// <remarks/>
        public OnlineUpdateService.ServerResponse EndGetDeviceStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OnlineUpdateService.ServerResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetDeviceStatusAsync(byte[] serial, byte[] license, string appLanguage, string appMode) {
            this.GetDeviceStatusAsync(serial, license, appLanguage, appMode, null);
        }
        
        /// <remarks/>
        public void GetDeviceStatusAsync(byte[] serial, byte[] license, string appLanguage, string appMode, object userState) {
            if ((this.GetDeviceStatusOperationCompleted == null)) {
                this.GetDeviceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceStatusOperationCompleted);
            }
            this.InvokeAsync("GetDeviceStatus", new object[] {
                        serial,
                        license,
                        appLanguage,
                        appMode}, this.GetDeviceStatusOperationCompleted, userState);
        }
        
        private void OnGetDeviceStatusOperationCompleted(object arg) {
            if ((this.GetDeviceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceStatusCompleted(this, new GetDeviceStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://vendor.example/BuildNewLicense", RequestNamespace="http://vendor.example", ResponseNamespace="http://vendor.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerResponse BuildNewLicense([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] serial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] currentLicense, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] newLicense, string appLanguage, string appMode) {
            object[] results = this.Invoke("BuildNewLicense", new object[] {
                        serial,
                        currentLicense,
                        newLicense,
                        appLanguage,
                        appMode});
            return ((OnlineUpdateService.ServerResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBuildNewLicense(byte[] serial, byte[] currentLicense, byte[] newLicense, string appLanguage, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BuildNewLicense", new object[] {
                        serial,
                        currentLicense,
                        newLicense,
                        appLanguage,
                        appMode}, callback, asyncState);
        }
        
        /// <remarks/>
        public OnlineUpdateService.ServerResponse EndBuildNewLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OnlineUpdateService.ServerResponse)(results[0]));
        }
        
        /// <remarks/>
        public void BuildNewLicenseAsync(byte[] serial, byte[] currentLicense, byte[] newLicense, string appLanguage, string appMode) {
            this.BuildNewLicenseAsync(serial, currentLicense, newLicense, appLanguage, appMode, null);
        }
        
        /// <remarks/>
        public void BuildNewLicenseAsync(byte[] serial, byte[] currentLicense, byte[] newLicense, string appLanguage, string appMode, object userState) {
            if ((this.BuildNewLicenseOperationCompleted == null)) {
                this.BuildNewLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBuildNewLicenseOperationCompleted);
            }
            this.InvokeAsync("BuildNewLicense", new object[] {
                        serial,
                        currentLicense,
                        newLicense,
                        appLanguage,
                        appMode}, this.BuildNewLicenseOperationCompleted, userState);
        }
        
        private void OnBuildNewLicenseOperationCompleted(object arg) {
            if ((this.BuildNewLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BuildNewLicenseCompleted(this, new BuildNewLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://vendor.example/UploadRegistrationInfo", RequestNamespace="http://vendor.example", ResponseNamespace="http://vendor.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerResponse UploadRegistrationInfo([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] serial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] license, CustomerInfo customerInfo, string appLanguage, string appMode) {
            object[] results = this.Invoke("UploadRegistrationInfo", new object[] {
                        serial,
                        license,
                        customerInfo,
                        appLanguage,
                        appMode});
            return ((OnlineUpdateService.ServerResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadRegistrationInfo(byte[] serial, byte[] license, CustomerInfo customerInfo, string appLanguage, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadRegistrationInfo", new object[] {
                        serial,
                        license,
                        customerInfo,
                        appLanguage,
                        appMode}, callback, asyncState);
        }
        
        /// <remarks/>
        public OnlineUpdateService.ServerResponse EndUploadRegistrationInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OnlineUpdateService.ServerResponse)(results[0]));
        }
        
        /// <remarks/>
        public void UploadRegistrationInfoAsync(byte[] serial, byte[] license, CustomerInfo customerInfo, string appLanguage, string appMode) {
            this.UploadRegistrationInfoAsync(serial, license, customerInfo, appLanguage, appMode, null);
        }
        
        /// <remarks/>
        public void UploadRegistrationInfoAsync(byte[] serial, byte[] license, CustomerInfo customerInfo, string appLanguage, string appMode, object userState) {
            if ((this.UploadRegistrationInfoOperationCompleted == null)) {
                this.UploadRegistrationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadRegistrationInfoOperationCompleted);
            }
            this.InvokeAsync("UploadRegistrationInfo", new object[] {
                        serial,
                        license,
                        customerInfo,
                        appLanguage,
                        appMode}, this.UploadRegistrationInfoOperationCompleted, userState);
        }
        
        private void OnUploadRegistrationInfoOperationCompleted(object arg) {
            if ((this.UploadRegistrationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadRegistrationInfoCompleted(this, new UploadRegistrationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://vendor.example/LogUpdateResult", RequestNamespace="http://vendor.example", ResponseNamespace="http://vendor.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LogUpdateResult([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] serial, string platform, string bundleFrom, string bundleTo, string upgradeType, string appLanguage, string appMode) {
            this.Invoke("LogUpdateResult", new object[] {
                        serial,
                        platform,
                        bundleFrom,
                        bundleTo,
                        upgradeType,
                        appLanguage,
                        appMode});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogUpdateResult(byte[] serial, string platform, string bundleFrom, string bundleTo, string upgradeType, string appLanguage, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LogUpdateResult", new object[] {
                        serial,
                        platform,
                        bundleFrom,
                        bundleTo,
                        upgradeType,
                        appLanguage,
                        appMode}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndLogUpdateResult(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void LogUpdateResultAsync(byte[] serial, string platform, string bundleFrom, string bundleTo, string upgradeType, string appLanguage, string appMode) {
            this.LogUpdateResultAsync(serial, platform, bundleFrom, bundleTo, upgradeType, appLanguage, appMode, null);
        }
        
        /// <remarks/>
        public void LogUpdateResultAsync(byte[] serial, string platform, string bundleFrom, string bundleTo, string upgradeType, string appLanguage, string appMode, object userState) {
            if ((this.LogUpdateResultOperationCompleted == null)) {
                this.LogUpdateResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogUpdateResultOperationCompleted);
            }
            this.InvokeAsync("LogUpdateResult", new object[] {
                        serial,
                        platform,
                        bundleFrom,
                        bundleTo,
                        upgradeType,
                        appLanguage,
                        appMode}, this.LogUpdateResultOperationCompleted, userState);
        }
        
        private void OnLogUpdateResultOperationCompleted(object arg) {
            if ((this.LogUpdateResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogUpdateResultCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://vendor.example/GetDeviceInfo", RequestNamespace="http://vendor.example", ResponseNamespace="http://vendor.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NameValuePair[] GetDeviceInfo(string serial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] iv, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] credential) {
            object[] results = this.Invoke("GetDeviceInfo", new object[] {
                        serial,
                        iv,
                        credential});
            return ((OnlineUpdateService.NameValuePair[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDeviceInfo(string serial, byte[] iv, byte[] credential, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceInfo", new object[] {
                        serial,
                        iv,
                        credential}, callback, asyncState);
        }
        
        /// <remarks/>
        public OnlineUpdateService.NameValuePair[] EndGetDeviceInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OnlineUpdateService.NameValuePair[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDeviceInfoAsync(string serial, byte[] iv, byte[] credential) {
            this.GetDeviceInfoAsync(serial, iv, credential, null);
        }
        
        /// <remarks/>
        public void GetDeviceInfoAsync(string serial, byte[] iv, byte[] credential, object userState) {
            if ((this.GetDeviceInfoOperationCompleted == null)) {
                this.GetDeviceInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceInfoOperationCompleted);
            }
            this.InvokeAsync("GetDeviceInfo", new object[] {
                        serial,
                        iv,
                        credential}, this.GetDeviceInfoOperationCompleted, userState);
        }
        
        private void OnGetDeviceInfoOperationCompleted(object arg) {
            if ((this.GetDeviceInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceInfoCompleted(this, new GetDeviceInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://vendor.example/GetStatus", RequestNamespace="http://vendor.example", ResponseNamespace="http://vendor.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetStatus() {
            object[] results = this.Invoke("GetStatus", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetStatus(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStatus", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetStatusAsync() {
            this.GetStatusAsync(null);
        }
        
        /// <remarks/>
        public void GetStatusAsync(object userState) {
            if ((this.GetStatusOperationCompleted == null)) {
                this.GetStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatusOperationCompleted);
            }
            this.InvokeAsync("GetStatus", new object[0], this.GetStatusOperationCompleted, userState);
        }
        
        private void OnGetStatusOperationCompleted(object arg) {
            if ((this.GetStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStatusCompleted(this, new GetStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
