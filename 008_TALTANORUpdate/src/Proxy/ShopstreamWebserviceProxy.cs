namespace TALTANOR.Update.Proxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services.Description;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceContractSoap", Namespace="http://updates.example")]
    public class ShopstreamWebserviceProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback AppPingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DevicePingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback BuildNewLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadRegistrationInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogUpdateResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetStatusOperationCompleted;
        
        public ShopstreamWebserviceProxy(string url) {
            this.Url = url;
        }
        
        public event AppPingCompletedEventHandler AppPingCompleted;
        
        public event DevicePingCompletedEventHandler DevicePingCompleted;
        
        public event GetDeviceStatusCompletedEventHandler GetDeviceStatusCompleted;
        
        public event BuildNewLicenseCompletedEventHandler BuildNewLicenseCompleted;
        
        public event UploadRegistrationInfoCompletedEventHandler UploadRegistrationInfoCompleted;
        
        public event LogUpdateResultCompletedEventHandler LogUpdateResultCompleted;
        
        public event GetDeviceInfoCompletedEventHandler GetDeviceInfoCompleted;

        public event GetStatusCompletedEventHandler GetStatusCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://updates.example/AppPing", RequestNamespace="http://updates.example", ResponseNamespace="http://updates.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AppUpdateResponse AppPing(string appLanguage, string clientName, string clientVersion, string appMode) {
            object[] results = this.Invoke("AppPing", new object[] {
                        appLanguage,
                        clientName,
                        clientVersion,
                        appMode});
            return ((AppUpdateResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginAppPing(string appLanguage, string clientName, string clientVersion, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AppPing", new object[] {
                        appLanguage,
                        clientName,
                        clientVersion,
                        appMode}, callback, asyncState);
        }
        
        public AppUpdateResponse EndAppPing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppUpdateResponse)(results[0]));
        }
        
        public void AppPingAsync(string appLanguage, string clientName, string clientVersion, string appMode) {
            this.AppPingAsync(appLanguage, clientName, clientVersion, appMode, null);
        }
        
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://updates.example/DevicePing", RequestNamespace="http://updates.example", ResponseNamespace="http://updates.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeviceCheckResponse DevicePing(string language, string platform, string clientName, string clientVersion, string appMode) {
            object[] results = this.Invoke("DevicePing", new object[] {
                        language,
                        platform,
                        clientName,
                        clientVersion,
                        appMode});
            return ((DeviceCheckResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginDevicePing(string language, string platform, string clientName, string clientVersion, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DevicePing", new object[] {
                        language,
                        platform,
                        clientName,
                        clientVersion,
                        appMode}, callback, asyncState);
        }
        
        public DeviceCheckResponse EndDevicePing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceCheckResponse)(results[0]));
        }
        
        public void DevicePingAsync(string language, string platform, string clientName, string clientVersion, string appMode) {
            this.DevicePingAsync(language, platform, clientName, clientVersion, appMode, null);
        }
        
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://updates.example/GetDeviceStatus", RequestNamespace="http://updates.example", ResponseNamespace="http://updates.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerResponse GetDeviceStatus([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] serial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] license, string appLanguage, string appMode, bool isManualCheck) {
            object[] results = this.Invoke("GetDeviceStatus", new object[] {
                        serial,
                        license,
                        appLanguage,
                        appMode,
                        isManualCheck});
            return ((ServerResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceStatus(byte[] serial, byte[] license, string appLanguage, string appMode, bool isManualCheck, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceStatus", new object[] {
                        serial,
                        license,
                        appLanguage,
                        appMode,
                        isManualCheck}, callback, asyncState);
        }
        
        public ServerResponse EndGetDeviceStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerResponse)(results[0]));
        }
        
        public void GetDeviceStatusAsync(byte[] serial, byte[] license, string appLanguage, string appMode, bool isManualCheck) {
            this.GetDeviceStatusAsync(serial, license, appLanguage, appMode, isManualCheck, null);
        }
        
        public void GetDeviceStatusAsync(byte[] serial, byte[] license, string appLanguage, string appMode, bool isManualCheck, object userState) {
            if ((this.GetDeviceStatusOperationCompleted == null)) {
                this.GetDeviceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceStatusOperationCompleted);
            }
            this.InvokeAsync("GetDeviceStatus", new object[] {
                        serial,
                        license,
                        appLanguage,
                        appMode,
                        isManualCheck}, this.GetDeviceStatusOperationCompleted, userState);
        }
        
        private void OnGetDeviceStatusOperationCompleted(object arg) {
            if ((this.GetDeviceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceStatusCompleted(this, new GetDeviceStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://updates.example/BuildNewLicense", RequestNamespace="http://updates.example", ResponseNamespace="http://updates.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerResponse BuildNewLicense([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] serial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] currentLicense, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] newLicense, string appLanguage, string appMode) {
            object[] results = this.Invoke("BuildNewLicense", new object[] {
                        serial,
                        currentLicense,
                        newLicense,
                        appLanguage,
                        appMode});
            return ((ServerResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginBuildNewLicense(byte[] serial, byte[] currentLicense, byte[] newLicense, string appLanguage, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BuildNewLicense", new object[] {
                        serial,
                        currentLicense,
                        newLicense,
                        appLanguage,
                        appMode}, callback, asyncState);
        }
        
        public ServerResponse EndBuildNewLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerResponse)(results[0]));
        }
        
        public void BuildNewLicenseAsync(byte[] serial, byte[] currentLicense, byte[] newLicense, string appLanguage, string appMode) {
            this.BuildNewLicenseAsync(serial, currentLicense, newLicense, appLanguage, appMode, null);
        }
        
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://updates.example/UploadRegistrationInfo", RequestNamespace="http://updates.example", ResponseNamespace="http://updates.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerResponse UploadRegistrationInfo([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] serial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] license, CustomerInfo customerInfo, string appLanguage, string appMode) {
            object[] results = this.Invoke("UploadRegistrationInfo", new object[] {
                        serial,
                        license,
                        customerInfo,
                        appLanguage,
                        appMode});
            return ((ServerResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginUploadRegistrationInfo(byte[] serial, byte[] license, CustomerInfo customerInfo, string appLanguage, string appMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadRegistrationInfo", new object[] {
                        serial,
                        license,
                        customerInfo,
                        appLanguage,
                        appMode}, callback, asyncState);
        }
        
        public ServerResponse EndUploadRegistrationInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerResponse)(results[0]));
        }
        
        public void UploadRegistrationInfoAsync(byte[] serial, byte[] license, CustomerInfo customerInfo, string appLanguage, string appMode) {
            this.UploadRegistrationInfoAsync(serial, license, customerInfo, appLanguage, appMode, null);
        }
        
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://updates.example/LogUpdateResult", RequestNamespace="http://updates.example", ResponseNamespace="http://updates.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        public void EndLogUpdateResult(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void LogUpdateResultAsync(byte[] serial, string platform, string bundleFrom, string bundleTo, string upgradeType, string appLanguage, string appMode) {
            this.LogUpdateResultAsync(serial, platform, bundleFrom, bundleTo, upgradeType, appLanguage, appMode, null);
        }
        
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://updates.example/GetDeviceInfo", RequestNamespace="http://updates.example", ResponseNamespace="http://updates.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NameValuePair[] GetDeviceInfo(string serial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] iv, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] credential) {
            object[] results = this.Invoke("GetDeviceInfo", new object[] {
                        serial,
                        iv,
                        credential});
            return ((NameValuePair[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceInfo(string serial, byte[] iv, byte[] credential, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceInfo", new object[] {
                        serial,
                        iv,
                        credential}, callback, asyncState);
        }
        
        public NameValuePair[] EndGetDeviceInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetDeviceInfoAsync(string serial, byte[] iv, byte[] credential) {
            this.GetDeviceInfoAsync(serial, iv, credential, null);
        }
        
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

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://updates.example/GetStatus", RequestNamespace="http://updates.example", ResponseNamespace="http://updates.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetStatus() {
            object[] results = this.Invoke("GetStatus", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetStatus(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStatus", new object[0], callback, asyncState);
        }
        
        public string EndGetStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetStatusAsync() {
            this.GetStatusAsync(null);
        }
        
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
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
