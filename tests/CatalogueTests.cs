/*
 * Checks the community playlist service and the discovery service against the in-process back
 * end's catalogue, with the expected ids, titles and names fixed by that catalogue. Queries use
 * lower-case fragments, optional filters with their Specified flags set, an order clause, and a
 * start index and count. Results are compared in order. Tests that touch per-user data log in a
 * fresh account. Where a search could also see other tests' data, they put the unique user name
 * into the search.
 */
using System;
using System.Linq;
using System.Web.Services.Protocols;
using Xunit;
using Zenvirel.Platform;
using Zenvirel.WebServices.Community;
using Zenvirel.WebServices.Discovery;

namespace Zenvirel.Tests
{
    /// <summary>
    /// Every test in the "Backend" collection shares one BackendFixture, so one server and its
    /// state last across them, and xUnit runs them one at a time.
    /// </summary>
    [Collection("Backend")]
    public class CatalogueTests
    {
        private readonly BackendFixture backend_;

        public CatalogueTests(BackendFixture backend)
        {
            backend_ = backend;
        }

        /// <summary>
        /// Builds playlist items that carry only a track id, in the order given.
        /// </summary>
        private static UserPlaylistItem[] Items(params string[] mnetIds)
        {
            return mnetIds.Select(id => new UserPlaylistItem { mnetTrackId = id }).ToArray();
        }

        private static string FaultOf(Action call)
        {
            return Assert.Throws<SoapException>(call).Code.Name;
        }

        [Fact]
        public void PlaylistsAreUploadedListedReplacedAndDeleted()
        {
            string userName;
            UserSession session = new UserSession();
            session.Login(backend_.NewAccount(out userName));
            string sessionId = session.SessionId;
            CommunityService community = WebServiceManager.Instance.CommunityService;

            UserPlaylist playlist = new UserPlaylist { metadata = new UserPlaylistMetadata { name = "Evening" }, items = Items("1001", "2001") };
            // An upload with no mnetId creates the playlist and returns the new id, which the
            // listing must echo with a track count of 2.
            string id = community.UploadUserPlaylist(sessionId, "1", playlist, null);
            UserPlaylistMetadata listed = community.GetUserPlaylists(sessionId, "2", null).Single();
            Assert.Equal(id, listed.mnetId);
            Assert.Equal("Evening", listed.name);
            Assert.Equal(2, listed.trackCount);
            Assert.Equal(new[] { "1001", "2001" }, community.GetUserPlaylistItems(sessionId, "3", id, null).Select(i => i.mnetTrackId));

            // With the returned id set on the metadata, the next upload replaces the items: the
            // same id comes back and the count drops to 1.
            playlist.metadata.mnetId = id;
            playlist.items = Items("3001");
            Assert.Equal(id, community.UploadUserPlaylist(sessionId, "4", playlist, null));
            Assert.Equal(1, community.GetUserPlaylists(sessionId, "5", null).Single().trackCount);

            community.DeleteUserPlaylist(sessionId, "6", id, null);
            // The listing may be null once no playlist is left, so null is treated as empty.
            Assert.Empty(community.GetUserPlaylists(sessionId, "7", null) ?? new UserPlaylistMetadata[0]);
            Assert.Equal("E_INVALID_REQUEST", FaultOf(() => community.GetUserPlaylistItems(sessionId, "8", id, null)));
            Assert.Equal("E_LOGIN_REQUIRED", FaultOf(() => community.GetUserPlaylists(null, "9", null)));
        }

