// The part of the OUS service reference that Reference.cs lacks: the service contract, the
// GetDeviceBundle request and the PlatformPackage / PlatformNewLicense replies.
namespace SubscriptionUpgrade.OUSWebService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OUSWebService.OUSSoftwareServiceSoap")]
    public interface OUSSoftwareServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Ping", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Ping(string client);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Ping", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> PingAsync(string client);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetStatusAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeviceBundle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SubscriptionUpgrade.OUSWebService.GetDeviceBundleResponse GetDeviceBundle(SubscriptionUpgrade.OUSWebService.GetDeviceBundleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeviceBundle", ReplyAction="*")]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.GetDeviceBundleResponse> GetDeviceBundleAsync(SubscriptionUpgrade.OUSWebService.GetDeviceBundleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeviceBundleWithSerial", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialResponse GetDeviceBundleWithSerial(SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeviceBundleWithSerial", ReplyAction="*")]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialResponse> GetDeviceBundleWithSerialAsync(SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BuildNewLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SubscriptionUpgrade.OUSWebService.BuildNewLicenseResponse BuildNewLicense(SubscriptionUpgrade.OUSWebService.BuildNewLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BuildNewLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.BuildNewLicenseResponse> BuildNewLicenseAsync(SubscriptionUpgrade.OUSWebService.BuildNewLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BuildNewLicenseByVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionResponse BuildNewLicenseByVersion(SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BuildNewLicenseByVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionResponse> BuildNewLicenseByVersionAsync(SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetOusErrorLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SetOusErrorLog(string log);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetOusErrorLog", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SetOusErrorLogAsync(string log);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetOusEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SubscriptionUpgrade.OUSWebService.SetOusEventResponse SetOusEvent(SubscriptionUpgrade.OUSWebService.SetOusEventRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetOusEvent", ReplyAction="*")]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.SetOusEventResponse> SetOusEventAsync(SubscriptionUpgrade.OUSWebService.SetOusEventRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceBundle", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDeviceBundleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] systemBin;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] deviceLicense;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool isManualCheck;
        
        public GetDeviceBundleRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PlatformPackage {
        public string PackageName { get; set; }
        public long PackageSize { get; set; }
        public string DealerID { get; set; }
        public string PackageURL { get; set; }
        public string FileName { get; set; }
        public string ServerMessage { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] SerialNo { get; set; }
        public string PlatformName { get; set; }
        public string Status { get; set; }
        public string PackagePrompt { get; set; }
        public string DID { get; set; }
        public string Market { get; set; }
        public bool HasBundle { get; set; }
        public bool HasServiceRelease { get; set; }
        public bool UpgradeThrottled { get; set; }
        public string PackageDescription { get; set; }
        public string Version { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PlatformNewLicense {
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] NewLicense { get; set; }
        public string ShortDID { get; set; }
        public bool LicenseRequired { get; set; }
        public string LicenseFileName { get; set; }
    }
}
