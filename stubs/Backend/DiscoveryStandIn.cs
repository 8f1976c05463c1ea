// Stand-in for ZenviRel's discovery service over the catalogue of catalogue.xml: tracks, the
// albums and contributors of those tracks, video clips, and the playlists that users shared
// through the community service. Searches match the filters that the query sets, in the order
// asked for, paged; popular searches rank by the media locations handed out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Zenvirel.WebServices.Community;
using Zenvirel.WebServices.Discovery;
using PlaylistType = Zenvirel.WebServices.Discovery.PlaylistType;

namespace Zenvirel.Stubs.Backend
{
	public class DiscoveryStandIn
	{
		private readonly BackendState state_;

		public DiscoveryStandIn(BackendState state)
		{
			state_ = state;
		}

		/// <summary>
		/// The retail price service that the client last set.
		/// </summary>
		public RetailPriceService RetailPriceService { get; private set; }

		public void setRetailPriceService(RetailPriceService retailPriceService)
		{
			RetailPriceService = retailPriceService;
		}

		/// <summary>
		/// The tracks that match every filter the query sets, in the order asked for, with the
		/// number of matches before paging.
		/// </summary>
		public TrackSearchResponse SearchTracks(TrackQuery query, TrackFields expectedFields, TrackOrderByClause orderBy, int offset, int maxResults)
		{
			return Tracks(state_.Catalogue.Where(track => Matches(query, track)), orderBy, offset, maxResults);
		}

		public TrackSearchResponse SearchPopularTracks(PopularTrackQuery query, TrackFields expectedFields, TrackOrderByClause orderBy, int offset, int maxResults)
		{
			query = query ?? new PopularTrackQuery();
			TrackQuery filter = new TrackQuery { keyword = query.keyword, artistMnetId = query.contributorMnetId, contributorName = query.contributorName,
				genre = query.genre, allowExplicit = query.allowExplicit, allowExplicitSpecified = query.allowExplicitSpecified };
			IEnumerable<Track> tracks = Popular(state_.Catalogue.Where(track => Matches(filter, track)).Select(Copy), track => new[] { track },
				(track, ranking) => { track.ranking = ranking; track.rankingSpecified = true; });
			return Tracks(tracks, orderBy, offset, maxResults);
		}

		public TrackSearchResponse GetTracksMetadata(string retailerId, IdType type, string[] trackIds, TrackFields expectedFields)
		{
			return Tracks(ById(state_.Catalogue, type, trackIds, track => track.mnetId), TrackOrderByClause.Default, 0, int.MaxValue);
		}

		private static TrackSearchResponse Tracks(IEnumerable<Track> tracks, TrackOrderByClause orderBy, int offset, int maxResults)
		{
			TrackSearchResponse response = new TrackSearchResponse();
			response.tracks = Page(tracks, orderBy, (track, field) =>
				field == "Title" ? track.title :
				field == "PerformerName" ? Performer(track) :
				field == "AlbumTitle" ? AlbumTitle(track) :
				track.genre, offset, maxResults, out response.totalResults);
			response.totalResultsSpecified = true;
			return response;
		}

		public AlbumSearchResponse SearchAlbums(AlbumQuery query, AlbumFields expectedFields, AlbumOrderByClause orderBy, int offset, int maxResults)
		{
			query = query ?? new AlbumQuery();
			TrackQuery filter = new TrackQuery { keyword = query.keyword, albumTitle = query.title, artistMnetId = query.artistMnetId,
				contributorName = query.artistName, genre = query.genre, rights = query.rights, rightsSpecified = query.rightsSpecified,
				allowExplicit = query.allowExplicit, allowExplicitSpecified = query.allowExplicitSpecified };
			return Albums(Albums().Where(album => album.tracks.Any(track => Matches(filter, track))), orderBy, offset, maxResults);
		}

		public AlbumSearchResponse SearchPopularAlbums(PopularAlbumQuery query, AlbumFields expectedFields, AlbumOrderByClause orderBy, int offset, int maxResults)
		{
			query = query ?? new PopularAlbumQuery();
			TrackQuery filter = new TrackQuery { keyword = query.keyword, artistMnetId = query.contributorMnetId, contributorName = query.contributorName,
				genre = query.genre, allowExplicit = query.allowExplicit, allowExplicitSpecified = query.allowExplicitSpecified };
			IEnumerable<Album> albums = Popular(Albums().Where(album => album.tracks.Any(track => Matches(filter, track))), album => album.tracks,
				(album, ranking) => { album.ranking = ranking; album.rankingSpecified = true; });
			return Albums(albums, orderBy, offset, maxResults);
		}

		public AlbumSearchResponse GetAlbumsMetadata(string retailerId, IdType type, string[] albumIds, AlbumFields expectedFields)
		{
			return Albums(ById(Albums(), type, albumIds, album => album.mnetId), AlbumOrderByClause.Default, 0, int.MaxValue);
		}

