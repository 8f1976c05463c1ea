/*
 * Checks the web service setup and the EcommStub client against the shared test back end, reading
 * the results straight from the server's State. It covers the endpoint URLs set by
 * WebServiceManager.Init, how a body that is not XML fails a call, account creation and
 * per-retailer tokens, login errors, and how purchases are split into orders.
 */
using System;
using System.Linq;
using Xunit;
using Zenvirel.Platform;
using Zenvirel.Platform.EcommStub;
using Zenvirel.Stubs.Backend;

namespace Zenvirel.Tests
{
    [Collection("Backend")]
    public class ServicesTests
    {
        private readonly BackendFixture backend_;

        public ServicesTests(BackendFixture backend)
        {
            backend_ = backend;
        }

        [Fact]
        public void ServiceEndpointsComeFromTheConfigurationService()
        {
            WebServiceManager.Instance.Init("RT");
            Assert.Equal("RT", WebServiceManager.Instance.RetailerId);
            // Each endpoint URL is the server prefix followed by the service name.
            Assert.Equal(backend_.Server.Prefix + "FulfillmentService", WebServiceManager.Instance.FulfillmentService.Url);
            Assert.Equal(backend_.Server.Prefix + "DiscoveryService", WebServiceManager.Instance.DiscoveryService.Url);
            Assert.Equal(backend_.Server.Prefix + "CommunityService", WebServiceManager.Instance.CommunityService.Url);

            // A failing Init throws ArgumentException without changing the manager, so RetailerId
            // is still "RT" afterwards.
            Assert.Throws<ArgumentException>(() => WebServiceManager.Instance.Init(""));
            Assert.Throws<ArgumentException>(() => WebServiceManager.Instance.Init("Other", ""));
            Assert.Equal("RT", WebServiceManager.Instance.RetailerId);

            // A body that is no XML at all fails the call as the protocol reports it, not with the
            // trace's parse error.
            FulfillmentServiceEx traced = new FulfillmentServiceEx();
            traced.Url = backend_.Server.Prefix + "NoSuchService";
            Assert.Null(Assert.Throws<InvalidOperationException>(() => traced.Logout("session", "1", null)).InnerException);
        }

        [Fact]
        public void CreateUserRecordsTheAccountAndItsOffer()
        {
            string userName;
            string token = backend_.NewAccount(out userName);
            Account account = backend_.Server.State.Accounts[userName];
            // A new account starts with exactly one order, whose ids are {"9999"}.
            Assert.Equal(new[] { "9999" }, account.Orders.Single().Ids);
            Assert.Same(account, backend_.Server.State.AccountOfToken("RT", token));
            Assert.Equal(Zenvirel.WebServices.Fulfillment.OfferType.NotSpecified, account.OfferType);
            // Creating an existing user again throws with this message and adds no order.
            ApplicationException e = Assert.Throws<ApplicationException>(() => new EcommStub().CreateUser("RT", userName, "other", true));
            Assert.Equal("User " + userName + " could not be created.", e.Message);
            Assert.Single(account.Orders);

            // A token issued for retailer "Other" resolves to the same account, but only under
            // "Other", so tokens are scoped to the retailer that issued them.
            string thirdParty = new EcommStub().GetAuthenticationToken("Other", userName, "secret");
            Assert.Same(account, backend_.Server.State.AccountOfToken("Other", thirdParty));
            Assert.Null(backend_.Server.State.AccountOfToken("RT", thirdParty));
        }

        [Fact]
        public void WrongPasswordIsEcommStubsOwnMessage()
        {
            string userName;
            backend_.NewAccount(out userName);
            ApplicationException e = Assert.Throws<ApplicationException>(
                () => new EcommStub().GetAuthenticationToken("RT", userName, "wrong"));
            Assert.Equal("Invalid username/password combination.", e.Message);
        }

        [Fact]
        public void PurchasesAreSentInBatches()
        {
            string userName;
            backend_.NewAccount(out userName);
            EcommStub ecomm = new EcommStub();
            // The 250 ids t1 to t250 must arrive as orders of 100, 100 and 50 in their original
            // order. The empty call adds no order, and the three albums go into a single
            // AlbumPurchase order.
            string[] tracks = Enumerable.Range(1, 250).Select(i => "t" + i).ToArray();
            ecomm.BuyTracks("RT", userName, "secret", tracks);
            ecomm.BuyTracks("RT", userName, "secret", new string[0]);
            ecomm.BuyAlbums("RT", userName, "secret", new[] { "a1", "a2", "a3" });

            // Skip(1) passes over the order created together with the account.
            Order[] orders = backend_.Server.State.Accounts[userName].Orders.Skip(1).ToArray();
            Assert.Equal(new[] { 100, 100, 50 }, orders.Take(3).Select(o => o.Ids.Length));
            Assert.True(orders.Take(3).All(o => o.Method == "TrackPurchase"));
            Assert.Equal(tracks, orders.Take(3).SelectMany(o => o.Ids));
            Assert.Equal("AlbumPurchase", orders[3].Method);
            Assert.Equal(new[] { "a1", "a2", "a3" }, orders[3].Ids);
            Assert.Equal(4, orders.Length);
        }
    }
}
