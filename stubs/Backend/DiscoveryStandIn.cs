// Stand-in for ZenviRel's discovery service: track search and track metadata over the catalogue
// of catalogue.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using Zenvirel.WebServices.Discovery;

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
		/// The tracks that match every filter the query sets, in the order asked for, with the
		/// number of matches before paging.
		/// </summary>
		public TrackSearchResponse SearchTracks(TrackQuery query, TrackFields expectedFields, TrackOrderByClause orderBy, int offset, int maxResults)
		{
			IEnumerable<Track> tracks = state_.Catalogue.Where(track => Matches(query, track));
			if(orderBy != TrackOrderByClause.Default)
			{
				string clause = orderBy.ToString();
				string field = clause.Substring(0, clause.IndexOf('_'));
				Func<Track, string> key = track =>
					field == "Title" ? track.title :
					field == "PerformerName" ? Performer(track) :
					field == "AlbumTitle" ? AlbumTitle(track) :
					track.genre;
				tracks = clause.EndsWith("_Descending")
					? tracks.OrderByDescending(key, StringComparer.OrdinalIgnoreCase)
					: tracks.OrderBy(key, StringComparer.OrdinalIgnoreCase);
			}
			Track[] found = tracks.ToArray();
			TrackSearchResponse response = new TrackSearchResponse();
			response.totalResults = found.Length;
			response.totalResultsSpecified = true;
			response.tracks = found.Skip(offset).Take(maxResults).ToArray();
			return response;
		}

		public TrackSearchResponse GetTracksMetadata(string retailerId, IdType type, string[] trackIds, TrackFields expectedFields)
		{
			TrackSearchResponse response = new TrackSearchResponse();
			response.tracks = (trackIds ?? new string[0])
				.Select(id => Array.Find(state_.Catalogue, track => track.mnetId == id))
				.Where(track => track != null)
				.ToArray();
			response.totalResults = response.tracks.Length;
			response.totalResultsSpecified = true;
			return response;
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
				&& (string.IsNullOrEmpty(query.title) || Contains(query.title, track.title))
				&& (string.IsNullOrEmpty(query.genre) || Contains(query.genre, track.genre))
				&& (string.IsNullOrEmpty(query.contributorName) || Contains(query.contributorName, Performer(track)))
				&& (string.IsNullOrEmpty(query.albumTitle) || Contains(query.albumTitle, AlbumTitle(track)));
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