		private static AlbumSearchResponse Albums(IEnumerable<Album> albums, AlbumOrderByClause orderBy, int offset, int maxResults)
		{
			AlbumSearchResponse response = new AlbumSearchResponse();
			response.albums = Page(albums, orderBy, (album, field) =>
				field == "Title" ? album.title :
				field == "ArtistName" ? album.artists[0].name :
				field == "Genre" ? album.genre :
				(object)album.numberOfTracks, offset, maxResults, out response.totalResults);
			response.totalResultsSpecified = true;
			return response;
		}

		/// <summary>
		/// The albums of the catalogue's tracks, in catalogue order, each with its tracks.
		/// </summary>
		private IEnumerable<Album> Albums()
		{
			return state_.Catalogue.GroupBy(track => track.album.mnetId).Select(tracks => new Album
			{
				mnetId = tracks.Key,
				title = tracks.First().album.title,
				genre = tracks.First().genre,
				artists = tracks.First().performers,
				tracks = tracks.ToArray(),
				numberOfTracks = tracks.Count(),
				numberOfTracksSpecified = true
			});
		}

		public ContributorSearchResponse SearchContributors(ContributorQuery query, ContributorFields expectedFields, ContributorOrderByClause orderBy, int offset, int maxResults)
		{
			query = query ?? new ContributorQuery();
			TrackQuery filter = new TrackQuery { keyword = query.keyword, contributorName = query.name, rights = query.rights,
				rightsSpecified = query.rightsSpecified, allowExplicit = query.allowExplicit, allowExplicitSpecified = query.allowExplicitSpecified };
			IEnumerable<Contributor> contributors = Contributors().Where(contributor =>
				(string.IsNullOrEmpty(query.nameFirstLetter) || contributor.name.StartsWith(query.nameFirstLetter, StringComparison.OrdinalIgnoreCase))
				&& TracksOf(contributor).Any(track => Matches(filter, track)));
			return Contributors(contributors, orderBy, offset, maxResults);
		}

		public ContributorSearchResponse SearchPopularContributors(PopularContributorQuery query, ContributorFields expectedFields, ContributorOrderByClause orderBy, int offset, int maxResults)
		{
			query = query ?? new PopularContributorQuery();
			TrackQuery filter = new TrackQuery { keyword = query.keyword, contributorName = query.contributorName, genre = query.genre,
				allowExplicit = query.allowExplicit, allowExplicitSpecified = query.allowExplicitSpecified };
			IEnumerable<Contributor> contributors = Popular(Contributors().Where(contributor => TracksOf(contributor).Any(track => Matches(filter, track))),
				TracksOf, (contributor, ranking) => { contributor.ranking = ranking; contributor.rankingSpecified = true; });
			return Contributors(contributors, orderBy, offset, maxResults);
		}

		public ContributorSearchResponse GetContributorsMetadata(string retailerId, IdType type, string[] contributorIds, ContributorFields expectedFields)
		{
			return Contributors(ById(Contributors(), type, contributorIds, contributor => contributor.mnetId), ContributorOrderByClause.Default, 0, int.MaxValue);
		}

		private static ContributorSearchResponse Contributors(IEnumerable<Contributor> contributors, ContributorOrderByClause orderBy, int offset, int maxResults)
		{
			ContributorSearchResponse response = new ContributorSearchResponse();
			response.contributors = Page(contributors, orderBy, (contributor, field) => contributor.name, offset, maxResults, out response.totalResults);
			response.totalResultsSpecified = true;
			return response;
		}

		/// <summary>
		/// The performers of the catalogue's tracks, in catalogue order.
		/// </summary>
		private IEnumerable<Contributor> Contributors()
		{
			return state_.Catalogue.SelectMany(track => track.performers).GroupBy(performer => performer.mnetId)
				.Select(performers => new Contributor { mnetId = performers.Key, name = performers.First().name });
		}

		private IEnumerable<Track> TracksOf(Contributor contributor)
		{
			return state_.Catalogue.Where(track => track.performers.Any(performer => performer.mnetId == contributor.mnetId));
		}

		public VideoClipSearchResponse SearchVideoClips(VideoClipQuery query, VideoClipFields expectedFields, VideoClipOrderByClause orderBy, int offset, int maxResults)
		{
			query = query ?? new VideoClipQuery();
			TrackQuery filter = new TrackQuery { keyword = query.keyword, title = query.title, contributorName = query.contributorName, genre = query.genre };
			return VideoClips(state_.VideoClips.Where(clip => Matches(filter, AsTrack(clip))), orderBy, offset, maxResults);
		}

