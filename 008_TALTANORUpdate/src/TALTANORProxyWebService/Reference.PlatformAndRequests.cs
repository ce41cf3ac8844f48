namespace TALTANOR.Update.TALTANORProxyWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlatformPackage", Namespace="http://sdupdates.com")]
    public class PlatformPackage : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string packageNameField;
        
        private long packageSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dealerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string packageURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serverMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] serialNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string platformNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string statusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string packagePromptField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string marketField;
        
        private bool hasBundleField;
        
        private bool hasServiceReleaseField;
        
        private bool upgradeThrottledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string packageDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string versionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string deploymentLevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string applicationIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bundleNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serviceReleaseNumberField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PackageName {
            get {
                return this.packageNameField;
            }
            set {
                if ((object.ReferenceEquals(this.packageNameField, value) != true)) {
                    this.packageNameField = value;
                    this.RaisePropertyChanged("PackageName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long PackageSize {
            get {
                return this.packageSizeField;
            }
            set {
                if ((this.packageSizeField.Equals(value) != true)) {
                    this.packageSizeField = value;
                    this.RaisePropertyChanged("PackageSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string DealerID {
            get {
                return this.dealerIDField;
            }
            set {
                if ((object.ReferenceEquals(this.dealerIDField, value) != true)) {
                    this.dealerIDField = value;
                    this.RaisePropertyChanged("DealerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string PackageURL {
            get {
                return this.packageURLField;
            }
            set {
                if ((object.ReferenceEquals(this.packageURLField, value) != true)) {
                    this.packageURLField = value;
                    this.RaisePropertyChanged("PackageURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.fileNameField, value) != true)) {
                    this.fileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ServerMessage {
            get {
                return this.serverMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.serverMessageField, value) != true)) {
                    this.serverMessageField = value;
                    this.RaisePropertyChanged("ServerMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public byte[] SerialNo {
            get {
                return this.serialNoField;
            }
            set {
                if ((object.ReferenceEquals(this.serialNoField, value) != true)) {
                    this.serialNoField = value;
                    this.RaisePropertyChanged("SerialNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string PlatformName {
            get {
                return this.platformNameField;
            }
            set {
                if ((object.ReferenceEquals(this.platformNameField, value) != true)) {
                    this.platformNameField = value;
                    this.RaisePropertyChanged("PlatformName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                if ((object.ReferenceEquals(this.statusField, value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string PackagePrompt {
            get {
                return this.packagePromptField;
            }
            set {
                if ((object.ReferenceEquals(this.packagePromptField, value) != true)) {
                    this.packagePromptField = value;
                    this.RaisePropertyChanged("PackagePrompt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string DID {
            get {
                return this.dIDField;
            }
            set {
                if ((object.ReferenceEquals(this.dIDField, value) != true)) {
                    this.dIDField = value;
                    this.RaisePropertyChanged("DID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string Market {
            get {
                return this.marketField;
            }
            set {
                if ((object.ReferenceEquals(this.marketField, value) != true)) {
                    this.marketField = value;
                    this.RaisePropertyChanged("Market");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public bool HasBundle {
            get {
                return this.hasBundleField;
            }
            set {
                if ((this.hasBundleField.Equals(value) != true)) {
                    this.hasBundleField = value;
                    this.RaisePropertyChanged("HasBundle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public bool HasServiceRelease {
            get {
                return this.hasServiceReleaseField;
            }
            set {
                if ((this.hasServiceReleaseField.Equals(value) != true)) {
                    this.hasServiceReleaseField = value;
                    this.RaisePropertyChanged("HasServiceRelease");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public bool UpgradeThrottled {
            get {
                return this.upgradeThrottledField;
            }
            set {
                if ((this.upgradeThrottledField.Equals(value) != true)) {
                    this.upgradeThrottledField = value;
                    this.RaisePropertyChanged("UpgradeThrottled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string PackageDescription {
            get {
                return this.packageDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.packageDescriptionField, value) != true)) {
                    this.packageDescriptionField = value;
                    this.RaisePropertyChanged("PackageDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                if ((object.ReferenceEquals(this.versionField, value) != true)) {
                    this.versionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string DeploymentLevel {
            get {
                return this.deploymentLevelField;
            }
            set {
                if ((object.ReferenceEquals(this.deploymentLevelField, value) != true)) {
                    this.deploymentLevelField = value;
                    this.RaisePropertyChanged("DeploymentLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string ApplicationID {
            get {
                return this.applicationIDField;
            }
            set {
                if ((object.ReferenceEquals(this.applicationIDField, value) != true)) {
                    this.applicationIDField = value;
                    this.RaisePropertyChanged("ApplicationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string BundleNumber {
            get {
                return this.bundleNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.bundleNumberField, value) != true)) {
                    this.bundleNumberField = value;
                    this.RaisePropertyChanged("BundleNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string ServiceReleaseNumber {
            get {
                return this.serviceReleaseNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.serviceReleaseNumberField, value) != true)) {
                    this.serviceReleaseNumberField = value;
                    this.RaisePropertyChanged("ServiceReleaseNumber");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlatformNewLicense", Namespace="http://sdupdates.com")]
    public class PlatformNewLicense : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] newLicenseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string shortDIDField;
        
        private bool licenseRequiredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string licenseFileNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] NewLicense {
            get {
                return this.newLicenseField;
            }
            set {
                if ((object.ReferenceEquals(this.newLicenseField, value) != true)) {
                    this.newLicenseField = value;
                    this.RaisePropertyChanged("NewLicense");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ShortDID {
            get {
                return this.shortDIDField;
            }
            set {
                if ((object.ReferenceEquals(this.shortDIDField, value) != true)) {
                    this.shortDIDField = value;
                    this.RaisePropertyChanged("ShortDID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool LicenseRequired {
            get {
                return this.licenseRequiredField;
            }
            set {
                if ((this.licenseRequiredField.Equals(value) != true)) {
                    this.licenseRequiredField = value;
                    this.RaisePropertyChanged("LicenseRequired");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string LicenseFileName {
            get {
                return this.licenseFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseFileNameField, value) != true)) {
                    this.licenseFileNameField = value;
                    this.RaisePropertyChanged("LicenseFileName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerRequest", Namespace="http://sdupdates.com")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TALTANOR.Update.TALTANORProxyWebService.LicenseRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TALTANOR.Update.TALTANORProxyWebService.RegistrationRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TALTANOR.Update.TALTANORProxyWebService.StatusCheckRequest))]
    public class ServerRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] serialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string applicationNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string applicationMarketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string applicationModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] licenseFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string licenseFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] buildFileField;
        
        private bool isManualCheckField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] Serial {
            get {
                return this.serialField;
            }
            set {
                if ((object.ReferenceEquals(this.serialField, value) != true)) {
                    this.serialField = value;
                    this.RaisePropertyChanged("Serial");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.applicationNameField, value) != true)) {
                    this.applicationNameField = value;
                    this.RaisePropertyChanged("ApplicationName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ApplicationMarket {
            get {
                return this.applicationMarketField;
            }
            set {
                if ((object.ReferenceEquals(this.applicationMarketField, value) != true)) {
                    this.applicationMarketField = value;
                    this.RaisePropertyChanged("ApplicationMarket");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ApplicationMode {
            get {
                return this.applicationModeField;
            }
            set {
                if ((object.ReferenceEquals(this.applicationModeField, value) != true)) {
                    this.applicationModeField = value;
                    this.RaisePropertyChanged("ApplicationMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public byte[] LicenseFile {
            get {
                return this.licenseFileField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseFileField, value) != true)) {
                    this.licenseFileField = value;
                    this.RaisePropertyChanged("LicenseFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string LicenseFileName {
            get {
                return this.licenseFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseFileNameField, value) != true)) {
                    this.licenseFileNameField = value;
                    this.RaisePropertyChanged("LicenseFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public byte[] BuildFile {
            get {
                return this.buildFileField;
            }
            set {
                if ((object.ReferenceEquals(this.buildFileField, value) != true)) {
                    this.buildFileField = value;
                    this.RaisePropertyChanged("BuildFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public bool IsManualCheck {
            get {
                return this.isManualCheckField;
            }
            set {
                if ((this.isManualCheckField.Equals(value) != true)) {
                    this.isManualCheckField = value;
                    this.RaisePropertyChanged("IsManualCheck");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseRequest", Namespace="http://sdupdates.com")]
    public class LicenseRequest : ServerRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] newLicenseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string newLicenseNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] newBuildFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] tokenField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] NewLicense {
            get {
                return this.newLicenseField;
            }
            set {
                if ((object.ReferenceEquals(this.newLicenseField, value) != true)) {
                    this.newLicenseField = value;
                    this.RaisePropertyChanged("NewLicense");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string NewLicenseName {
            get {
                return this.newLicenseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.newLicenseNameField, value) != true)) {
                    this.newLicenseNameField = value;
                    this.RaisePropertyChanged("NewLicenseName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] NewBuildFile {
            get {
                return this.newBuildFileField;
            }
            set {
                if ((object.ReferenceEquals(this.newBuildFileField, value) != true)) {
                    this.newBuildFileField = value;
                    this.RaisePropertyChanged("NewBuildFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] Token {
            get {
                return this.tokenField;
            }
            set {
                if ((object.ReferenceEquals(this.tokenField, value) != true)) {
                    this.tokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegistrationRequest", Namespace="http://sdupdates.com")]
    public class RegistrationRequest : ServerRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CustomerInfo customerField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public CustomerInfo Customer {
            get {
                return this.customerField;
            }
            set {
                if ((object.ReferenceEquals(this.customerField, value) != true)) {
                    this.customerField = value;
                    this.RaisePropertyChanged("Customer");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusCheckRequest", Namespace="http://sdupdates.com")]
    public class StatusCheckRequest : ServerRequest {
    }
}
