namespace TALTANOR.Update.TALTANORProxyWebService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerResponse", Namespace="http://contracts.example")]
    public class ServerResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool allowSRUpdateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private byte[] licenseField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string srConfigurationUrlField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string messageField;
        
        private bool licenseChangedField;
        
        private bool exceptionThrownField;
        
        private UpdateAction actionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private BundleInfo bundleField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string subscriptionStatusField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string modeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string statusChangedMessageField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string licenseFileNameField;
        
        private bool isBundleField;
        
        private bool upgradeThrottledField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool AllowSRUpdate {
            get {
                return this.allowSRUpdateField;
            }
            set {
                if ((this.allowSRUpdateField.Equals(value) != true)) {
                    this.allowSRUpdateField = value;
                    this.RaisePropertyChanged("AllowSRUpdate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] License {
            get {
                return this.licenseField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseField, value) != true)) {
                    this.licenseField = value;
                    this.RaisePropertyChanged("License");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SrConfigurationUrl {
            get {
                return this.srConfigurationUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.srConfigurationUrlField, value) != true)) {
                    this.srConfigurationUrlField = value;
                    this.RaisePropertyChanged("SrConfigurationUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                if ((object.ReferenceEquals(this.messageField, value) != true)) {
                    this.messageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool LicenseChanged {
            get {
                return this.licenseChangedField;
            }
            set {
                if ((this.licenseChangedField.Equals(value) != true)) {
                    this.licenseChangedField = value;
                    this.RaisePropertyChanged("LicenseChanged");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool ExceptionThrown {
            get {
                return this.exceptionThrownField;
            }
            set {
                if ((this.exceptionThrownField.Equals(value) != true)) {
                    this.exceptionThrownField = value;
                    this.RaisePropertyChanged("ExceptionThrown");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public UpdateAction Action {
            get {
                return this.actionField;
            }
            set {
                if ((this.actionField.Equals(value) != true)) {
                    this.actionField = value;
                    this.RaisePropertyChanged("Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public BundleInfo Bundle {
            get {
                return this.bundleField;
            }
            set {
                if ((object.ReferenceEquals(this.bundleField, value) != true)) {
                    this.bundleField = value;
                    this.RaisePropertyChanged("Bundle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string SubscriptionStatus {
            get {
                return this.subscriptionStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.subscriptionStatusField, value) != true)) {
                    this.subscriptionStatusField = value;
                    this.RaisePropertyChanged("SubscriptionStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Mode {
            get {
                return this.modeField;
            }
            set {
                if ((object.ReferenceEquals(this.modeField, value) != true)) {
                    this.modeField = value;
                    this.RaisePropertyChanged("Mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string StatusChangedMessage {
            get {
                return this.statusChangedMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.statusChangedMessageField, value) != true)) {
                    this.statusChangedMessageField = value;
                    this.RaisePropertyChanged("StatusChangedMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public bool IsBundle {
            get {
                return this.isBundleField;
            }
            set {
                if ((this.isBundleField.Equals(value) != true)) {
                    this.isBundleField = value;
                    this.RaisePropertyChanged("IsBundle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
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
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BundleInfo", Namespace="http://contracts.example")]
    public class BundleInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string versionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string downloadURLField;
        
        private long packageSizeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string packageNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string descriptionField;
        
        private bool oUSPackageField;
        
        [System.Runtime.Serialization.OptionalField()]
        private byte[] tokenField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string bundleField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string releaseVersionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string marketField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string productNameField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string DownloadURL {
            get {
                return this.downloadURLField;
            }
            set {
                if ((object.ReferenceEquals(this.downloadURLField, value) != true)) {
                    this.downloadURLField = value;
                    this.RaisePropertyChanged("DownloadURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool OUSPackage {
            get {
                return this.oUSPackageField;
            }
            set {
                if ((this.oUSPackageField.Equals(value) != true)) {
                    this.oUSPackageField = value;
                    this.RaisePropertyChanged("OUSPackage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string Bundle {
            get {
                return this.bundleField;
            }
            set {
                if ((object.ReferenceEquals(this.bundleField, value) != true)) {
                    this.bundleField = value;
                    this.RaisePropertyChanged("Bundle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string ReleaseVersion {
            get {
                return this.releaseVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.releaseVersionField, value) != true)) {
                    this.releaseVersionField = value;
                    this.RaisePropertyChanged("ReleaseVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                if ((object.ReferenceEquals(this.productNameField, value) != true)) {
                    this.productNameField = value;
                    this.RaisePropertyChanged("ProductName");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerInfo", Namespace="http://contracts.example")]
    public class CustomerInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string distributorCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string firstNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string lastNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string shopNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string address1Field;
        
        [System.Runtime.Serialization.OptionalField()]
        private string address2Field;
        
        [System.Runtime.Serialization.OptionalField()]
        private string cityField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string provinceStateRegionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string postalCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string countryField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string phoneNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string faxNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string emailField;
        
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
        public string DistributorCode {
            get {
                return this.distributorCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.distributorCodeField, value) != true)) {
                    this.distributorCodeField = value;
                    this.RaisePropertyChanged("DistributorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.firstNameField, value) != true)) {
                    this.firstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.lastNameField, value) != true)) {
                    this.lastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ShopName {
            get {
                return this.shopNameField;
            }
            set {
                if ((object.ReferenceEquals(this.shopNameField, value) != true)) {
                    this.shopNameField = value;
                    this.RaisePropertyChanged("ShopName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.address1Field, value) != true)) {
                    this.address1Field = value;
                    this.RaisePropertyChanged("Address1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.address2Field, value) != true)) {
                    this.address2Field = value;
                    this.RaisePropertyChanged("Address2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                if ((object.ReferenceEquals(this.cityField, value) != true)) {
                    this.cityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string ProvinceStateRegion {
            get {
                return this.provinceStateRegionField;
            }
            set {
                if ((object.ReferenceEquals(this.provinceStateRegionField, value) != true)) {
                    this.provinceStateRegionField = value;
                    this.RaisePropertyChanged("ProvinceStateRegion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.postalCodeField, value) != true)) {
                    this.postalCodeField = value;
                    this.RaisePropertyChanged("PostalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                if ((object.ReferenceEquals(this.countryField, value) != true)) {
                    this.countryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.phoneNumberField, value) != true)) {
                    this.phoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string FaxNumber {
            get {
                return this.faxNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.faxNumberField, value) != true)) {
                    this.faxNumberField = value;
                    this.RaisePropertyChanged("FaxNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                if ((object.ReferenceEquals(this.emailField, value) != true)) {
                    this.emailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
