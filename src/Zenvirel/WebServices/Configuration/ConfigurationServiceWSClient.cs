/*
 * Wraps two SOAP operations of a configuration endpoint: a liveness probe, and a lookup of
 * per-method settings for a retailerId and service. Each operation has a blocking form and a
 * Begin/End pair, and all of them delegate to SoapHttpClientProtocol with positional argument
 * arrays. The constructor fixes the endpoint from application settings or a default.
 * ServiceConfiguration and MethodConfiguration are the field bags the lookup reply deserializes
 * into.
 */
namespace Zenvirel.WebServices.Configuration {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ConfigurationServiceHttpBinding", Namespace="http://ws.service.example")]
    public class ConfigurationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ConfigurationService() {
            // This key differs from the community client's key, so the two endpoints are
            // configured independently.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Zenvirel.WebServices.Configuration.ConfigurationService"];
            if ((urlSetting != null)) {
                this.Url = urlSetting + "";
            }
            else {
                this.Url = "http://configuration-services.example/ws/services/ConfigurationService";
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.service.example", ResponseNamespace="http://ws.service.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool IsAlive() {
            // The empty argument array matches the parameterless wrapper element. The out element
            // is not marked nullable, so results[0] is cast directly to bool.
            object[] results = this.Invoke("IsAlive", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Must be paired with EndIsAlive, which returns the result or rethrows a failure.
        /// </summary>
        public System.IAsyncResult BeginIsAlive(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsAlive", new object[0], callback, asyncState);
        }
        
        public bool EndIsAlive(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.service.example", ResponseNamespace="http://ws.service.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public ServiceConfiguration GetServiceConfiguration([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string retailerId, Service service) {
            // The entries go in parameter order: retailerId, which may be null and is then sent as
            // nil, followed by service.
            object[] results = this.Invoke("GetServiceConfiguration", new object[] {
                        retailerId,
                        service});
            return ((ServiceConfiguration)(results[0]));
        }
        
        public System.IAsyncResult BeginGetServiceConfiguration(string retailerId, Service service, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServiceConfiguration", new object[] {
                        retailerId,
                        service}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass the IAsyncResult from BeginGetServiceConfiguration; it blocks until the reply or
        /// failure arrives.
        /// </summary>
        public ServiceConfiguration EndGetServiceConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceConfiguration)(results[0]));
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.service.example")]
    public class ServiceConfiguration {
        
        /// <summary>
        /// The element name is set explicitly. Each MethodConfiguration arrives as an item element,
        /// and a nil element gives null instead of an empty array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("getServiceConfigurationReturn", IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public MethodConfiguration[] getServiceConfigurationReturn;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string location;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.service.example")]
    public class MethodConfiguration {
        /// <summary>
        /// Read this flag only when clientRequestSignatureRequiredSpecified is true. An absent
        /// element leaves it false, which would otherwise look like "not required".
        /// </summary>
        public bool clientRequestSignatureRequired;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clientRequestSignatureRequiredSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string methodName;
        /// <summary>
        /// Same pairing as the client flag: serverResponseSignatureRequiredSpecified tells an
        /// explicit false apart from an omitted element.
        /// </summary>
        public bool serverResponseSignatureRequired;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serverResponseSignatureRequiredSpecified;
    }
}