        [Fact]
        public void TracksAreSearchedOrderedPagedAndLookedUp()
        {
            DiscoveryService discovery = WebServiceManager.Instance.DiscoveryService;
            TrackQuery jazz = new TrackQuery { genre = "jazz" };
            // Jazz matches three tracks, listed by title from Z to A.
            TrackSearchResponse all = discovery.SearchTracks(jazz, null, TrackOrderByClause.Title_Descending, 0, 10);
            Assert.Equal(3, all.totalResults);
            Assert.Equal(new[] { "Copper Tide", "Blue in Green Light", "Autumn Ledger" }, all.tracks.Select(t => t.title));

            // Start 1 with count 1 picks the middle title, Blue in Green Light, whose id is 1001,
            // while totalResults still counts all 3.
            TrackSearchResponse page = discovery.SearchTracks(jazz, null, TrackOrderByClause.Title_Descending, 1, 1);
            Assert.Equal(3, page.totalResults);
            Assert.Equal("1001", page.tracks.Single().mnetId);

            // Lower-case parts of a performer name and an album title are expected to match, and
            // both conditions must hold.
            TrackSearchResponse byPerformer = discovery.SearchTracks(new TrackQuery { contributorName = "glass", albumTitle = "signal" }, null, TrackOrderByClause.Default, 0, 10);
            Assert.Equal(new[] { "2001", "2002" }, byPerformer.tracks.Select(t => t.mnetId));

            // The generated client sends rights and allowExplicit only when their Specified flag
            // is true; without it, the filter would be left out of the request.
            TrackQuery filters = new TrackQuery { rights = ContentRights.PurchaseDownload, rightsSpecified = true, decade = "1990s", artistMnetId = "901" };
            Assert.Equal(new[] { "1001", "1002" }, discovery.SearchTracks(filters, null, TrackOrderByClause.Default, 0, 10).tracks.Select(t => t.mnetId));
            TrackQuery clean = new TrackQuery { albumMnetId = "503", allowExplicit = false, allowExplicitSpecified = true };
            Assert.Equal("2002", discovery.SearchTracks(clean, null, TrackOrderByClause.Default, 0, 10).tracks.Single().mnetId);

            // Metadata comes back in the order of the ids asked for, with unknown ids dropped;
            // under AmgIdType the same mnet id matches nothing.
            TrackSearchResponse metadata = discovery.GetTracksMetadata("RT", IdType.MnetIdType, new[] { "2001", "unknown", "1001" }, null);
            Assert.Equal(new[] { "2001", "1001" }, metadata.tracks.Select(t => t.mnetId));
            Assert.True(metadata.tracks[1].contentRights.hasSubscriptionPlay);
            Assert.Empty(discovery.GetTracksMetadata("RT", IdType.AmgIdType, new[] { "1001" }, null).tracks);
        }

        [Fact]
        public void AlbumsContributorsAndVideoClipsAreSearchedAndLookedUp()
        {
            DiscoveryService discovery = WebServiceManager.Instance.DiscoveryService;
            // Of two jazz albums, ordering by track count descending with count 1 returns only
            // Night Harbor (501), whose second track is 1002.
            AlbumSearchResponse albums = discovery.SearchAlbums(new AlbumQuery { genre = "jazz" }, null, AlbumOrderByClause.NumberOfTracks_Descending, 0, 1);
            Assert.Equal(2, albums.totalResults);
            Album nightHarbor = albums.albums.Single();
            Assert.Equal(new object[] { "501", "Night Harbor", 2, "1002" },
                new object[] { nightHarbor.mnetId, nightHarbor.title, nightHarbor.numberOfTracks, nightHarbor.tracks[1].mnetId });
            Assert.Equal(new[] { "501", "504" }, discovery.SearchAlbums(new AlbumQuery { rights = ContentRights.PurchaseDownload, rightsSpecified = true },
                null, AlbumOrderByClause.Default, 0, 10).albums.Select(a => a.mnetId));
            // The requested order, 504 then 502, is kept and 599 is dropped.
            Assert.Equal(new[] { "504", "502" }, discovery.GetAlbumsMetadata("RT", IdType.MnetIdType, new[] { "504", "599", "502" }, null).albums.Select(a => a.mnetId));

            ContributorSearchResponse contributors = discovery.SearchContributors(new ContributorQuery { nameFirstLetter = "g" }, null, ContributorOrderByClause.Default, 0, 10);
            Assert.Equal("Glass Orchard", contributors.contributors.Single().name);
            // With Name_Descending, start 1 skips the first name among the subscription-play
            // contributors.
            Assert.Equal(new[] { "Ilse Marrow", "Glass Orchard" }, discovery.SearchContributors(new ContributorQuery { rights = ContentRights.SubscriptionPlay, rightsSpecified = true },
                null, ContributorOrderByClause.Name_Descending, 1, 2).contributors.Select(c => c.name));
            Assert.Equal("The Lantern Trio", discovery.GetContributorsMetadata("RT", IdType.MnetIdType, new[] { "902" }, null).contributors.Single().name);

            VideoClipSearchResponse clips = discovery.SearchVideoClips(new VideoClipQuery { contributorName = "glass" }, null, VideoClipOrderByClause.Default, 0, 10);
            Assert.Equal("2002", clips.videoClips.Single().matchingTrackMnetId);
            // Start 1 skips the first clip in title order among those containing "r", leaving 7001
            // and 7002.
            Assert.Equal(new[] { "7001", "7002" }, discovery.SearchVideoClips(new VideoClipQuery { keyword = "r" }, null, VideoClipOrderByClause.Title_Ascending, 1, 2)
                .videoClips.Select(c => c.mnetId));
            Assert.Equal("Grey Rooms", discovery.GetVideoClipsMetadata("RT", IdType.MnetIdType, new[] { "7003" }, null).videoClips.Single().title);
            // No assertion follows, so this only requires that the call does not throw.
            discovery.setRetailPriceService(new RetailPriceService());
        }

