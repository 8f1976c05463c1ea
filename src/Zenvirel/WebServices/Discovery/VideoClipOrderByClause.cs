namespace Zenvirel.WebServices.Discovery {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public enum VideoClipOrderByClause {
        
        /// <remarks/>
        Default,
        
        /// <remarks/>
        Title_Ascending,
        
        /// <remarks/>
        PerformerName_Ascending,
        
        /// <remarks/>
        Title_Descending,
        
        /// <remarks/>
        PerformerName_Descending,
    }
}
