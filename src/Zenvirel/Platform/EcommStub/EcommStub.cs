/*
 * Implements IEcommService for COM clients by turning each call into one or more SOAP requests.
 * Every operation creates its own proxy, applies the shared timeout and, when set, the matching
 * URL override, sends the request, and disposes the proxy on exit. The URL and timeout properties
 * only affect calls made after they are set. CreateUser may chain into AddSubscriptionOffer, and
 * the purchase methods join ids with '|' before sending.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvirel.Platform.EcommStub
{
	using log4net;

	/// <summary>
	/// With ClassInterfaceType.None no class interface is exposed, so COM clients reach this object
	/// only through IEcommService.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9E933D22-77E0-40e9-9E66-09E44C9F41CB")]
	[ComVisible(true)]
	public class EcommStub : IEcommService
	{
		private static ILog log_ = LogManager.GetLogger("EcommStub");
		/// <summary>
		/// Null means the proxy keeps its own configured or default endpoint. CreateUser applies
		/// this override to the authentication proxy.
		/// </summary>
		private string signupServiceUrl_ = null;
		private string authenticationServiceUrl_ = null;
		private string subscriptionServiceUrl_ = null;
		private int timeout_ = 20000; // 20 seconds

		public EcommStub()
		{
		}

		public void CreateUser(string retailerId, string username, string password, bool addSubscription)
		{
			using (Authentication.AuthSOAPService service = new Authentication.AuthSOAPService())
			{
				service.Timeout = timeout_;

				if (signupServiceUrl_ != null)
				{
					service.Url = signupServiceUrl_;
				}
				log_.Info("AuthSOAPService URL = " + service.Url);
				// A false reply throws before any subscription is added, so addSubscription only
				// takes effect for a user who was created.
				if (!service.CreateUser(username, password, retailerId))
				{
					throw new ApplicationException("User " + username + " could not be created.");
				}
			}

			if (addSubscription)
			{
				// NOTE: using 9999 as an offerSku for a plain vanilla subscription
				AddSubscriptionOffer(retailerId, username, password, "9999");
			}
		}

		public int Timeout
		{
			set
			{
				timeout_ = value;
			}
			get
			{
				return timeout_;
			}
		}

		public string AuthenticationServiceUrl
		{
			set 
			{
				authenticationServiceUrl_ = value;
			}
			get
			{
				return authenticationServiceUrl_;
			}
		}


		public string SignupServiceUrl
		{
			set 
			{
				signupServiceUrl_ = value;
			}
			get
			{
				return signupServiceUrl_;
			}
		}

		public string SubscriptionServiceUrl
		{
			set 
			{
				subscriptionServiceUrl_ = value;
			}
			get
			{
				return subscriptionServiceUrl_;
			}
		}

		public void AddSubscriptionOffer(string retailerId, string username, string password, string offerSku)
		{
			// Only username and offerSku reach the service from the caller's arguments. The
			// purchase date is the local date, formatted as month, day and four-digit year joined
			// by hyphens.
			using (Subscription.SubscriptionSOAPService service = new Subscription.SubscriptionSOAPService())
			{
				service.Timeout = timeout_;

				if (subscriptionServiceUrl_ != null)
				{
					service.Url = subscriptionServiceUrl_;
				}
				log_.Info("SubscriptionSOAPService URL = " + service.Url);
				// I am assuming txn begin day=1
				service.AddSubscriptionOffer(username, offerSku, DateTime.Now.ToString("MM-dd-yyyy"), "1");
			}
		}	

		public void BuyTracks(string retailerId, string username, string password, string[] trackIds)		
		{
			// An empty array returns without contacting the service, and a null array throws
			// NullReferenceException here.
			if (trackIds.Length <= 0)
			{
				return;
			}

			using(Subscription.SubscriptionSOAPService service = new Subscription.SubscriptionSOAPService())
			{
				service.Timeout = timeout_;

				if (subscriptionServiceUrl_ != null)
				{
					service.Url = subscriptionServiceUrl_;
				}
		
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				for (int i = 0; i < trackIds.Length; ++i)
				{
					// Flushes a batch every 100 ids. With 250 ids, requests go out at i=100 (ids
					// 0-99) and at i=200 (ids 100-199), and the call after the loop sends ids
					// 200-249.
					if (sb.ToString().Length > 0 && (i % 100) == 0)
					{
						service.TrackPurchase(username, sb.ToString());
						sb = new System.Text.StringBuilder();
					}
					if (sb.ToString().Length > 0)
					{
						sb.Append("|");
					}
					sb.Append(trackIds[i]);
				}
				// Sends the last batch. For 100 or fewer ids, this is the only request.
				service.TrackPurchase(username, sb.ToString());
			}
		}

		public void BuyAlbums(string retailerId, string username, string password, string[] albumIds)
		{
			if (albumIds.Length <= 0)
			{
				return;
			}
			using (Subscription.SubscriptionSOAPService service = new Subscription.SubscriptionSOAPService())
			{
				service.Timeout = timeout_;
			
				if (subscriptionServiceUrl_ != null)
				{
					service.Url = subscriptionServiceUrl_;
				}
			
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				for (int i = 0; i < albumIds.Length; ++i)
				{
					if (sb.ToString().Length > 0)
					{
						sb.Append("|");
					}
					sb.Append(albumIds[i]);
				}
				// Unlike BuyTracks, every album id goes out in a single request regardless of
				// count.
				service.AlbumPurchase(username, sb.ToString());
			}
		}

		public string GetAuthenticationToken(string retailerId, string username, string password)
		{
			string token = null;
			try
			{
				using (Authentication.AuthSOAPService service = new Authentication.AuthSOAPService())
				{
					service.Timeout = timeout_;

					if (authenticationServiceUrl_ != null)
					{
						service.Url = authenticationServiceUrl_;
					}
					log_.Info("AuthSOAPService URL = " + service.Url);
					// "RT" authenticates an existing user directly. Any other retailer id,
					// including null, goes to CreateThirdPartyToken.
					switch (retailerId)
					{
						case "RT":
							token = service.AuthenticateUser(username, password);
							break;
						default:
							token = service.CreateThirdPartyToken(retailerId, username, password);
							break;
					}
				}
			}
			catch (System.Web.Services.Protocols.SoapException e)
			{
				// Only a fault whose message starts with this exact text, including the newline
				// and tab, becomes an ApplicationException. Other SOAP faults are rethrown with
				// their original stack.
				if (e.Message.StartsWith("500; nested exception is: \n\tInvalid Username/Password. Access Denied"))
				{
					throw new ApplicationException("Invalid username/password combination.");
				}
				throw;
			}
			catch (Exception)
			{
				throw;
			}

			return token;
		}		
	}
}