		/// <summary>
		/// Video clips ranked by the media locations handed out for their matching tracks.
		/// </summary>
		public VideoClipSearchResponse SearchPopularVideoClips(PopularVideoClipQuery query, VideoClipFields expectedFields, VideoClipOrderByClause orderBy, int offset, int maxResults)
		{
			query = query ?? new PopularVideoClipQuery();
			TrackQuery filter = new TrackQuery { keyword = query.keyword, artistMnetId = query.contributorMnetId, contributorName = query.contributorName,
				genre = query.genre, allowExplicit = query.allowExplicit, allowExplicitSpecified = query.allowExplicitSpecified };
			IEnumerable<VideoClip> clips = Popular(state_.VideoClips.Where(clip => Matches(filter, AsTrack(clip))).Select(Copy),
				clip => state_.Catalogue.Where(track => track.mnetId == clip.matchingTrackMnetId),
				(clip, ranking) => { clip.ranking = ranking; clip.rankingSpecified = true; });
			return VideoClips(clips, orderBy, offset, maxResults);
		}

		public VideoClipSearchResponse GetVideoClipsMetadata(string retailerId, IdType type, string[] trackIds, VideoClipFields expectedFields)
		{
			return VideoClips(ById(state_.VideoClips, type, trackIds, clip => clip.mnetId), VideoClipOrderByClause.Default, 0, int.MaxValue);
		}

		private static VideoClipSearchResponse VideoClips(IEnumerable<VideoClip> clips, VideoClipOrderByClause orderBy, int offset, int maxResults)
		{
			VideoClipSearchResponse response = new VideoClipSearchResponse();
			response.videoClips = Page(clips, orderBy, (clip, field) => field == "Title" ? clip.title : Performer(AsTrack(clip)),
				offset, maxResults, out response.totalResults);
			response.totalResultsSpecified = true;
			return response;
		}

		/// <summary>
		/// A video clip as a track, for the track filters.
		/// </summary>
		private static Track AsTrack(VideoClip clip)
		{
			return new Track { title = clip.title, genre = clip.genre, performers = clip.performers, contentRights = clip.contentRights };
		}

		/// <summary>
		/// The shared playlists whose name matches and that have a track matching the other
		/// filters; the keyword matches the name or a track.
		/// </summary>
		public PlaylistSearchResponse SearchPlaylists(PlaylistQuery query, PlaylistFields expectedFields, int offset, int maxResults)
		{
			query = query ?? new PlaylistQuery();
			TrackQuery filter = new TrackQuery { genre = query.genre, contributorName = query.contributorName, artistMnetId = query.contributorMnetId,
				decade = query.decade, rights = query.rights, rightsSpecified = query.rightsSpecified,
				allowExplicit = query.allowExplicit, allowExplicitSpecified = query.allowExplicitSpecified };
			TrackQuery keyword = new TrackQuery { keyword = query.keyword };
			string[] types = query.includeTypes ?? new string[0];
			IEnumerable<Playlist> playlists = SharedPlaylists().Where(playlist =>
				Like(query.name, playlist.name)
				&& (types.Length == 0 || types.Contains("Any") || (playlist.playlistTypeSpecified && types.Contains(playlist.playlistType.ToString())))
				&& (Like(query.keyword, playlist.name) || playlist.tracks.Any(track => Matches(keyword, track)))
				&& playlist.tracks.Any(track => Matches(filter, track)));
			return Playlists(playlists, offset, maxResults);
		}

		public PlaylistSearchResponse GetPlaylistMetadata(string retailerId, string[] playlistGUIDs, PlaylistFields expectedFields)
		{
			return Playlists(ById(SharedPlaylists(), IdType.MnetIdType, playlistGUIDs, playlist => playlist.playlistGuid), 0, int.MaxValue);
		}

		public string[] GetPlaylistTypes(string retailerId)
		{
			return SharedPlaylists().Where(playlist => playlist.playlistTypeSpecified)
				.Select(playlist => playlist.playlistType.ToString()).Distinct().ToArray();
		}

		private static PlaylistSearchResponse Playlists(IEnumerable<Playlist> playlists, int offset, int maxResults)
		{
			PlaylistSearchResponse response = new PlaylistSearchResponse();
			response.playlists = Page(playlists, TrackOrderByClause.Default, null, offset, maxResults, out response.totalResults);
			response.totalResultsSpecified = true;
			return response;
		}

		/// <summary>
		/// The playlists that users uploaded through the community service with isShared, with
		/// their tracks from the catalogue.
		/// </summary>
		private IEnumerable<Playlist> SharedPlaylists()
		{
			return state_.Accounts.Values.SelectMany(account => account.Playlists.Values)
				.Where(playlist => playlist.metadata.isShared)
				.Select(ToPlaylist);
		}

