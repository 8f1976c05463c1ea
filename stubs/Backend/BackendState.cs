// Stand-in for the accounts, tokens and sessions of ZenviRel's servers, kept in memory for the
// run. Only a test's own call to SetOfferType or GrantTrack makes an account paid or grants a
// purchase: the e-commerce stand-in records orders and answers unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Zenvirel.Platform;
using Zenvirel.WebServices.Community;
using Zenvirel.WebServices.Discovery;
using Zenvirel.WebServices.Fulfillment;
using OfferType = Zenvirel.WebServices.Fulfillment.OfferType;

namespace Zenvirel.Stubs.Backend
{
	public class Order
	{
		public string Method;
		public string[] Ids;
		public string OrderId;
	}

	public class UsageReport
	{
		public string ReportId;
		public string[] Items;
		public bool Acknowledged;
	}

	public class Account
	{
		public string UserName;
		public string Password;
		public string SubscriptionId = Guid.NewGuid().ToString();
		public OfferType OfferType = OfferType.NotSpecified;
		public readonly List<Order> Orders = new List<Order>();
		public readonly Dictionary<string, DateTime> GrantedTracks = new Dictionary<string, DateTime>();
		public readonly Dictionary<string, MediaDeviceInfo> Devices = new Dictionary<string, MediaDeviceInfo>();
		public readonly List<string> EnabledMachines = new List<string>();
		public int MachineDeactivationCount;
		public readonly List<DownloadHistoryItem> DownloadHistory = new List<DownloadHistoryItem>();
		public readonly List<UsageReport> Reports = new List<UsageReport>();
		public readonly List<QualityOfServiceEventCode> QualityOfServiceEvents = new List<QualityOfServiceEventCode>();
		public readonly Dictionary<string, UserPlaylist> Playlists = new Dictionary<string, UserPlaylist>();

		public bool IsPaidOrTrial
		{
			get { return OfferType == OfferType.Paid || OfferType == OfferType.Trial; }
		}
	}

	/// <summary>
	/// The catalogue file: its tracks, then its video clips.
	/// </summary>
	[XmlRoot("catalogue", Namespace = "http://ws.zenvirel.com")]
	public class CatalogueFile
	{
		[XmlElement("Track")]
		public Track[] Tracks;

		[XmlElement("VideoClip")]
		public VideoClip[] VideoClips;
	}

	public class BackendState
	{
		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		private readonly Dictionary<string, KeyValuePair<string, Account>> tokens_ =
			new Dictionary<string, KeyValuePair<string, Account>>();
		private readonly Dictionary<string, KeyValuePair<Account, string>> sessions_ =
			new Dictionary<string, KeyValuePair<Account, string>>();

		public BackendState()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogue.xml");
			using(Stream stream = File.OpenRead(file))
			{
				CatalogueFile catalogue = (CatalogueFile)new XmlSerializer(typeof(CatalogueFile)).Deserialize(stream);
				Catalogue = catalogue.Tracks;
				VideoClips = catalogue.VideoClips;
			}
		}

		/// <summary>
		/// The tracks of catalogue.xml, in its order.
		/// </summary>
		public Track[] Catalogue { get; private set; }

		/// <summary>
		/// The video clips of catalogue.xml, in its order.
		/// </summary>
		public VideoClip[] VideoClips { get; private set; }

		/// <summary>
		/// How many media locations the fulfillment service has handed out for each track.
		/// </summary>
		public readonly Dictionary<string, int> MediaLocationCounts = new Dictionary<string, int>();

		/// <summary>
		/// Whether the indicators offer the rights, a Discovery or Fulfillment ContentRights, by its
		/// name.
		/// </summary>
		public static bool Offers(ContentRightsIndicators offered, object rights)
		{
			return offered != null && (bool)typeof(ContentRightsIndicators).GetField("has" + rights).GetValue(offered);
		}

		public Track GetTrack(string mnetId)
		{
			Track track = Array.Find(Catalogue, t => t.mnetId == mnetId);
			if(track == null)
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			return track;
		}

		public string OpenSession(Account account, string machineId)
		{
			string sessionId = Guid.NewGuid().ToString("N");
			sessions_[sessionId] = new KeyValuePair<Account, string>(account, machineId);
			return sessionId;
		}

		/// <summary>
		/// The machine id that the session logged in with.
		/// </summary>
		public string GetSessionMachine(string sessionId)
		{
			GetSessionAccount(sessionId);
			return sessions_[sessionId].Value;
		}

		public bool IsLoggedIn(Account account, string machineId)
		{
			foreach(KeyValuePair<Account, string> session in sessions_.Values)
			{
				if(session.Key == account && session.Value == machineId)
				{
					return true;
				}
			}
			return false;
		}

		public void CloseSession(string sessionId)
		{
			GetSessionAccount(sessionId);
			sessions_.Remove(sessionId);
		}

		/// <summary>
		/// The account of a session; an unknown session is E_LOGIN_REQUIRED.
		/// </summary>
		public Account GetSessionAccount(string sessionId)
		{
			KeyValuePair<Account, string> session;
			if(sessionId == null || !sessions_.TryGetValue(sessionId, out session))
			{
				throw new FaultException(PlatformError.E_LOGIN_REQUIRED);
			}
			return session.Key;
		}

		public Account GetAccount(string userName)
		{
			Account account;
			if(userName == null || !Accounts.TryGetValue(userName, out account))
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			return account;
		}

		public string IssueToken(string retailerId, Account account)
		{
			string token = Guid.NewGuid().ToString("N");
			tokens_[token] = new KeyValuePair<string, Account>(retailerId, account);
			return token;
		}

		/// <summary>
		/// The account a token was issued to for that retailer, or null.
		/// </summary>
		public Account AccountOfToken(string retailerId, string token)
		{
			KeyValuePair<string, Account> issued;
			if(token != null && tokens_.TryGetValue(token, out issued) && issued.Key == retailerId)
			{
				return issued.Value;
			}
			return null;
		}

		public void SetOfferType(string userName, OfferType offerType)
		{
			lock(this)
			{
				GetAccount(userName).OfferType = offerType;
			}
		}

		public void GrantTrack(string userName, string mnetId)
		{
			lock(this)
			{
				GetAccount(userName).GrantedTracks[mnetId] = DateTime.Now;
			}
		}
	}
}
