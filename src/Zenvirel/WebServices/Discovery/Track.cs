namespace Zenvirel.WebServices.Discovery
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class Track : PurchaseableContent
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Album album;

        /// <remarks/>
        public bool allowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public AmgTrackInfo amgInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Contributor[] arrangers;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Contributor[] composers;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Contributor[] conductors;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public ContentRightsIndicators contentRights;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string copyright;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string decade;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string digitalIsrc;

        /// <remarks/>
        public int discNumber;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool discNumberSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string duration;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] emsembles;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] engineers;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string genre;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string isrc;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] mixers;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string mnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public MuzeTrackInfo muzeInfo;

        /// <remarks/>
        public bool newTrack;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool newTrackSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] performers;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Contributor[] producers;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public string[] productionHighlights;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string publicationDate;

        /// <remarks/>
        public int ranking;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankingSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string releaseDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] soloists;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string title;

        /// <remarks/>
        public int trackNumber;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trackNumberSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] writers;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class Album : PurchaseableContent
    {

        /// <remarks/>
        public bool allowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public AmgAlbumInfo amgInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public string[] artistSort;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Contributor[] artists;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string duration;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string genre;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string label;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string mnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public MuzeAlbumInfo muzeInfo;

        /// <remarks/>
        public bool newAlbum;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool newAlbumSpecified;

        /// <remarks/>
        public int numberOfTracks;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfTracksSpecified;

        /// <remarks/>
        public bool purchaseDownload;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purchaseDownloadSpecified;

        /// <remarks/>
        public int ranking;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankingSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string relatedUpc;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string releaseDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string title;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Track[] tracks;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class AmgAlbumInfo
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Content[] albumInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string id;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Content[] review;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class TextFragment : Content
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string text;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class Contributor : Content
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public AmgContributorInfo amgInfo;

        /// <remarks/>
        public bool audioIndicator;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioIndicatorSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string mnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public MuzeContributorInfo muzeInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string name;

        /// <remarks/>
        public bool newContributor;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool newContributorSpecified;

        /// <remarks/>
        public int ranking;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankingSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Contributor[] relatedArtists;

        /// <remarks/>
        public bool videoIndicator;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoIndicatorSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class AmgContributorInfo
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Content[] artistInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Content[] biography;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Content[] discography;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] followers;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string id;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] relatedArtists;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] rootsAndInfluences;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class MuzeContributorInfo
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string id;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class Price
    {

        /// <remarks/>
        public float amount;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool amountSpecified;

        /// <remarks/>
        public Currency currency;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currencySpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class VideoClip : PurchaseableContent
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public ContentRightsIndicators contentRights;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string duration;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string genre;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string label;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string matchingTrackMnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string mnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string parentalContentLabel;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string parentalGuidelineRating;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Contributor[] performers;

        /// <remarks/>
        public int ranking;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankingSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string releaseDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string title;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class ContentRightsIndicators
    {

        /// <remarks/>
        public bool hasNoChargeStream;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasNoChargeStreamSpecified;

        /// <remarks/>
        public bool hasPurchaseDownload;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasPurchaseDownloadSpecified;

        /// <remarks/>
        public bool hasSampleStream;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasSampleStreamSpecified;

        /// <remarks/>
        public bool hasSubscriptionPlay;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasSubscriptionPlaySpecified;

        /// <remarks/>
        public bool hasSubscriptionStream;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasSubscriptionStreamSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class MuzeAlbumInfo
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string id;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class AmgTrackInfo
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string id;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class MuzeTrackInfo
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string id;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class PlaylistFields
    {
        /// <remarks/>
        public bool hasAllowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAllowExplicitSpecified;

        /// <remarks/>
        public bool hasComment;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasCommentSpecified;

        /// <remarks/>
        public bool hasCreationDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasCreationDateSpecified;

        /// <remarks/>
        public bool hasGenre;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasGenreSpecified;

        /// <remarks/>
        public bool hasLastUpdatedDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasLastUpdatedDateSpecified;

        /// <remarks/>
        public bool hasPlaylistDuration;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasPlaylistDurationSpecified;

        /// <remarks/>
        public bool hasPlaylistType;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasPlaylistTypeSpecified;

        /// <remarks/>
        public bool hasTrackCount;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasTrackCountSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public TrackFields trackFields;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class TrackFields
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public AlbumFields albumFields;

        /// <remarks/>
        public bool hasAllowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAllowExplicitSpecified;

        /// <remarks/>
        public bool hasArrangers;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasArrangersSpecified;

        /// <remarks/>
        public bool hasComposers;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasComposersSpecified;

        /// <remarks/>
        public bool hasConductors;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasConductorsSpecified;

        /// <remarks/>
        public bool hasCopyright;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasCopyrightSpecified;

        /// <remarks/>
        public bool hasDecade;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasDecadeSpecified;

        /// <remarks/>
        public bool hasDiscNumber;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasDiscNumberSpecified;

        /// <remarks/>
        public bool hasDuration;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasDurationSpecified;

        /// <remarks/>
        public bool hasEmsembles;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasEmsemblesSpecified;

        /// <remarks/>
        public bool hasEngineers;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasEngineersSpecified;

        /// <remarks/>
        public bool hasGenre;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasGenreSpecified;

        /// <remarks/>
        public bool hasMixers;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasMixersSpecified;

        /// <remarks/>
        public bool hasMuzeInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasMuzeInfoSpecified;

        /// <remarks/>
        public bool hasNewTrack;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasNewTrackSpecified;

        /// <remarks/>
        public bool hasPerformers;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasPerformersSpecified;

        /// <remarks/>
        public bool hasProducers;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasProducersSpecified;

        /// <remarks/>
        public bool hasProductionHighlights;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasProductionHighlightsSpecified;

        /// <remarks/>
        public bool hasPublicationDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasPublicationDateSpecified;

        /// <remarks/>
        public bool hasRanking;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasRankingSpecified;

        /// <remarks/>
        public bool hasReleaseDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasReleaseDateSpecified;

        /// <remarks/>
        public bool hasSoloists;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasSoloistsSpecified;

        /// <remarks/>
        public bool hasTrackAmgInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasTrackAmgInfoSpecified;

        /// <remarks/>
        public bool hasTrackNumber;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasTrackNumberSpecified;

        /// <remarks/>
        public bool hasWriters;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasWritersSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class AlbumFields
    {
        /// <remarks/>
        public bool hasAllowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAllowExplicitSpecified;

        /// <remarks/>
        public bool hasAmgAlbumInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgAlbumInfoSpecified;

        /// <remarks/>
        public bool hasAmgId;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgIdSpecified;

        /// <remarks/>
        public bool hasAmgReview;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgReviewSpecified;

        /// <remarks/>
        public bool hasArtistSort;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasArtistSortSpecified;

        /// <remarks/>
        public bool hasArtists;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasArtistsSpecified;

        /// <remarks/>
        public bool hasDuration;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasDurationSpecified;

        /// <remarks/>
        public bool hasGenre;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasGenreSpecified;

        /// <remarks/>
        public bool hasLabel;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasLabelSpecified;

        /// <remarks/>
        public bool hasMuzeInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasMuzeInfoSpecified;

        /// <remarks/>
        public bool hasNewAlbum;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasNewAlbumSpecified;

        /// <remarks/>
        public bool hasNumberOfTracks;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasNumberOfTracksSpecified;

        /// <remarks/>
        public bool hasRanking;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasRankingSpecified;

        /// <remarks/>
        public bool hasRelatedUpc;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasRelatedUpcSpecified;

        /// <remarks/>
        public bool hasReleaseDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasReleaseDateSpecified;

        /// <remarks/>
        public bool hasTitle;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasTitleSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public TrackFields trackFields;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class AlbumSearchResponse
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Album[] albums;

        /// <remarks/>
        public int totalResults;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalResultsSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class ContributorSearchResponse
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Contributor[] contributors;

        /// <remarks/>
        public int totalResults;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalResultsSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class ContributorFields
    {

        /// <remarks/>
        public bool hasAmgArtistInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgArtistInfoSpecified;

        /// <remarks/>
        public bool hasAmgBiography;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgBiographySpecified;

        /// <remarks/>
        public bool hasAmgDiscography;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgDiscographySpecified;

        /// <remarks/>
        public bool hasAmgFollowers;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgFollowersSpecified;

        /// <remarks/>
        public bool hasAmgId;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgIdSpecified;

        /// <remarks/>
        public bool hasAmgRelatedArtists;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgRelatedArtistsSpecified;

        /// <remarks/>
        public bool hasAmgRootsAndInfluences;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAmgRootsAndInfluencesSpecified;

        /// <remarks/>
        public bool hasAudioIndicator;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasAudioIndicatorSpecified;

        /// <remarks/>
        public bool hasMuzeInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasMuzeInfoSpecified;

        /// <remarks/>
        public bool hasNewContributor;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasNewContributorSpecified;

        /// <remarks/>
        public bool hasRanking;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasRankingSpecified;

        /// <remarks/>
        public bool hasVideoIndicator;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasVideoIndicatorSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class VideoClipSearchResponse
    {

        /// <remarks/>
        public int totalResults;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalResultsSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public VideoClip[] videoClips;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class VideoClipFields
    {

        /// <remarks/>
        public bool hasContentRights;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasContentRightsSpecified;

        /// <remarks/>
        public bool hasDuration;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasDurationSpecified;

        /// <remarks/>
        public bool hasGenre;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasGenreSpecified;

        /// <remarks/>
        public bool hasLabel;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasLabelSpecified;

        /// <remarks/>
        public bool hasMatchingTrackMnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasMatchingTrackMnetIdSpecified;

        /// <remarks/>
        public bool hasMnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasMnetIdSpecified;

        /// <remarks/>
        public bool hasParentalContentLabel;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasParentalContentLabelSpecified;

        /// <remarks/>
        public bool hasParentalGuidelineRating;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasParentalGuidelineRatingSpecified;

        /// <remarks/>
        public bool hasPerformers;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasPerformersSpecified;

        /// <remarks/>
        public bool hasReleaseDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasReleaseDateSpecified;

        /// <remarks/>
        public bool hasTitle;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasTitleSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class TrackSearchResponse
    {

        /// <remarks/>
        public int totalResults;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalResultsSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item")]
        public Track[] tracks;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PopularPlaylistQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AlbumQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrackQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VideoClipQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PopularVideoClipQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContributorQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PopularAlbumQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PopularTrackQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PopularContributorQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PlaylistQuery))]
    public class Query
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string assetGroupCode;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string keyword;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string retailerId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class PopularPlaylistQuery : Query
    {
        /// <remarks/>
        public bool allowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class AlbumQuery : Query
    {
        /// <remarks/>
        public bool allowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string artistMnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string artistName;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string genre;

        /// <remarks/>
        public int publicationMaxAge;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publicationMaxAgeSpecified;

        /// <remarks/>
        public ContentRights rights;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rightsSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string title;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class PopularTrackQuery : Query
    {
        /// <remarks/>
        public bool allowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string contributorMnetId;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string contributorName;

        /// <remarks/>
        public ContributorRole contributorRole;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contributorRoleSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string genre;

        /// <remarks/>
        public bool onlyExclusive;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onlyExclusiveSpecified;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.zenvirel.com")]
    public class PopularContributorQuery : Query
    {
        /// <remarks/>
        public bool allowExplicit;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowExplicitSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string contributorName;

        /// <remarks/>
        public ContributorRole contributorRole;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contributorRoleSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string genre;

        /// <remarks/>
        public bool onlyExclusive;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onlyExclusiveSpecified;
    }
}