		private Playlist ToPlaylist(UserPlaylist userPlaylist)
		{
			Playlist playlist = new Playlist();
			playlist.playlistGuid = userPlaylist.metadata.mnetId;
			playlist.name = userPlaylist.metadata.name;
			playlist.genre = userPlaylist.metadata.genre;
			playlist.comment = userPlaylist.metadata.description;
			playlist.tracks = (userPlaylist.items ?? new UserPlaylistItem[0])
				.Select(item => Array.Find(state_.Catalogue, track => track.mnetId == item.mnetTrackId))
				.Where(track => track != null)
				.ToArray();
			playlist.trackCount = playlist.tracks.Length;
			playlist.trackCountSpecified = true;
			playlist.playlistTypeSpecified = userPlaylist.metadata.typeSpecified
				&& Enum.TryParse(userPlaylist.metadata.type.ToString(), out playlist.playlistType);
			return playlist;
		}

		/// <summary>
		/// The items ranked by the media locations handed out for their tracks, highest first
		/// (ties keep their order), with their ranking set from 1.
		/// </summary>
		private IEnumerable<T> Popular<T>(IEnumerable<T> items, Func<T, IEnumerable<Track>> tracksOf, Action<T, int> setRanking)
		{
			T[] ranked = items.OrderByDescending(item => tracksOf(item).Sum(track =>
			{
				int count;
				state_.MediaLocationCounts.TryGetValue(track.mnetId, out count);
				return count;
			})).ToArray();
			for(int i = 0; i < ranked.Length; i++)
			{
				setRanking(ranked[i], i + 1);
			}
			return ranked;
		}

		/// <summary>
		/// The items in the order of the clause (Default keeps theirs), from offset, at most
		/// maxResults; totalResults is the count before paging.
		/// </summary>
		private static T[] Page<T>(IEnumerable<T> items, Enum orderBy, Func<T, string, object> key, int offset, int maxResults, out int totalResults)
		{
			string clause = orderBy.ToString();
			if(clause != "Default")
			{
				string field = clause.Substring(0, clause.IndexOf('_'));
				IComparer<object> comparer = Comparer<object>.Create((a, b) => StringComparer.OrdinalIgnoreCase.Compare(a, b));
				items = clause.EndsWith("_Descending")
					? items.OrderByDescending(item => key(item, field), comparer)
					: items.OrderBy(item => key(item, field), comparer);
			}
			T[] all = items.ToArray();
			totalResults = all.Length;
			return all.Skip(offset).Take(maxResults).ToArray();
		}

		/// <summary>
		/// The items with the mnet ids asked for, in their order; unknown ids, and ids of another
		/// type, are left out.
		/// </summary>
		private static T[] ById<T>(IEnumerable<T> items, IdType type, string[] ids, Func<T, string> idOf) where T : class
		{
			List<T> all = items.ToList();
			return type != IdType.MnetIdType || ids == null ? new T[0]
				: ids.Select(id => all.Find(item => idOf(item) == id)).Where(item => item != null).ToArray();
		}

		/// <summary>
		/// A copy of a catalogue item, so that a ranking is set on the response alone.
		/// </summary>
		private static T Copy<T>(T item)
		{
			return (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, null);
		}

		private static bool Matches(TrackQuery query, Track track)
		{
			if(query == null)
			{
				return true;
			}
			bool keyword = string.IsNullOrEmpty(query.keyword)
				|| Contains(query.keyword, track.title) || Contains(query.keyword, track.genre)
				|| Contains(query.keyword, Performer(track)) || Contains(query.keyword, AlbumTitle(track));
			return keyword
				&& Like(query.title, track.title)
				&& Like(query.genre, track.genre)
				&& Like(query.contributorName, Performer(track))
				&& Like(query.albumTitle, AlbumTitle(track))
				&& (string.IsNullOrEmpty(query.artistMnetId) || (track.performers ?? new Contributor[0]).Any(performer => performer.mnetId == query.artistMnetId))
				&& (string.IsNullOrEmpty(query.albumMnetId) || (track.album != null && track.album.mnetId == query.albumMnetId))
				&& (string.IsNullOrEmpty(query.decade) || string.Equals(query.decade, track.decade, StringComparison.OrdinalIgnoreCase))
				&& (!query.rightsSpecified || BackendState.Offers(track.contentRights, query.rights))
				&& (!query.allowExplicitSpecified || query.allowExplicit || !track.allowExplicit);
		}

		/// <summary>
		/// An unset filter matches every value.
		/// </summary>
		private static bool Like(string filter, string value)
		{
			return string.IsNullOrEmpty(filter) || Contains(filter, value);
		}

		private static bool Contains(string filter, string value)
		{
			return value != null && value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		private static string Performer(Track track)
		{
			return track.performers != null && track.performers.Length > 0 ? track.performers[0].name : null;
		}

		private static string AlbumTitle(Track track)
		{
			return track.album != null ? track.album.title : null;
		}
	}
}
