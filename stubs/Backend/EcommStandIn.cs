// Stand-ins for ZenviRel's e-commerce test services (authentication and subscription). The
// subscription service is a billing stand-in: it records what it is sent and makes nobody paid.
using System;
using Zenvirel.Platform;

namespace Zenvirel.Stubs.Backend
{
	public class AuthenticateStandIn
	{
		private readonly BackendState state_;

		public AuthenticateStandIn(BackendState state)
		{
			state_ = state;
		}

		public bool CreateUser(string userName, string password, string retailerCode)
		{
			if(userName == null || state_.Accounts.ContainsKey(userName))
			{
				return false;
			}
			Account account = new Account();
			account.UserName = userName;
			account.Password = password;
			state_.Accounts[userName] = account;
			return true;
		}

		public string AuthenticateUser(string userName, string password)
		{
			return CreateThirdPartyToken("RT", userName, password);
		}

		public string CreateThirdPartyToken(string retailerId, string userName, string password)
		{
			Account account;
			if(userName == null || !state_.Accounts.TryGetValue(userName, out account) || account.Password != password)
			{
				throw new FaultException("Server", "500; nested exception is: \n\tInvalid Username/Password. Access Denied");
			}
			return state_.IssueToken(retailerId, account);
		}
	}

	public class SubscriptionStandIn
	{
		private readonly BackendState state_;

		public SubscriptionStandIn(BackendState state)
		{
			state_ = state;
		}

		public string AddSubscriptionOffer(string userName, string offerSku, string purchaseDate, string cycleBeginDay)
		{
			return Record("AddSubscriptionOffer", userName, offerSku);
		}

		public string TrackPurchase(string userName, string purchasedComps)
		{
			return Record("TrackPurchase", userName, purchasedComps);
		}

		public string AlbumPurchase(string userName, string purchasedComps)
		{
			return Record("AlbumPurchase", userName, purchasedComps);
		}

		private string Record(string method, string userName, string ids)
		{
			Order order = new Order();
			order.Method = method;
			order.Ids = (ids ?? string.Empty).Split('|');
			order.OrderId = Guid.NewGuid().ToString();
			state_.GetAccount(userName).Orders.Add(order);
			return order.OrderId;
		}
	}
}
