/*
 * Drives the fulfillment client against the in-process back end and checks account rules: machine
 * registration, renaming, enabling for subscription download, the deactivation limit, usage and
 * quality-of-service reporting, and purchase and download history. Each test makes its own account
 * with a unique user name, so the shared server state does not mix between tests. Offer types and
 * granted tracks are set directly on the server's state before the services are called.
 */
using System;
using System.Linq;
using System.Web.Services.Protocols;
using Xunit;
using Zenvirel.Platform;
using Zenvirel.Stubs.Backend;
using Zenvirel.WebServices.Fulfillment;

namespace Zenvirel.Tests
{
    /// <summary>
    /// The account services of the public fulfillment client, WebServiceManager's FulfillmentService.
    /// </summary>
    [Collection("Backend")]
    public class AccountTests
    {
        private readonly BackendFixture backend_;
        /// <summary>
        /// Comes from the WebServiceManager singleton, so every test talks to the fixture's server
        /// through the same client.
        /// </summary>
        private readonly FulfillmentService fulfillment_ = WebServiceManager.Instance.FulfillmentService;

        public AccountTests(BackendFixture backend)
        {
            backend_ = backend;
        }

        /// <summary>
        /// Returns the SOAP fault code's name, such as E_LOGIN_REQUIRED; Assert.Throws fails the
        /// test unless the call throws exactly SoapException.
        /// </summary>
        private static string FaultOf(Action call)
        {
            return Assert.Throws<SoapException>(call).Code.Name;
        }

        [Fact]
        public void MachinesAreActivatedRenamedAndDeactivatedUpToTheLimit()
        {
            string userName;
            string token = backend_.NewAccount(out userName);
            Account account = backend_.Server.State.Accounts[userName];
            backend_.Server.State.SetOfferType(userName, OfferType.Paid);
            // The login registers machine-1 with the device type Laptop, which GetMediaDeviceInfo
            // is expected to return.
            string sessionId = fulfillment_.LoginEx("RT", token, "client", false, "machine-1", "Linux", "6", "", "Laptop", null).sessionId;
            Assert.Equal("Laptop", fulfillment_.GetMediaDeviceInfo(sessionId, "1", false, "machine-1", "Laptop", null).deviceType);

            fulfillment_.SetMachineName(sessionId, "2", "machine-1", "Study", null);
            Assert.Equal("Study", fulfillment_.ListMediaDevices(sessionId, "3", false, null).Single().friendlyName);

            // A subscription-play location for track 2001 is expected to enable machine-1 for
            // subscription download, so the count becomes 1.
            fulfillment_.GetMediaLocation(sessionId, "4", "RT", null, null, "2001", ContentRights.SubscriptionPlay, null);
            AccountInfo info = fulfillment_.GetAccountInfo(sessionId, "5", true, null);
            Assert.Equal(1, info.subscriptionDownloadEnabledMachineCount);
            Assert.True(info.subscriptionDownloadEnabledMachineList.Single(m => m.id == "machine-1").isLoggedIn);

            // Three deactivations of one machine should count up to 3 and disable it, and a fourth
            // must fail with the limit fault.
            for(int i = 0; i < 3; i++)
            {
                fulfillment_.DeactivateMachine(sessionId, "6", "machine-1", null);
            }
            info = fulfillment_.GetAccountInfo(sessionId, "7", true, null);
            Assert.Equal(0, info.subscriptionDownloadEnabledMachineCount);
            Assert.Equal(3, info.machineDeactivationCount);
            Assert.False(fulfillment_.GetMediaDeviceInfo(sessionId, "8", false, "machine-1", null, null).isEnabled);
            Assert.Equal("E_MACHINE_DEACTIVATION_LIMIT", FaultOf(() => fulfillment_.DeactivateMachine(sessionId, "9", "machine-1", null)));
            // machine-2 was never registered, so renaming it is an invalid request.
            Assert.Equal("E_INVALID_REQUEST", FaultOf(() => fulfillment_.SetMachineName(sessionId, "10", "machine-2", "Den", null)));
            Assert.Equal("E_LOGIN_REQUIRED", FaultOf(() => fulfillment_.GetMediaDeviceInfo("gone", "11", false, "machine-1", null, null)));

            // The usage list is split on ';', so two key ids give a count of 2.
            Assert.Equal(2, fulfillment_.WMReportMediaDeviceUsage(sessionId, "12", "player", "Portable", "key-1;key-2", null).reportedItemsCount);
            fulfillment_.SendQualityOfServiceData(sessionId, "13", QualityOfServiceEventCode.TransferFailed, QualityOfServiceFaultCode.Client,
                QualityOfServiceReasonCode.Fail, "0", "no licence", "RT", 1, "client", "1", DateTime.Now, "6", "12", null);
            Assert.Equal(QualityOfServiceEventCode.TransferFailed, account.QualityOfServiceEvents.Single());
        }

        [Fact]
        public void PurchasesAndDownloadHistoryComeFromTheAccount()
        {
            string userName;
            UserSession session = new UserSession();
            session.Login(backend_.NewAccount(out userName));
            Account account = backend_.Server.State.Accounts[userName];
            backend_.Server.State.SetOfferType(userName, OfferType.Trial);
            session.Refresh();
            backend_.Server.State.GrantTrack(userName, "1002");
            backend_.Server.State.GrantTrack(userName, "3001");

            // Purchases come back in grant order, each dated as in GrantedTracks; start 1 with
            // count 1 leaves only 3001.
            PurchaseInfoItem[] purchases = fulfillment_.GetPurchaseInfo(session.SessionId, "1", 0, 10, null);
            Assert.Equal(new[] { "1002", "3001" }, purchases.Select(p => p.mnetId));
            Assert.Equal(account.GrantedTracks["1002"], purchases[0].purchasedDate);
            Assert.Equal("3001", fulfillment_.GetPurchaseInfo(session.SessionId, "2", 1, 1, null).Single().mnetId);
            // Only requested ids that were granted come back, so 1001 drops out.
            Assert.Equal("3001", fulfillment_.GetPurchaseInfoFor(session.SessionId, "3", new[] { "1001", "3001" }, null).Single().mnetId);

            string keyId;
            session.GetMediaLocation("1001", ContentAction.Download, out keyId);
            session.GetMediaLocation("1002", ContentAction.Own, out keyId);
            session.GetMediaLocation("2001", ContentAction.Stream, out keyId);
            // Download and Own appear in the history but Stream does not; start 1 leaves 1002, and
            // a start time an hour ahead leaves nothing.
            DownloadHistoryItem[] history = fulfillment_.GetDownloadHistory(session.SessionId, "4", DateTime.Now.AddHours(-1), 0, 10, null);
            Assert.Equal(new[] { "1001", "1002" }, history.Select(h => h.mnetId));
            Assert.Equal("1002", fulfillment_.GetDownloadHistory(session.SessionId, "5", DateTime.Now.AddHours(-1), 1, 10, null).Single().mnetId);
            Assert.Empty(fulfillment_.GetDownloadHistory(session.SessionId, "6", DateTime.Now.AddHours(1), 0, 10, null));
        }
    }
}
