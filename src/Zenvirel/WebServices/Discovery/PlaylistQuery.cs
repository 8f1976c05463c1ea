/*
 * Carries playlist search filters as XmlSerializer fields on top of Query. Strings serialize as
 * nil elements when null, and each value-type filter is sent only when its Specified flag is set.
 */
namespace Zenvirel.WebServices.Discovery
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public class PlaylistQuery : Query
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contributorMnetId;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contributorName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string decade;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string genre;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;

        /// <summary>
        /// Each entry is written as an item element inside includeTypes, and a null array becomes a
        /// nil includeTypes element rather than being dropped.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public string[] includeTypes;

        public ContentRights rights;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rightsSpecified;

        public bool allowExplicit;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;
    }
}
