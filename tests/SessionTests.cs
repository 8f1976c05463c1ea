/*
 * Drives UserSession against the shared back end through login and logout, device activation,
 * media locations, license storage and usage reporting. Results are checked in the server's State,
 * the Drm license store, the registry under HKCU Software\ZenviRel\Subscriptions and the
 * NetworkTrace log. Most tests start from LoggedIn, which creates a fresh account with the wanted
 * offer type and logs a new session in with its token. ErrorOf turns an expected PlatformException
 * into its error code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Microsoft.Win32;
using Xunit;
using Zenvirel.Platform;
using Zenvirel.Platform.EcommStub;
using Zenvirel.Stubs.Backend;
using Zenvirel.WebServices.Fulfillment;
using MachineActivationState = Zenvirel.Platform.MachineActivationState;

namespace Zenvirel.Tests
{
    [Collection("Backend")]
    public class SessionTests
    {
        private readonly BackendFixture backend_;

        public SessionTests(BackendFixture backend)
        {
            backend_ = backend;
        }

        /// <summary>
        /// A UserSession made as a COM client makes it, logged in with a new account's token.
        /// </summary>
        private UserSession LoggedIn(OfferType offerType, out Account account)
        {
            string userName;
            string token = backend_.NewAccount(out userName);
            account = backend_.Server.State.Accounts[userName];
            // New accounts start as NotSpecified, so the offer type is set only when another one
            // is wanted, and before Login.
            if(offerType != OfferType.NotSpecified)
            {
                backend_.Server.State.SetOfferType(userName, offerType);
            }
            UserSession session = new UserSession();
            session.Login(token);
            return session;
        }

        private static PlatformError ErrorOf(Action call)
        {
            // The test fails if the call returns normally or throws anything other than exactly
            // PlatformException.
            return Assert.Throws<PlatformException>(call).ErrorCode;
        }

        [Fact]
        public void LoginRefreshesAndLogoutEndsTheSession()
        {
            string userName;
            string token = backend_.NewAccount(out userName);
            Account account = backend_.Server.State.Accounts[userName];
            UserSession session = new UserSession();
            List<LoginState> states = new List<LoginState>();
            // Records the login state at every property change, so the assertion below checks the
            // whole sequence of states, not just the last one.
            session.PropertyChanged += (sender, e) => states.Add(((UserSession)sender).LoginState);

            session.Login(token);
            Assert.Equal(new[] { LoginState.LoggingIn, LoginState.LoggedIn }, states.ToArray());
            Assert.True(session.IsLoggedIn);
            Assert.NotEmpty(session.SessionId);
            Assert.False(session.IsSubscriber);
            Assert.Equal(3, session.MachineDeactivationLimit);
            // Login registers this machine on the server under its DRM machine id, as a "PC" entry
            // that is not yet enabled.
            MediaDeviceInfo machine = account.Devices[session.Drm.GetMachineId()];
            Assert.Equal("PC", machine.deviceType);
            Assert.False(machine.isEnabled);

            string sessionId = session.SessionId;
            session.Logout();
            Assert.Equal(LoginState.LoggedOut, session.LoginState);
            // After Logout, device calls fail with E_LOGIN_REQUIRED.
            Assert.Equal(PlatformError.E_LOGIN_REQUIRED, ErrorOf(() => session.ActivateDevice("player", null)));

            // The server refuses the ended session in the refresh, and the stale session is cleared.
            session.SetSessionInfo(MachineActivationState.ActiveForDownload, sessionId, "key",
                account.SubscriptionId, "CERT|" + account.SubscriptionId, false);
            Assert.True(session.IsLoggedOut);
            Assert.Equal(PlatformError.E_LOGIN_REQUIRED, ErrorOf(() => session.ReportDeviceMetering("player")));
        }

        [Fact]
        public void UnknownTokenIsAuthenticationFailure()
        {
            UserSession session = new UserSession();
            Assert.Equal(PlatformError.E_AUTHENTICATION_FAILED, ErrorOf(() => session.Login("not-a-token")));
            Assert.Equal(LoginState.LoggedOut, session.LoginState);
        }

        [Fact]
        public void PaidAccountIsSubscriber()
        {
            Account account;
            UserSession session = LoggedIn(OfferType.Paid, out account);
            Assert.True(session.IsSubscriber);
            Assert.True(session.HasPortableSubscription);
        }

        [Fact]
        public void ActivatedDeviceIsActiveAlsoFromTheRegistryCache()
        {
            Account account;
            UserSession session = LoggedIn(OfferType.NotSpecified, out account);
            // The Guid keeps the device unknown at the start, because an activation outlives the
            // session that made it.
            string device = "player-" + Guid.NewGuid();
            int isActive;
            Assert.False(session.IsDeviceActive(device));
            // The out-int overload gives the same answer as 0 or 1.
            session.IsDeviceActive(device, out isActive);
            Assert.Equal(0, isActive);

            session.ActivateDevice(device, "My player");
            Assert.True(session.IsDeviceActive(device));
            session.IsDeviceActive(device, out isActive);
            Assert.Equal(1, isActive);
            // The friendly name is stored on the server under the device id that the Drm reports
            // for this device name.
            Assert.Equal("My player", account.Devices[session.Drm.GetMediaDeviceInfo(device).deviceId].friendlyName);

            // A new session that never logged in still reports the device active, so the answer
            // comes from state kept outside the session object.
            Assert.True(new UserSession().IsDeviceActive(device));
        }

        [Fact]
        public void MediaLocationForSampleAndSubscriptionDownload()
        {
            string keyId;
            // Sample needs no login: for 1001 the location is the media URL and the key id is
            // "key-1001". 9999 gives E_INVALID_REQUEST, and 1003 refuses NoChargeStream.
            string location = new UserSession().GetMediaLocation("1001", ContentAction.Sample, out keyId);
            Assert.Equal(backend_.Server.Prefix + "media/1001.wma", location);
            Assert.Equal("key-1001", keyId);
            Assert.Equal(PlatformError.E_INVALID_REQUEST, ErrorOf(() => new UserSession().GetMediaLocation("9999", ContentAction.Sample, out keyId)));
            Assert.Equal(PlatformError.E_CONTENT_RIGHT_NOT_AVAILABLE, ErrorOf(() => new UserSession().GetMediaLocation("1003", ContentAction.NoChargeStream, out keyId)));

            Account account;
            UserSession unpaid = LoggedIn(OfferType.NotSpecified, out account);
            Assert.Equal(PlatformError.E_NO_PAID_SUBSCRIPTION, ErrorOf(() => unpaid.GetMediaLocation("1001", ContentAction.Download, out keyId)));
            Assert.False(unpaid.IsLocalHostDownloadEnabled);

            UserSession paid = LoggedIn(OfferType.Paid, out account);
            // For a paid account the machine is not download-enabled until a Download location is
            // requested; that request enables it.
            Assert.False(paid.IsLocalHostDownloadEnabled);
            Assert.Equal(backend_.Server.Prefix + "media/1001.wma", paid.GetMediaLocation("1001", ContentAction.Download, out keyId));
            Assert.True(paid.IsLocalHostDownloadEnabled);

            // The server no longer lists this machine, so the refreshed device table has no entry
            // for it: the location still arrives, and the next refresh shows the activation.
            UserSession unlisted = LoggedIn(OfferType.Paid, out account);
            account.Devices.Remove(unlisted.Drm.GetMachineId());
            unlisted.IsDeviceActive("player");
            Assert.Equal(backend_.Server.Prefix + "media/1001.wma", unlisted.GetMediaLocation("1001", ContentAction.Download, out keyId));
            unlisted.Refresh();
            Assert.True(unlisted.IsLocalHostDownloadEnabled);
        }

        [Fact]
        public void SubscriptionDownloadActivatesTheMachineForTheNextLogin()
        {
            Account account;
            UserSession session = LoggedIn(OfferType.Paid, out account);
            string keyId;
            session.GetMediaLocation("1001", ContentAction.Download, out keyId);
            session.Refresh();
            Assert.True(session.IsLocalHostDownloadEnabled);

            // A later login with a fresh token for the same account must write
            // RootLicenseLastRenewalDate under the subscription's registry key.
            new UserSession().Login(new EcommStub().GetAuthenticationToken("RT", account.UserName, "secret"));
            using(RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ZenviRel\Subscriptions\" + account.SubscriptionId))
            {
                Assert.NotNull(key.GetValue("RootLicenseLastRenewalDate"));
            }
        }

        [Fact]
        public void MakePlayableStoresTheLicenseItsRulePicks()
        {
            // GetTempFileName creates an empty file, so file exists while missing never does; only
            // file needs deleting in the finally block.
            string file = Path.GetTempFileName();
            string missing = file + ".missing";
            try
            {
                Account account;
                UserSession unpaid = LoggedIn(OfferType.NotSpecified, out account);
                backend_.Server.State.GrantTrack(account.UserName, "1002");
                // With the track granted, an unpaid account still gets a PurchaseDownload license
                // for the file, but the 2001 call with other flags fails with
                // E_NO_PAID_SUBSCRIPTION.
                unpaid.MakePlayable("1002", "key-1002", file, true, false, false, true, true);
                Assert.False(unpaid.Drm.IsLicenseUpdateRequired(ContentRights.PurchaseDownload, file, "key-1002", false));
                Assert.Equal(PlatformError.E_NO_PAID_SUBSCRIPTION,
                    ErrorOf(() => unpaid.MakePlayable("2001", "key-2001", missing, true, false, true, true, false)));

                UserSession subscriber = LoggedIn(OfferType.Trial, out account);
                // A Trial account succeeds where the unpaid one failed, and the license is stored
                // even though missing does not exist.
                subscriber.MakePlayable("2001", "key-2001", missing, true, false, true, true, false);
                Assert.False(subscriber.Drm.IsLicenseUpdateRequired(ContentRights.SubscriptionStream, missing, "key-2001", false));

                string keyId;
                subscriber.GetMediaLocation("1001", ContentAction.Download, out keyId);
                subscriber.MakePlayable("1001", keyId, file, true, false, true, true, true);
                Assert.False(subscriber.Drm.IsLicenseUpdateRequired(ContentRights.SubscriptionPlay, file, keyId, false));
                using(RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ZenviRel\Subscriptions\" + account.SubscriptionId))
                {
                    // The period is stored as TimeSpan text, so 168 hours reads "7.00:00:00".
                    Assert.Equal(TimeSpan.FromHours(168).ToString(), key.GetValue("RootLicenseRecommendedRenewalPeriod"));
                    Assert.NotNull(key.GetValue("RootLicenseLastRenewalDate"));
                }

                // The SubscriptionPlay license is already stored, so UpdateLicense must send no
                // request and the server's request count stays the same.
                int requests = backend_.Server.RequestCount;
                subscriber.UpdateLicense("1001", keyId, ContentAction.Download, file, false, false);
                Assert.Equal(requests, backend_.Server.RequestCount);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UsageIsReportedResetAndAcknowledged()
        {
            string pcKey = "key-pc-" + Guid.NewGuid();
            using(Drm drm = new Drm())
            {
                // A SampleStream license stored before login gives the PC usage data a known key,
                // which the login's report must contain.
                drm.StoreLicense("LEAF|" + pcKey + "|SampleStream|" + drm.GetMachineId());
            }
            Account account;
            UserSession session = LoggedIn(OfferType.NotSpecified, out account);
            // A fresh account's login produces exactly one usage report, and it must already be
            // acknowledged.
            UsageReport pcReport = account.Reports.Single();
            Assert.Contains(pcKey, pcReport.Items);
            Assert.True(pcReport.Acknowledged);

            backend_.Server.State.GrantTrack(account.UserName, "1002");
            session.UpdateLicense("1002", "key-1002", ContentAction.Own, null, true, false);
            session.ReportDeviceMetering("player");
            UsageReport deviceReport = account.Reports.Last();
            Assert.Contains("key-1002", deviceReport.Items);
            Assert.True(deviceReport.Acknowledged);

            // Once acknowledged, key-1002 is not reported again: the next report has no items and
            // is not acknowledged.
            session.ReportDeviceMetering("player");
            Assert.Empty(account.Reports.Last().Items);
            Assert.False(account.Reports.Last().Acknowledged);
        }

        [Fact]
        public void FulfillmentTrafficIsTracedIndented()
        {
            Hierarchy hierarchy = (Hierarchy)log4net.LogManager.GetRepository(typeof(UserSession).Assembly);
            Logger trace = (Logger)hierarchy.GetLogger("NetworkTrace");
            MemoryAppender appender = new MemoryAppender();
            trace.Level = Level.Debug;
            trace.AddAppender(appender);
            // log4net drops events while a repository is not marked configured, so the flag is set
            // so the appender receives them.
            hierarchy.Configured = true;
            try
            {
                Account account;
                LoggedIn(OfferType.NotSpecified, out account);
                string[] messages = appender.GetEvents().Select(e => e.RenderedMessage).ToArray();
                // "\n  <" requires the logged XML to be indented, with elements on new lines two
                // spaces in.
                Assert.Contains(messages, m => m.StartsWith("REQUEST SENT:") && m.Contains("Login") && m.Contains("\n  <"));
                Assert.Contains(messages, m => m.StartsWith("RESPONSE RECEIVED:") && m.Contains(account.SubscriptionId) && m.Contains("\n  <"));
            }
            finally
            {
                // Removing the appender in finally stops later tests from logging into it.
                trace.RemoveAppender(appender);
            }
        }
    }
}
