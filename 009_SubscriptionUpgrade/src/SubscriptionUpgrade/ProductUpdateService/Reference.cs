// The product update service reference: the same contract as 008's TALTANOR proxy web service
// (http://tempuri.org/GenerateProductLicense), with the members this program sends and reads.
namespace SubscriptionUpgrade.ProductUpdateService {
    
    /// <summary>
    /// A LicenseRequest is sent where the operation declares one, and KnownType lets the serializer
    /// also accept a LicenseRequest wherever this base type is declared. DataContractSerializer
    /// writes a base type's members before a derived type's members. Within each class, members
    /// with no Order come first in alphabetical order, then the rest by ascending Order.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerRequest", Namespace="http://sdupdates.com")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SubscriptionUpgrade.ProductUpdateService.LicenseRequest))]
    public class ServerRequest {
        
        /// <summary>
        /// Serial has no Order, so it is the first element of the request. Because EmitDefaultValue
        /// is false, a null array is left out of the message instead of being sent as nil, and the
        /// same holds for every other member marked this way.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] Serial { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ApplicationName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ApplicationMarket { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ApplicationMode { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public byte[] LicenseFile { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string LicenseFileName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public byte[] BuildFile { get; set; }
        
        /// <summary>
        /// IsRequired with the default EmitDefaultValue means the flag is always written, even when
        /// false. A reply that lacked the element would fail to deserialize.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public bool IsManualCheck { get; set; }
    }
    
    /// <summary>
    /// This type's members follow all six ServerRequest members. The two without Order come first,
    /// alphabetically: NewLicense, then NewLicenseName. NewBuildFile (Order 2) and Token (Order 3)
    /// follow.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseRequest", Namespace="http://sdupdates.com")]
    public class LicenseRequest : ServerRequest {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] NewLicense { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string NewLicenseName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] NewBuildFile { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] Token { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerResponse", Namespace="http://contracts.example")]
    public class ServerResponse {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] License { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Message { get; set; }
        
        /// <summary>
        /// Required: a response without this element fails to deserialize, rather than reading as
        /// false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool ExceptionThrown { get; set; }
        
        /// <summary>
        /// Order values only rank members, so the gaps between 3, 5 and 11 have no effect on the
        /// element sequence.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string LicenseFileName { get; set; }
    }
    
    /// <summary>
    /// ConfigurationName is the contract name an endpoint in a configuration file would refer to.
    /// The client below is built with an explicit binding and address instead.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProductUpdateService.ProductUpdateServiceSoap")]
    public interface ProductUpdateServiceSoap {
        
        /// <summary>
        /// The Action is sent as the SOAP action of each call. A ReplyAction of "*" accepts a reply
        /// with any action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GenerateProductLicense", ReplyAction="*")]
        SubscriptionUpgrade.ProductUpdateService.GenerateProductLicenseResponse GenerateProductLicense(SubscriptionUpgrade.ProductUpdateService.GenerateProductLicenseRequest request);
    }
    
    /// <summary>
    /// With IsWrapped false, the Body member itself becomes the SOAP body's child element, named by
    /// its MessageBodyMember attribute.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GenerateProductLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerateProductLicense", Namespace="http://tempuri.org/", Order=0)]
        public SubscriptionUpgrade.ProductUpdateService.GenerateProductLicenseRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GenerateProductLicenseRequestBody {
        
        /// <summary>
        /// The field name becomes the element name, "request", inside the GenerateProductLicense
        /// element. A null request is omitted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SubscriptionUpgrade.ProductUpdateService.LicenseRequest request;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GenerateProductLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerateProductLicenseResponse", Namespace="http://tempuri.org/", Order=0)]
        public SubscriptionUpgrade.ProductUpdateService.GenerateProductLicenseResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GenerateProductLicenseResponseBody {
        
        /// <summary>
        /// When the reply carries no result element, this field stays null, because the member is
        /// not required.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SubscriptionUpgrade.ProductUpdateService.ServerResponse GenerateProductLicenseResult;
    }
    
    /// <summary>
    /// The channel is created from the binding and address given to the constructor.
    /// </summary>
    public class ProductUpdateServiceSoapClient : System.ServiceModel.ClientBase<SubscriptionUpgrade.ProductUpdateService.ProductUpdateServiceSoap> {
        
        public ProductUpdateServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Wraps the LicenseRequest in the message and body contracts the operation needs, then
        /// unwraps the ServerResponse from the reply. Callers deal only with the data contracts.
        /// </summary>
        public SubscriptionUpgrade.ProductUpdateService.ServerResponse GenerateProductLicense(SubscriptionUpgrade.ProductUpdateService.LicenseRequest request) {
            SubscriptionUpgrade.ProductUpdateService.GenerateProductLicenseRequest inValue = new SubscriptionUpgrade.ProductUpdateService.GenerateProductLicenseRequest();
            inValue.Body = new SubscriptionUpgrade.ProductUpdateService.GenerateProductLicenseRequestBody();
            inValue.Body.request = request;
            // Yields null when the reply body has no GenerateProductLicenseResult element, so
            // callers must check for null.
            return base.Channel.GenerateProductLicense(inValue).Body.GenerateProductLicenseResult;
        }
    }
}
