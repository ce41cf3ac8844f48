namespace SubscriptionUpgrade.OUSWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceBundleResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetDeviceBundleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public SubscriptionUpgrade.OUSWebService.PlatformPackage GetDeviceBundleResult;
        
        public GetDeviceBundleResponse() {
        }
        
        public GetDeviceBundleResponse(SubscriptionUpgrade.OUSWebService.PlatformPackage GetDeviceBundleResult) {
            this.GetDeviceBundleResult = GetDeviceBundleResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceBundleWithSerial", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetDeviceBundleWithSerialRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] serial;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] deviceLicense;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool isManualCheck;
        
        public GetDeviceBundleWithSerialRequest() {
        }
        
        public GetDeviceBundleWithSerialRequest(byte[] serial, byte[] deviceLicense, bool isManualCheck) {
            this.serial = serial;
            this.deviceLicense = deviceLicense;
            this.isManualCheck = isManualCheck;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceBundleWithSerialResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetDeviceBundleWithSerialResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public SubscriptionUpgrade.OUSWebService.PlatformPackage GetDeviceBundleWithSerialResult;
        
        public GetDeviceBundleWithSerialResponse() {
        }
        
        public GetDeviceBundleWithSerialResponse(SubscriptionUpgrade.OUSWebService.PlatformPackage GetDeviceBundleWithSerialResult) {
            this.GetDeviceBundleWithSerialResult = GetDeviceBundleWithSerialResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BuildNewLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BuildNewLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string client;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] serialNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] currentLicense;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] newLicense;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] IV;
        
        public BuildNewLicenseRequest() {
        }
        
        public BuildNewLicenseRequest(string client, byte[] serialNumber, byte[] currentLicense, byte[] newLicense, byte[] IV) {
            this.client = client;
            this.serialNumber = serialNumber;
            this.currentLicense = currentLicense;
            this.newLicense = newLicense;
            this.IV = IV;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BuildNewLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BuildNewLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public SubscriptionUpgrade.OUSWebService.PlatformNewLicense BuildNewLicenseResult;
        
        public BuildNewLicenseResponse() {
        }
        
        public BuildNewLicenseResponse(SubscriptionUpgrade.OUSWebService.PlatformNewLicense BuildNewLicenseResult) {
            this.BuildNewLicenseResult = BuildNewLicenseResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BuildNewLicenseByVersion", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BuildNewLicenseByVersionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string client;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] serialNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] currentLicense;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string desiredVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] IV;
        
        public BuildNewLicenseByVersionRequest() {
        }
        
        public BuildNewLicenseByVersionRequest(string client, byte[] serialNumber, byte[] currentLicense, string desiredVersion, byte[] IV) {
            this.client = client;
            this.serialNumber = serialNumber;
            this.currentLicense = currentLicense;
            this.desiredVersion = desiredVersion;
            this.IV = IV;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BuildNewLicenseByVersionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BuildNewLicenseByVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public SubscriptionUpgrade.OUSWebService.PlatformNewLicense BuildNewLicenseByVersionResult;
        
        public BuildNewLicenseByVersionResponse() {
        }
        
        public BuildNewLicenseByVersionResponse(SubscriptionUpgrade.OUSWebService.PlatformNewLicense BuildNewLicenseByVersionResult) {
            this.BuildNewLicenseByVersionResult = BuildNewLicenseByVersionResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOusEvent", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SetOusEventRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] serialNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] deviceLicense;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime clientDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string ousEvent;
        
        public SetOusEventRequest() {
        }
        
        public SetOusEventRequest(byte[] serialNumber, byte[] deviceLicense, System.DateTime clientDate, string ousEvent) {
            this.serialNumber = serialNumber;
            this.deviceLicense = deviceLicense;
            this.clientDate = clientDate;
            this.ousEvent = ousEvent;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOusEventResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SetOusEventResponse {
        
        public SetOusEventResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OUSSoftwareServiceSoapClient : System.ServiceModel.ClientBase<SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap>, SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap {
        
        public OUSSoftwareServiceSoapClient() {
        }
        
        public OUSSoftwareServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OUSSoftwareServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OUSSoftwareServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OUSSoftwareServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetVersion() {
            return base.Channel.GetVersion();
        }
        
        public System.Threading.Tasks.Task<string> GetVersionAsync() {
            return base.Channel.GetVersionAsync();
        }
        
        public bool Ping(string client) {
            return base.Channel.Ping(client);
        }
        
        public System.Threading.Tasks.Task<bool> PingAsync(string client) {
            return base.Channel.PingAsync(client);
        }
        
        public string GetStatus() {
            return base.Channel.GetStatus();
        }
        
        public System.Threading.Tasks.Task<string> GetStatusAsync() {
            return base.Channel.GetStatusAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubscriptionUpgrade.OUSWebService.GetDeviceBundleResponse SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.GetDeviceBundle(SubscriptionUpgrade.OUSWebService.GetDeviceBundleRequest request) {
            return base.Channel.GetDeviceBundle(request);
        }
        
        public SubscriptionUpgrade.OUSWebService.PlatformPackage GetDeviceBundle(byte[] systemBin, byte[] deviceLicense, bool isManualCheck) {
            SubscriptionUpgrade.OUSWebService.GetDeviceBundleRequest inValue = new SubscriptionUpgrade.OUSWebService.GetDeviceBundleRequest();
            inValue.systemBin = systemBin;
            inValue.deviceLicense = deviceLicense;
            inValue.isManualCheck = isManualCheck;
            SubscriptionUpgrade.OUSWebService.GetDeviceBundleResponse retVal = ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).GetDeviceBundle(inValue);
            return retVal.GetDeviceBundleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.GetDeviceBundleResponse> SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.GetDeviceBundleAsync(SubscriptionUpgrade.OUSWebService.GetDeviceBundleRequest request) {
            return base.Channel.GetDeviceBundleAsync(request);
        }
        
        public System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.GetDeviceBundleResponse> GetDeviceBundleAsync(byte[] systemBin, byte[] deviceLicense, bool isManualCheck) {
            SubscriptionUpgrade.OUSWebService.GetDeviceBundleRequest inValue = new SubscriptionUpgrade.OUSWebService.GetDeviceBundleRequest();
            inValue.systemBin = systemBin;
            inValue.deviceLicense = deviceLicense;
            inValue.isManualCheck = isManualCheck;
            return ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).GetDeviceBundleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialResponse SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.GetDeviceBundleWithSerial(SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialRequest request) {
            return base.Channel.GetDeviceBundleWithSerial(request);
        }
        
        public SubscriptionUpgrade.OUSWebService.PlatformPackage GetDeviceBundleWithSerial(byte[] serial, byte[] deviceLicense, bool isManualCheck) {
            SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialRequest inValue = new SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialRequest();
            inValue.serial = serial;
            inValue.deviceLicense = deviceLicense;
            inValue.isManualCheck = isManualCheck;
            SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialResponse retVal = ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).GetDeviceBundleWithSerial(inValue);
            return retVal.GetDeviceBundleWithSerialResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialResponse> SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.GetDeviceBundleWithSerialAsync(SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialRequest request) {
            return base.Channel.GetDeviceBundleWithSerialAsync(request);
        }
        
        public System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialResponse> GetDeviceBundleWithSerialAsync(byte[] serial, byte[] deviceLicense, bool isManualCheck) {
            SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialRequest inValue = new SubscriptionUpgrade.OUSWebService.GetDeviceBundleWithSerialRequest();
            inValue.serial = serial;
            inValue.deviceLicense = deviceLicense;
            inValue.isManualCheck = isManualCheck;
            return ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).GetDeviceBundleWithSerialAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubscriptionUpgrade.OUSWebService.BuildNewLicenseResponse SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.BuildNewLicense(SubscriptionUpgrade.OUSWebService.BuildNewLicenseRequest request) {
            return base.Channel.BuildNewLicense(request);
        }
        
        public SubscriptionUpgrade.OUSWebService.PlatformNewLicense BuildNewLicense(string client, byte[] serialNumber, byte[] currentLicense, byte[] newLicense, byte[] IV) {
            SubscriptionUpgrade.OUSWebService.BuildNewLicenseRequest inValue = new SubscriptionUpgrade.OUSWebService.BuildNewLicenseRequest();
            inValue.client = client;
            inValue.serialNumber = serialNumber;
            inValue.currentLicense = currentLicense;
            inValue.newLicense = newLicense;
            inValue.IV = IV;
            SubscriptionUpgrade.OUSWebService.BuildNewLicenseResponse retVal = ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).BuildNewLicense(inValue);
            return retVal.BuildNewLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.BuildNewLicenseResponse> SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.BuildNewLicenseAsync(SubscriptionUpgrade.OUSWebService.BuildNewLicenseRequest request) {
            return base.Channel.BuildNewLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.BuildNewLicenseResponse> BuildNewLicenseAsync(string client, byte[] serialNumber, byte[] currentLicense, byte[] newLicense, byte[] IV) {
            SubscriptionUpgrade.OUSWebService.BuildNewLicenseRequest inValue = new SubscriptionUpgrade.OUSWebService.BuildNewLicenseRequest();
            inValue.client = client;
            inValue.serialNumber = serialNumber;
            inValue.currentLicense = currentLicense;
            inValue.newLicense = newLicense;
            inValue.IV = IV;
            return ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).BuildNewLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionResponse SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.BuildNewLicenseByVersion(SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionRequest request) {
            return base.Channel.BuildNewLicenseByVersion(request);
        }
        
        public SubscriptionUpgrade.OUSWebService.PlatformNewLicense BuildNewLicenseByVersion(string client, byte[] serialNumber, byte[] currentLicense, string desiredVersion, byte[] IV) {
            SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionRequest inValue = new SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionRequest();
            inValue.client = client;
            inValue.serialNumber = serialNumber;
            inValue.currentLicense = currentLicense;
            inValue.desiredVersion = desiredVersion;
            inValue.IV = IV;
            SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionResponse retVal = ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).BuildNewLicenseByVersion(inValue);
            return retVal.BuildNewLicenseByVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionResponse> SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.BuildNewLicenseByVersionAsync(SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionRequest request) {
            return base.Channel.BuildNewLicenseByVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionResponse> BuildNewLicenseByVersionAsync(string client, byte[] serialNumber, byte[] currentLicense, string desiredVersion, byte[] IV) {
            SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionRequest inValue = new SubscriptionUpgrade.OUSWebService.BuildNewLicenseByVersionRequest();
            inValue.client = client;
            inValue.serialNumber = serialNumber;
            inValue.currentLicense = currentLicense;
            inValue.desiredVersion = desiredVersion;
            inValue.IV = IV;
            return ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).BuildNewLicenseByVersionAsync(inValue);
        }
        
        public bool SetOusErrorLog(string log) {
            return base.Channel.SetOusErrorLog(log);
        }
        
        public System.Threading.Tasks.Task<bool> SetOusErrorLogAsync(string log) {
            return base.Channel.SetOusErrorLogAsync(log);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubscriptionUpgrade.OUSWebService.SetOusEventResponse SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.SetOusEvent(SubscriptionUpgrade.OUSWebService.SetOusEventRequest request) {
            return base.Channel.SetOusEvent(request);
        }
        
        public void SetOusEvent(byte[] serialNumber, byte[] deviceLicense, System.DateTime clientDate, string ousEvent) {
            SubscriptionUpgrade.OUSWebService.SetOusEventRequest inValue = new SubscriptionUpgrade.OUSWebService.SetOusEventRequest();
            inValue.serialNumber = serialNumber;
            inValue.deviceLicense = deviceLicense;
            inValue.clientDate = clientDate;
            inValue.ousEvent = ousEvent;
            SubscriptionUpgrade.OUSWebService.SetOusEventResponse retVal = ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).SetOusEvent(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.SetOusEventResponse> SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap.SetOusEventAsync(SubscriptionUpgrade.OUSWebService.SetOusEventRequest request) {
            return base.Channel.SetOusEventAsync(request);
        }
        
        public System.Threading.Tasks.Task<SubscriptionUpgrade.OUSWebService.SetOusEventResponse> SetOusEventAsync(byte[] serialNumber, byte[] deviceLicense, System.DateTime clientDate, string ousEvent) {
            SubscriptionUpgrade.OUSWebService.SetOusEventRequest inValue = new SubscriptionUpgrade.OUSWebService.SetOusEventRequest();
            inValue.serialNumber = serialNumber;
            inValue.deviceLicense = deviceLicense;
            inValue.clientDate = clientDate;
            inValue.ousEvent = ousEvent;
            return ((SubscriptionUpgrade.OUSWebService.OUSSoftwareServiceSoap)(this)).SetOusEventAsync(inValue);
        }
    }
}
