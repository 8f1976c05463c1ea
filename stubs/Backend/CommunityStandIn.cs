// Stand-in for ZenviRel's community service: each account's playlists, for the sessions of the
// fulfillment stand-in.
using System;
using System.Collections.Generic;
using Zenvirel.Platform;
using Zenvirel.WebServices.Community;

namespace Zenvirel.Stubs.Backend
{
	public class CommunityStandIn
	{
		private readonly BackendState state_;

		public CommunityStandIn(BackendState state)
		{
			state_ = state;
		}

		/// <summary>
		/// Stores the playlist and returns its id: the metadata's mnetId when the user has that
		/// playlist, which is replaced, else a new id.
		/// </summary>
		public string UploadUserPlaylist(string sessionId, string messageId, UserPlaylist playlist, CustomProperty[] extraParameters)
		{
			Account account = state_.GetSessionAccount(sessionId);
			if(playlist == null)
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			playlist.metadata = playlist.metadata ?? new UserPlaylistMetadata();
			string id = playlist.metadata.mnetId;
			if(id == null || !account.Playlists.ContainsKey(id))
			{
				id = Guid.NewGuid().ToString("N");
			}
			playlist.metadata.mnetId = id;
			playlist.metadata.trackCount = playlist.items != null ? playlist.items.Length : 0;
			playlist.metadata.trackCountSpecified = true;
			account.Playlists[id] = playlist;
			return id;
		}

		public UserPlaylistMetadata[] GetUserPlaylists(string sessionId, string messageId, CustomProperty[] extraParameters)
		{
			List<UserPlaylistMetadata> playlists = new List<UserPlaylistMetadata>();
			foreach(UserPlaylist playlist in state_.GetSessionAccount(sessionId).Playlists.Values)
			{
				playlists.Add(playlist.metadata);
			}
			return playlists.ToArray();
		}

		public UserPlaylistItem[] GetUserPlaylistItems(string sessionId, string messageId, string mnetPlaylistId, CustomProperty[] extraParameters)
		{
			return GetPlaylist(sessionId, mnetPlaylistId).items;
		}

		public void DeleteUserPlaylist(string sessionId, string messageId, string mnetPlaylistId, CustomProperty[] extraParameters)
		{
			GetPlaylist(sessionId, mnetPlaylistId);
			state_.GetSessionAccount(sessionId).Playlists.Remove(mnetPlaylistId);
		}

		private UserPlaylist GetPlaylist(string sessionId, string mnetPlaylistId)
		{
			UserPlaylist playlist;
			if(mnetPlaylistId == null || !state_.GetSessionAccount(sessionId).Playlists.TryGetValue(mnetPlaylistId, out playlist))
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			return playlist;
		}
	}
}
