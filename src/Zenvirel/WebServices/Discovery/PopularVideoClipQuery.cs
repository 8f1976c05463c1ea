/*
 * Mirrors the popular-album filters for video clips: nullable strings become nil elements when
 * null, and the three value-type filters go out only when their Specified flags are true.
 */
namespace Zenvirel.WebServices.Discovery
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public class PopularVideoClipQuery : Query
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contributorMnetId;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contributorName;

        public ContributorRole contributorRole;

        /// <summary>
        /// contributorRole is written only while this is true, and after deserialization it tells
        /// whether the element was in the message.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contributorRoleSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string genre;

        public bool onlyExclusive;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onlyExclusiveSpecified;

        public bool allowExplicit;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;
    }
}
