/*
 * Collects track search filters for XmlSerializer, extending Query with album, artist,
 * contributor, decade, genre and title strings plus four value-type filters. Each of those four is
 * gated by an ignored Specified flag, so a caller must set both the value and its flag for the
 * filter to appear.
 */
namespace Zenvirel.WebServices.Discovery
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public class TrackQuery : Query
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string albumMnetId;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string albumTitle;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string artistMnetId;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contributorName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string decade;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string genre;

        public ContentRights rights;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rightsSpecified;

        public bool onlyExclusive;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onlyExclusiveSpecified;

        public bool allowExplicit;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title;

        /// <summary>
        /// Because int defaults to 0, publicationMaxAge is emitted only when
        /// publicationMaxAgeSpecified is true; setting the field alone changes nothing in the XML.
        /// </summary>
        public int publicationMaxAge;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publicationMaxAgeSpecified;
    }
}