        [Fact]
        public void PopularContentRanksByTheMediaLocationsHandedOut()
        {
            // Other tests share the server's counts, so 2002 gets one more location than the
            // highest count so far. If most is 4, five calls leave 2002 at 5 or more, above every
            // other track. DefaultIfEmpty keeps Max from throwing when nothing has been counted
            // yet.
            int most = backend_.Server.State.MediaLocationCounts.Values.DefaultIfEmpty(0).Max();
            string keyId;
            for(int i = 0; i <= most; i++)
            {
                // Each call uses a new session that has not logged in.
                new UserSession().GetMediaLocation("2002", ContentAction.NoChargeStream, out keyId);
            }
            DiscoveryService discovery = WebServiceManager.Instance.DiscoveryService;
            Track track = discovery.SearchPopularTracks(new PopularTrackQuery(), null, TrackOrderByClause.Default, 0, 1).tracks.Single();
            Assert.Equal(new object[] { "2002", 1 }, new object[] { track.mnetId, track.ranking });
            // Ranking is expected only from popular searches, not from plain metadata lookups.
            Assert.False(discovery.GetTracksMetadata("RT", IdType.MnetIdType, new[] { "2002" }, null).tracks.Single().rankingSpecified);
            Assert.Equal("503", discovery.SearchPopularAlbums(new PopularAlbumQuery(), null, AlbumOrderByClause.Default, 0, 1).albums.Single().mnetId);
            Contributor[] contributors = discovery.SearchPopularContributors(new PopularContributorQuery(), null, ContributorOrderByClause.Default, 0, 10).contributors;
            Assert.Equal(new[] { "Glass Orchard", "1" }, new[] { contributors[0].name, contributors[0].ranking.ToString() });
            Assert.Equal("7001", discovery.SearchPopularVideoClips(new PopularVideoClipQuery(), null, VideoClipOrderByClause.Default, 0, 1).videoClips.Single().mnetId);

            PopularTrackQuery jazz = new PopularTrackQuery { genre = "jazz" };
            // An explicit title order replaces rank order, yet each returned track still carries a
            // ranking.
            Track[] ranked = discovery.SearchPopularTracks(jazz, null, TrackOrderByClause.Title_Ascending, 0, 10).tracks;
            Assert.Equal(new[] { "Autumn Ledger", "Blue in Green Light", "Copper Tide" }, ranked.Select(t => t.title));
            Assert.True(ranked.All(t => t.rankingSpecified));
        }

        [Fact]
        public void SharedPlaylistsAreFoundBySearchAndByGuid()
        {
            string userName;
            UserSession session = new UserSession();
            session.Login(backend_.NewAccount(out userName));
            CommunityService community = WebServiceManager.Instance.CommunityService;
            // The user name in the playlist name lets the keyword search find only this test's
            // playlists; the unknown id 9999 is expected to be missing from the found tracks.
            string shared = community.UploadUserPlaylist(session.SessionId, "1", new UserPlaylist
            {
                metadata = new UserPlaylistMetadata { name = "Quiet " + userName, isShared = true, isSharedSpecified = true,
                    type = Zenvirel.WebServices.Community.PlaylistType.Radio, typeSpecified = true },
                items = Items("3001", "9999", "1003")
            }, null);
            // This unshared playlist also contains the user name, so Single shows that search
            // leaves it out.
            community.UploadUserPlaylist(session.SessionId, "2", new UserPlaylist { metadata = new UserPlaylistMetadata { name = "Private " + userName }, items = Items("3001") }, null);

            DiscoveryService discovery = WebServiceManager.Instance.DiscoveryService;
            Playlist found = discovery.SearchPlaylists(new PlaylistQuery { keyword = userName, contributorName = "marrow" }, null, 0, 10).playlists.Single();
            Assert.Equal(shared, found.playlistGuid);
            Assert.Equal(new[] { "3001", "1003" }, found.tracks.Select(t => t.mnetId));
            // A Chart type filter and a 2000s decade filter are each expected to exclude the Radio
            // playlist.
            Assert.Empty(discovery.SearchPlaylists(new PlaylistQuery { keyword = userName, includeTypes = new[] { "Chart" } }, null, 0, 10).playlists);
            Assert.Empty(discovery.SearchPlaylists(new PlaylistQuery { keyword = userName, decade = "2000s" }, null, 0, 10).playlists);

            Playlist byGuid = discovery.GetPlaylistMetadata("RT", new[] { shared }, null).playlists.Single();
            Assert.Equal("Quiet " + userName, byGuid.name);
            // PlaylistType is written with its namespace because both imported namespaces define
            // one, which would make the bare name ambiguous.
            Assert.Equal(Zenvirel.WebServices.Discovery.PlaylistType.Radio, byGuid.playlistType);
            Assert.Contains("Radio", discovery.GetPlaylistTypes("RT"));
        }
    }
}
