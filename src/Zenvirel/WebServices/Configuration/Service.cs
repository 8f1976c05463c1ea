namespace Zenvirel.WebServices.Configuration {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public enum Service {
        
        /// <remarks/>
        Fulfillment,
        
        /// <remarks/>
        Discovery,
        
        /// <remarks/>
        Utilities,
        
        /// <remarks/>
        EcommerceB2B,
        
        /// <remarks/>
        CamB2B,
        
        /// <remarks/>
        Community,
    }
}
