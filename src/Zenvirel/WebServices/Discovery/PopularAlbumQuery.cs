/*
 * Holds filters for a popular-album request, serialized by XmlSerializer along with Query's
 * members; contributorRole, onlyExclusive and allowExplicit are each paired with an ignored
 * Specified flag.
 */
namespace Zenvirel.WebServices.Discovery
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.zenvirel.com")]
    public class PopularAlbumQuery : Query
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contributorMnetId;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contributorName;

        public ContributorRole contributorRole;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contributorRoleSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string genre;

        public bool onlyExclusive;

        /// <summary>
        /// With this false, onlyExclusive is left out entirely, so an unset filter and an explicit
        /// false stay distinguishable in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onlyExclusiveSpecified;

        public bool allowExplicit;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;
    }
}
