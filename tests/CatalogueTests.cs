using System;
using System.Linq;
using System.Web.Services.Protocols;
using Xunit;
using Zenvirel.Platform;
using Zenvirel.WebServices.Community;
using Zenvirel.WebServices.Discovery;

namespace Zenvirel.Tests
{
    [Collection("Backend")]
    public class CatalogueTests
    {
        private readonly BackendFixture backend_;

        public CatalogueTests(BackendFixture backend)
        {
            backend_ = backend;
        }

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
            string id = community.UploadUserPlaylist(sessionId, "1", playlist, null);
            UserPlaylistMetadata listed = community.GetUserPlaylists(sessionId, "2", null).Single();
            Assert.Equal(id, listed.mnetId);
            Assert.Equal("Evening", listed.name);
            Assert.Equal(2, listed.trackCount);
            Assert.Equal(new[] { "1001", "2001" }, community.GetUserPlaylistItems(sessionId, "3", id, null).Select(i => i.mnetTrackId));

            playlist.metadata.mnetId = id;
            playlist.items = Items("3001");
            Assert.Equal(id, community.UploadUserPlaylist(sessionId, "4", playlist, null));
            Assert.Equal(1, community.GetUserPlaylists(sessionId, "5", null).Single().trackCount);

            community.DeleteUserPlaylist(sessionId, "6", id, null);
            Assert.Empty(community.GetUserPlaylists(sessionId, "7", null) ?? new UserPlaylistMetadata[0]);
            Assert.Equal("E_INVALID_REQUEST", FaultOf(() => community.GetUserPlaylistItems(sessionId, "8", id, null)));
            Assert.Equal("E_LOGIN_REQUIRED", FaultOf(() => community.GetUserPlaylists(null, "9", null)));
        }

        [Fact]
        public void TracksAreSearchedOrderedPagedAndLookedUp()
        {
            DiscoveryService discovery = WebServiceManager.Instance.DiscoveryService;
            TrackQuery jazz = new TrackQuery { genre = "jazz" };
            TrackSearchResponse all = discovery.SearchTracks(jazz, null, TrackOrderByClause.Title_Descending, 0, 10);
            Assert.Equal(3, all.totalResults);
            Assert.Equal(new[] { "Copper Tide", "Blue in Green Light", "Autumn Ledger" }, all.tracks.Select(t => t.title));

            TrackSearchResponse page = discovery.SearchTracks(jazz, null, TrackOrderByClause.Title_Descending, 1, 1);
            Assert.Equal(3, page.totalResults);
            Assert.Equal("1001", page.tracks.Single().mnetId);

            TrackSearchResponse byPerformer = discovery.SearchTracks(new TrackQuery { contributorName = "glass", albumTitle = "signal" }, null, TrackOrderByClause.Default, 0, 10);
            Assert.Equal(new[] { "2001", "2002" }, byPerformer.tracks.Select(t => t.mnetId));

            TrackSearchResponse metadata = discovery.GetTracksMetadata("RT", IdType.MnetIdType, new[] { "2001", "unknown", "1001" }, null);
            Assert.Equal(new[] { "2001", "1001" }, metadata.tracks.Select(t => t.mnetId));
            Assert.True(metadata.tracks[1].contentRights.hasSubscriptionPlay);
        }
    }
}
