// The part of the service reference that Reference.cs, Reference.PlatformAndRequests.cs and TALTANORProxy.cs
// do not hold: the service contract, its SoapClient, the AppPing/DevicePing replies, the UpdateAction
// enum, the upgrade-progress request and the messages of the operations the client calls.
namespace TALTANOR.Update.TALTANORProxyWebService {
    using System.Runtime.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateAction", Namespace="http://contracts.example")]
    public enum UpdateAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Continue = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stop = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Register = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppUpdateResponse", Namespace="http://contracts.example")]
    public class AppUpdateResponse {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Nullable<bool> AllowUpdate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<bool> UpdateExists { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Url { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Mode { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ServiceVersion { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceCheckResponse", Namespace="http://contracts.example")]
    public class DeviceCheckResponse {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public bool AllowUpdate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Mode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpgradeProgresRequest", Namespace="http://sdupdates.com")]
    public class UpgradeProgresRequest : ServerRequest {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ProductName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UpgradeFromVersion { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string UpgradeToVersion { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string UpgradeType { get; set; }
    }
    
    // The configuration name is the contract's assembly-qualified type name: Mono's WCF resolves
    // the <endpoint contract="..."> name of the configuration to a type, and for any other name it
    // reads the types of every loaded assembly, which fails on assemblies typed against WPF.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TALTANOR.Update.TALTANORProxyWebService.TALTANORProxyWebServiceSoap, TALTANOR.Update")]
    public interface TALTANORProxyWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AppPing", ReplyAction="*")]
        TALTANOR.Update.TALTANORProxyWebService.AppPingResponse AppPing(TALTANOR.Update.TALTANORProxyWebService.AppPingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DevicePing", ReplyAction="*")]
        TALTANOR.Update.TALTANORProxyWebService.DevicePingResponse DevicePing(TALTANOR.Update.TALTANORProxyWebService.DevicePingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetProductUpgradePackage", ReplyAction="*")]
        TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageResponse GetProductUpgradePackage(TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GenerateProductLicense", ReplyAction="*")]
        TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseResponse GenerateProductLicense(TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DoRegistration", ReplyAction="*")]
        TALTANOR.Update.TALTANORProxyWebService.DoRegistrationResponse DoRegistration(TALTANOR.Update.TALTANORProxyWebService.DoRegistrationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReportUpgradeProgress", ReplyAction="*")]
        TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressResponse ReportUpgradeProgress(TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressRequest request);
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AppPingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AppPing", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.AppPingRequestBody Body;
        
        public AppPingRequest() {
        }
        
        public AppPingRequest(TALTANOR.Update.TALTANORProxyWebService.AppPingRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AppPingRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string appLanguage;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string clientName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string clientVersion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string appMode;
        
        public AppPingRequestBody() {
        }
        
        public AppPingRequestBody(string appLanguage, string clientName, string clientVersion, string appMode) {
            this.appLanguage = appLanguage;
            this.clientName = clientName;
            this.clientVersion = clientVersion;
            this.appMode = appMode;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AppPingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AppPingResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.AppPingResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AppPingResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.AppUpdateResponse AppPingResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DevicePingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DevicePing", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.DevicePingRequestBody Body;
        
        public DevicePingRequest() {
        }
        
        public DevicePingRequest(TALTANOR.Update.TALTANORProxyWebService.DevicePingRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class DevicePingRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string appLanguage;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string platform;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string clientName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string clientVersion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string appMode;
        
        public DevicePingRequestBody() {
        }
        
        public DevicePingRequestBody(string appLanguage, string platform, string clientName, string clientVersion, string appMode) {
            this.appLanguage = appLanguage;
            this.platform = platform;
            this.clientName = clientName;
            this.clientVersion = clientVersion;
            this.appMode = appMode;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DevicePingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DevicePingResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.DevicePingResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class DevicePingResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.DeviceCheckResponse DevicePingResult;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetProductUpgradePackageResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.ServerResponse GetProductUpgradePackageResult;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GenerateProductLicenseResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.ServerResponse GenerateProductLicenseResult;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class DoRegistrationRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.RegistrationRequest request;
        
        public DoRegistrationRequestBody() {
        }
        
        public DoRegistrationRequestBody(TALTANOR.Update.TALTANORProxyWebService.RegistrationRequest request) {
            this.request = request;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DoRegistrationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DoRegistrationResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.DoRegistrationResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class DoRegistrationResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.ServerResponse DoRegistrationResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReportUpgradeProgressRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReportUpgradeProgress", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressRequestBody Body;
        
        public ReportUpgradeProgressRequest() {
        }
        
        public ReportUpgradeProgressRequest(TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ReportUpgradeProgressRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.UpgradeProgresRequest request;
        
        public ReportUpgradeProgressRequestBody() {
        }
        
        public ReportUpgradeProgressRequestBody(TALTANOR.Update.TALTANORProxyWebService.UpgradeProgresRequest request) {
            this.request = request;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReportUpgradeProgressResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReportUpgradeProgressResponse", Namespace="http://tempuri.org/", Order=0)]
        public TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ReportUpgradeProgressResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool ReportUpgradeProgressResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TALTANORProxyWebServiceSoapClient : System.ServiceModel.ClientBase<TALTANOR.Update.TALTANORProxyWebService.TALTANORProxyWebServiceSoap> {
        
        public TALTANORProxyWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TALTANOR.Update.TALTANORProxyWebService.AppUpdateResponse AppPing(string appLanguage, string clientName, string clientVersion, string appMode) {
            TALTANOR.Update.TALTANORProxyWebService.AppPingRequest inValue = new TALTANOR.Update.TALTANORProxyWebService.AppPingRequest(new TALTANOR.Update.TALTANORProxyWebService.AppPingRequestBody(appLanguage, clientName, clientVersion, appMode));
            TALTANOR.Update.TALTANORProxyWebService.AppPingResponse retVal = base.Channel.AppPing(inValue);
            return retVal.Body.AppPingResult;
        }
        
        public TALTANOR.Update.TALTANORProxyWebService.DeviceCheckResponse DevicePing(string appLanguage, string platform, string clientName, string clientVersion, string appMode) {
            TALTANOR.Update.TALTANORProxyWebService.DevicePingRequest inValue = new TALTANOR.Update.TALTANORProxyWebService.DevicePingRequest(new TALTANOR.Update.TALTANORProxyWebService.DevicePingRequestBody(appLanguage, platform, clientName, clientVersion, appMode));
            TALTANOR.Update.TALTANORProxyWebService.DevicePingResponse retVal = base.Channel.DevicePing(inValue);
            return retVal.Body.DevicePingResult;
        }
        
        public TALTANOR.Update.TALTANORProxyWebService.ServerResponse GetProductUpgradePackage(TALTANOR.Update.TALTANORProxyWebService.StatusCheckRequest request) {
            TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageRequest inValue = new TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageRequest(new TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageRequestBody(request));
            TALTANOR.Update.TALTANORProxyWebService.GetProductUpgradePackageResponse retVal = base.Channel.GetProductUpgradePackage(inValue);
            return retVal.Body.GetProductUpgradePackageResult;
        }
        
        public TALTANOR.Update.TALTANORProxyWebService.ServerResponse GenerateProductLicense(TALTANOR.Update.TALTANORProxyWebService.LicenseRequest request) {
            TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseRequest inValue = new TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseRequest(new TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseRequestBody(request));
            TALTANOR.Update.TALTANORProxyWebService.GenerateProductLicenseResponse retVal = base.Channel.GenerateProductLicense(inValue);
            return retVal.Body.GenerateProductLicenseResult;
        }
        
        public TALTANOR.Update.TALTANORProxyWebService.ServerResponse DoRegistration(TALTANOR.Update.TALTANORProxyWebService.RegistrationRequest request) {
            TALTANOR.Update.TALTANORProxyWebService.DoRegistrationRequest inValue = new TALTANOR.Update.TALTANORProxyWebService.DoRegistrationRequest(new TALTANOR.Update.TALTANORProxyWebService.DoRegistrationRequestBody(request));
            TALTANOR.Update.TALTANORProxyWebService.DoRegistrationResponse retVal = base.Channel.DoRegistration(inValue);
            return retVal.Body.DoRegistrationResult;
        }
        
        public bool ReportUpgradeProgress(TALTANOR.Update.TALTANORProxyWebService.UpgradeProgresRequest request) {
            TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressRequest inValue = new TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressRequest(new TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressRequestBody(request));
            TALTANOR.Update.TALTANORProxyWebService.ReportUpgradeProgressResponse retVal = base.Channel.ReportUpgradeProgress(inValue);
            return retVal.Body.ReportUpgradeProgressResult;
        }
    }
}
