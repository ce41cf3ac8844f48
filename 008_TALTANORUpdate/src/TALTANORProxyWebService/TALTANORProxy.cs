namespace TALTANOR.Update.TALTANORProxyWebService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UploadRegistrationInfoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] serial;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] license;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public TALTANOR.Update.TALTANORProxyWebService.CustomerInfo customerInfo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string appLanguage;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string appMode;
        
        public UploadRegistrationInfoRequestBody() {
        }
        
        public UploadRegistrationInfoRequestBody(byte[] serial, byte[] license, TALTANOR.Update.TALTANORProxyWebService.CustomerInfo customerInfo, string appLanguage, string appMode) {
            this.serial = serial;
            this.license = license;
            this.customerInfo = customerInfo;
            this.appLanguage = appLanguage;
            this.appMode = appMode;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UploadRegistrationInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadRegistrationInfoResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.UploadRegistrationInfoResponseBody Body;
        
        public UploadRegistrationInfoResponse() {
        }
        
        public UploadRegistrationInfoResponse(TALTANOR.Update.TALTANORProxyWebService.UploadRegistrationInfoResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UploadRegistrationInfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.ServerResponse UploadRegistrationInfoResult;
        
        public UploadRegistrationInfoResponseBody() {
        }
        
        public UploadRegistrationInfoResponseBody(TALTANOR.Update.TALTANORProxyWebService.ServerResponse UploadRegistrationInfoResult) {
            this.UploadRegistrationInfoResult = UploadRegistrationInfoResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LogUpdateResultRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogUpdateResult", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.LogUpdateResultRequestBody Body;
        
        public LogUpdateResultRequest() {
        }
        
        public LogUpdateResultRequest(TALTANOR.Update.TALTANORProxyWebService.LogUpdateResultRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LogUpdateResultRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] serial;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string platform;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string bundleFrom;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string bundleTo;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string upgradeType;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string appLanguage;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string appMode;
        
        public LogUpdateResultRequestBody() {
        }
        
        public LogUpdateResultRequestBody(byte[] serial, string platform, string bundleFrom, string bundleTo, string upgradeType, string appLanguage, string appMode) {
            this.serial = serial;
            this.platform = platform;
            this.bundleFrom = bundleFrom;
            this.bundleTo = bundleTo;
            this.upgradeType = upgradeType;
            this.appLanguage = appLanguage;
            this.appMode = appMode;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LogUpdateResultResponseBody {
        
        public LogUpdateResultResponseBody() {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetDeviceBundleOTARequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDeviceBundleOTA", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.GetDeviceBundleOTARequestBody Body;
        
        public GetDeviceBundleOTARequest() {
        }
        
        public GetDeviceBundleOTARequest(TALTANOR.Update.TALTANORProxyWebService.GetDeviceBundleOTARequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetDeviceBundleOTARequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string applicationName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] systemBin;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] deviceLicense;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool isManualCheck;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public byte[] IV;
        
        public GetDeviceBundleOTARequestBody() {
        }
        
        public GetDeviceBundleOTARequestBody(string applicationName, byte[] systemBin, byte[] deviceLicense, bool isManualCheck, byte[] IV) {
            this.applicationName = applicationName;
            this.systemBin = systemBin;
            this.deviceLicense = deviceLicense;
            this.isManualCheck = isManualCheck;
            this.IV = IV;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetDeviceBundleOTAResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDeviceBundleOTAResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.GetDeviceBundleOTAResponseBody Body;
        
        public GetDeviceBundleOTAResponse() {
        }
        
        public GetDeviceBundleOTAResponse(TALTANOR.Update.TALTANORProxyWebService.GetDeviceBundleOTAResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetDeviceBundleOTAResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.PlatformPackage GetDeviceBundleOTAResult;
        
        public GetDeviceBundleOTAResponseBody() {
        }
        
        public GetDeviceBundleOTAResponseBody(TALTANOR.Update.TALTANORProxyWebService.PlatformPackage GetDeviceBundleOTAResult) {
            this.GetDeviceBundleOTAResult = GetDeviceBundleOTAResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BuildNewLicenseOTARequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="BuildNewLicenseOTA", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.BuildNewLicenseOTARequestBody Body;
        
        public BuildNewLicenseOTARequest() {
        }
        
        public BuildNewLicenseOTARequest(TALTANOR.Update.TALTANORProxyWebService.BuildNewLicenseOTARequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BuildNewLicenseOTARequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string applicationName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] serialNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] currentLicense;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] newLicense;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public byte[] IV;
        
        public BuildNewLicenseOTARequestBody() {
        }
        
        public BuildNewLicenseOTARequestBody(string applicationName, byte[] serialNumber, byte[] currentLicense, byte[] newLicense, byte[] IV) {
            this.applicationName = applicationName;
            this.serialNumber = serialNumber;
            this.currentLicense = currentLicense;
            this.newLicense = newLicense;
            this.IV = IV;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BuildNewLicenseOTAResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="BuildNewLicenseOTAResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.BuildNewLicenseOTAResponseBody Body;
        
        public BuildNewLicenseOTAResponse() {
        }
        
        public BuildNewLicenseOTAResponse(TALTANOR.Update.TALTANORProxyWebService.BuildNewLicenseOTAResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BuildNewLicenseOTAResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.PlatformNewLicense BuildNewLicenseOTAResult;
        
        public BuildNewLicenseOTAResponseBody() {
        }
        
        public BuildNewLicenseOTAResponseBody(TALTANOR.Update.TALTANORProxyWebService.PlatformNewLicense BuildNewLicenseOTAResult) {
            this.BuildNewLicenseOTAResult = BuildNewLicenseOTAResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetProductUpgradePackageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetProductUpgradePackage", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageRequestBody Body;
        
        public GetProductUpgradePackageRequest() {
        }
        
        public GetProductUpgradePackageRequest(TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetProductUpgradePackageRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.StatusCheckRequest request;
        
        public GetProductUpgradePackageRequestBody() {
        }
        
        public GetProductUpgradePackageRequestBody(TALTANOR.Update.TALTANORProxyWebService.StatusCheckRequest request) {
            this.request = request;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetProductUpgradePackageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetProductUpgradePackageResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageResponseBody Body;
        
        public GetProductUpgradePackageResponse() {
        }
        
        public GetProductUpgradePackageResponse(TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GenerateProductLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerateProductLicense", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseRequestBody Body;
        
        public GenerateProductLicenseRequest() {
        }
        
        public GenerateProductLicenseRequest(TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GenerateProductLicenseRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.LicenseRequest request;
        
        public GenerateProductLicenseRequestBody() {
        }
        
        public GenerateProductLicenseRequestBody(TALTANOR.Update.TALTANORProxyWebService.LicenseRequest request) {
            this.request = request;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GenerateProductLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerateProductLicenseResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseResponseBody Body;
        
        public GenerateProductLicenseResponse() {
        }
        
        public GenerateProductLicenseResponse(TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DoRegistrationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DoRegistration", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.DoRegistrationRequestBody Body;
        
        public DoRegistrationRequest() {
        }
        
        public DoRegistrationRequest(TALTANOR.Update.TALTANORProxyWebService.DoRegistrationRequestBody Body) {
            this.Body = Body;
        }
    }
}
