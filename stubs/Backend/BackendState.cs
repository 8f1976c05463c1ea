// Stand-in for the accounts, tokens and sessions of ZenviRel's servers, kept in memory for the
// run. Only a test's own call to SetOfferType or GrantTrack makes an account paid or grants a
// purchase: the e-commerce stand-in records orders and answers unpaid.
using System;
using System.Collections.Generic;
using Zenvirel.Platform;
using Zenvirel.WebServices.Fulfillment;

namespace Zenvirel.Stubs.Backend
{
	public class Order
	{
		public string Method;
		public string[] Ids;
		public string OrderId;
	}

	public class Account
	{
		public string UserName;
		public string Password;
		public string SubscriptionId = Guid.NewGuid().ToString();
		public OfferType OfferType = OfferType.NotSpecified;
		public readonly List<Order> Orders = new List<Order>();
		public readonly List<string> GrantedTracks = new List<string>();
	}

	public class BackendState
	{
		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		private readonly Dictionary<string, KeyValuePair<string, Account>> tokens_ =
			new Dictionary<string, KeyValuePair<string, Account>>();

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
