namespace Zenvirel.WebServices.Discovery {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public enum PlaylistType {
        
        /// <remarks/>
        Any,
        
        /// <remarks/>
        ZenviRel,
        
        /// <remarks/>
        Radio,
        
        /// <remarks/>
        Chart,
        
        /// <remarks/>
        Artist,
        
        /// <remarks/>
        Subscriber,
    }
}
