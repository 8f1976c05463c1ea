/*
 * COM-visible contract implemented by EcommStub: a timeout and three service URL settings, then
 * account creation, subscription, token and purchase operations, each taking retailer id, username
 * and password first.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvirel.Platform
{
	/// <summary>
	/// The fixed Guid is the COM interface id.
	/// </summary>
	[Guid("F7915033-FB9B-40ff-9260-C2ED4E5279C0")]
	[ComVisible(true)]
	public interface IEcommService
	{
		int Timeout
		{
			get;
			set;
		}

		string AuthenticationServiceUrl
		{
			get;
			set;
		}

		string SignupServiceUrl
		{
			get;
			set;
		}

		string SubscriptionServiceUrl
		{
			get;
			set;
		}

		void CreateUser(string retailerId, string username, string password, bool addSubscription);

		void AddSubscriptionOffer(string retailerId, string username, string password, string offerSku);

		// Returns AuthenticationToken
		string GetAuthenticationToken(string retailerId, string username, string password);

		void BuyTracks(string retailerId, string username, string password, string[] trackIds);

		void BuyAlbums(string retailerId, string username, string password, string[] albumIds);
	}
}
