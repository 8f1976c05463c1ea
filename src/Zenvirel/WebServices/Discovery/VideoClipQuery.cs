/*
 * Defines video clip search filters over Query; null strings serialize as nil elements, and
 * publicationMaxAge is sent only when its Specified flag is true.
 */
namespace Zenvirel.WebServices.Discovery
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public class VideoClipQuery : Query
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contributorName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string genre;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title;

        public int publicationMaxAge;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publicationMaxAgeSpecified;

        /// <summary>
        /// Null here is written as an explicit nil element, not omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string parentalGuideline;
    }
}
