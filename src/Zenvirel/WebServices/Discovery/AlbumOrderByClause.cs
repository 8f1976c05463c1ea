namespace Zenvirel.WebServices.Discovery {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public enum AlbumOrderByClause {
        
        /// <remarks/>
        Default,
        
        /// <remarks/>
        Title_Ascending,
        
        /// <remarks/>
        ArtistName_Ascending,
        
        /// <remarks/>
        Genre_Ascending,
        
        /// <remarks/>
        NumberOfTracks_Ascending,
        
        /// <remarks/>
        Title_Descending,
        
        /// <remarks/>
        ArtistName_Descending,
        
        /// <remarks/>
        Genre_Descending,
        
        /// <remarks/>
        NumberOfTracks_Descending,
    }
}
