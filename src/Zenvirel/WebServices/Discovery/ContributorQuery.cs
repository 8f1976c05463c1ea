/*
 * Describes a contributor search request as XmlSerializer data, extending Query with optional
 * filters; the Specified flags decide which value-type filters are written.
 */
namespace Zenvirel.WebServices.Discovery
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public class ContributorQuery : Query
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nameFirstLetter;

        public ContributorRole role;

        /// <summary>
        /// Leaving this false omits role from the XML even if role holds a value, and on reading
        /// the serializer sets it true when the element is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roleSpecified;

        public ContentRights rights;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rightsSpecified;

        public bool allowExplicit;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;
    }
}
