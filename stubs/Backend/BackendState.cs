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
		public readonly List<string> GrantedTracks = new List<string>();
		public readonly Dictionary<string, MediaDeviceInfo> Devices = new Dictionary<string, MediaDeviceInfo>();
		public readonly List<UsageReport> Reports = new List<UsageReport>();
		public readonly Dictionary<string, UserPlaylist> Playlists = new Dictionary<string, UserPlaylist>();

		public bool IsPaidOrTrial
		{
			get { return OfferType == OfferType.Paid || OfferType == OfferType.Trial; }
		}
	}

	public class BackendState
	{
		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		private readonly Dictionary<string, KeyValuePair<string, Account>> tokens_ =
			new Dictionary<string, KeyValuePair<string, Account>>();
		private readonly Dictionary<string, Account> sessions_ = new Dictionary<string, Account>();

		public BackendState()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogue.xml");
			XmlSerializer serializer = new XmlSerializer(typeof(Track[]), new XmlRootAttribute("catalogue") { Namespace = "http://ws.zenvirel.com" });
			using(Stream stream = File.OpenRead(file))
			{
				Catalogue = (Track[])serializer.Deserialize(stream);
			}
		}

		/// <summary>
		/// The tracks of catalogue.xml, in its order.
		/// </summary>
		public Track[] Catalogue { get; private set; }

		public Track GetTrack(string mnetId)
		{
			Track track = Array.Find(Catalogue, t => t.mnetId == mnetId);
			if(track == null)
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			return track;
		}

		public string OpenSession(Account account)
		{
			string sessionId = Guid.NewGuid().ToString("N");
			sessions_[sessionId] = account;
			return sessionId;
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
			Account account;
			if(sessionId == null || !sessions_.TryGetValue(sessionId, out account))
			{
				throw new FaultException(PlatformError.E_LOGIN_REQUIRED);
			}
			return account;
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
				GetAccount(userName).GrantedTracks.Add(mnetId);
			}
		}
	}
}
