/*
 * Exercises the Drm wrapper and the WMHelperClass helper with licenses written as "LEAF|key
 * id|rights|machine id" strings. It covers whether an update is still required after a store,
 * which strings are refused, the PC usage list and its reset, and the helper's log, begin and end
 * events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WMHelperLib;
using Xunit;
using Zenvirel.Platform;
using Zenvirel.WebServices.Fulfillment;

namespace Zenvirel.Tests
{
    public class DrmTests
    {
        private static string Leaf(Drm drm, string keyId, ContentRights rights)
        {
            // The rights are appended through ToString, so the field holds the enum member's name,
            // the same form the tests below write by hand.
            return "LEAF|" + keyId + "|" + rights + "|" + drm.GetMachineId();
        }

        [Fact]
        public void LeafLicenseEndsLicenseUpdate()
        {
            using (Drm drm = new Drm())
            {
                string streamKey = Guid.NewGuid().ToString();
                // A fresh key has no license, so an update is required. A stored license clears
                // only its own rights: SubscriptionPlay still needs one, and with the last
                // argument true SubscriptionStream still needs one while PurchaseDownload does
                // not.
                Assert.True(drm.IsLicenseUpdateRequired(ContentRights.SubscriptionStream, null, streamKey, false));
                drm.StoreLicense(Leaf(drm, streamKey, ContentRights.SubscriptionStream));
                Assert.False(drm.IsLicenseUpdateRequired(ContentRights.SubscriptionStream, null, streamKey, false));
                Assert.True(drm.IsLicenseUpdateRequired(ContentRights.SubscriptionPlay, null, streamKey, false));
                Assert.True(drm.IsLicenseUpdateRequired(ContentRights.SubscriptionStream, null, streamKey, true));

                string ownKey = Guid.NewGuid().ToString();
                drm.StoreLicense(Leaf(drm, ownKey, ContentRights.PurchaseDownload));
                Assert.False(drm.IsLicenseUpdateRequired(ContentRights.PurchaseDownload, null, ownKey, true));
            }
        }

        [Fact]
        public void LicenseForAnotherMachineOrFormatIsRefused()
        {
            using (Drm drm = new Drm())
            {
                Assert.Throws<COMException>(() => drm.StoreLicense("LEAF|k|SampleStream|{00000000-0000-0000-0000-000000000000}"));
                // This string has no rights field, only a key id and the machine id.
                Assert.Throws<COMException>(() => drm.StoreLicense("LEAF|k|" + drm.GetMachineId()));
                Assert.Equal(drm.GetMachineId(), drm.DrmClientInfo.systemInfo);
            }
        }

        [Fact]
        public void PCUsageEntriesUntilReset()
        {
            using (Drm drm = new Drm())
            {
                string first = Guid.NewGuid().ToString();
                string second = Guid.NewGuid().ToString();
                drm.StoreLicense(Leaf(drm, first, ContentRights.SampleStream));
                drm.StoreLicense(Leaf(drm, second, ContentRights.SampleStream));
                // The usage data is key ids joined with ';', and ResetPCUsageData removes only the
                // named key.
                List<string> usage = new List<string>(drm.GetPCUsageData("certificate").Split(';'));
                Assert.Contains(first, usage);
                Assert.Contains(second, usage);

                drm.ResetPCUsageData(first);
                usage = new List<string>(drm.GetPCUsageData("certificate").Split(';'));
                Assert.DoesNotContain(first, usage);
                Assert.Contains(second, usage);
                Assert.Throws<COMException>(() => drm.GetPCUsageData(""));
            }
        }

        [Fact]
        public void LogEventsReachEveryHandlerStillAdded()
        {
            WMHelperClass helper = new WMHelperClass();
            List<string> first = new List<string>();
            List<string> second = new List<string>();
            _IWMHelperLogEvents_OnLogMessageEventHandler firstHandler = message => first.Add(message);
            // Removing a handler that was never added must do nothing, so firstHandler ends up
            // subscribed exactly once.
            helper.OnLogMessage -= firstHandler;
            helper.OnLogMessage += firstHandler;
            helper.OnLogMessage += message => second.Add(message);

            // Each call is expected to raise exactly one log message, and every subscribed handler
            // receives it.
            helper.ResetPCUsageData("");
            Assert.Single(first);
            Assert.Single(second);

            // This new lambda was never added, so removing it changes nothing; only removing
            // firstHandler stops its messages.
            helper.OnLogMessage -= message => { };
            helper.OnLogMessage -= firstHandler;
            helper.ResetPCUsageData("");
            Assert.Single(first);
            Assert.Equal(2, second.Count);
        }

        [Fact]
        public void IndividualizationOnFirstStore()
        {
            WMHelperClass helper = new WMHelperClass();
            List<string> events = new List<string>();
            helper.OnEnd -= () => { };
            helper.OnBegin -= () => { };
            helper.OnBegin += () => events.Add("begin");
            helper.OnEnd += () => events.Add("end");
            string leaf = "LEAF|" + Guid.NewGuid() + "|SampleStream|" + helper.GetMachineId();
            helper.StoreLicense(leaf);
            helper.StoreLicense(leaf);
            // Storing the same leaf twice with a new helper must give one begin and then one end,
            // with no second pair.
            Assert.Equal(new[] { "begin", "end" }, events);
        }
    }
}
