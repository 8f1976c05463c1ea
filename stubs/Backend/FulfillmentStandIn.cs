// Stand-in for ZenviRel's fulfillment service: sessions, account info, devices, media locations,
// DRM licences in the stand-in DRM helper's text formats, and usage reports.
using System;
using System.Collections.Generic;
using Zenvirel.Platform;
using Zenvirel.WebServices.Fulfillment;
using ContentRightsIndicators = Zenvirel.WebServices.Discovery.ContentRightsIndicators;
using MachineActivationState = Zenvirel.WebServices.Fulfillment.MachineActivationState;

namespace Zenvirel.Stubs.Backend
{
	public class FulfillmentStandIn
	{
		private readonly BackendState state_;
		private readonly string prefix_;

		public FulfillmentStandIn(BackendState state, string prefix)
		{
			state_ = state;
			prefix_ = prefix;
		}

		public SessionInfo Login(string retailerId, string retailerAuthToken, string clientGuid, bool forceLogin,
			string machineId, string osName, string osVersion, string osServicePack, CustomProperty[] extraParameters)
		{
			Account account = state_.AccountOfToken(retailerId, retailerAuthToken);
			if(account == null)
			{
				throw new FaultException(PlatformError.E_AUTHENTICATION_FAILED);
			}
			MediaDeviceInfo machine;
			bool active = machineId != null && account.Devices.TryGetValue(machineId, out machine) && machine.isEnabled;
			SessionInfo sessionInfo = new SessionInfo();
			sessionInfo.sessionId = state_.OpenSession(account);
			sessionInfo.sessionKey = Guid.NewGuid().ToString("N");
			sessionInfo.subscriptionId = account.SubscriptionId;
			sessionInfo.usageMeteringCertificate = "CERT|" + account.SubscriptionId;
			sessionInfo.usageReportingRequired = true;
			sessionInfo.usageReportingRequiredSpecified = true;
			sessionInfo.machineActivationState = active
				? MachineActivationState.ActiveForDownload
				: MachineActivationState.CanBeActivatedForDownload;
			sessionInfo.machineActivationStateSpecified = true;
			return sessionInfo;
		}

		public void Logout(string sessionId, string messageId, CustomProperty[] extraParameters)
		{
			state_.CloseSession(sessionId);
		}

		public AccountInfo GetAccountInfo(string sessionId, string messageId, bool includeMachineList, CustomProperty[] extraParameters)
		{
			Account account = state_.GetSessionAccount(sessionId);
			AccountInfo accountInfo = new AccountInfo();
			accountInfo.offerType = account.OfferType;
			accountInfo.offerTypeSpecified = true;
			Order offer = account.Orders.FindLast(o => o.Method == "AddSubscriptionOffer");
			accountInfo.offerSKU = offer != null ? offer.Ids[0] : null;
			accountInfo.isPortableSubscription = account.OfferType == OfferType.Paid;
			accountInfo.isPortableSubscriptionSpecified = true;
			accountInfo.machineDeactivationCount = 0;
			accountInfo.machineDeactivationCountSpecified = true;
			accountInfo.machineDeactivationLimit = 3;
			accountInfo.machineDeactivationLimitSpecified = true;
			return accountInfo;
		}

		public MediaDeviceInfo[] ListMediaDevices(string sessionId, string messageId, bool includeMetadata, CustomProperty[] extraParameters)
		{
			return new List<MediaDeviceInfo>(state_.GetSessionAccount(sessionId).Devices.Values).ToArray();
		}

		public void SetMediaDeviceInfo(string sessionId, string messageId, MediaDeviceInfo deviceInfo, CustomProperty[] extraParameters)
		{
			Account account = state_.GetSessionAccount(sessionId);
			if(deviceInfo == null || deviceInfo.deviceId == null)
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			MediaDeviceInfo stored;
			deviceInfo.createdDate = account.Devices.TryGetValue(deviceInfo.deviceId, out stored) ? stored.createdDate : DateTime.Now;
			deviceInfo.lastUpdatedDate = DateTime.Now;
			deviceInfo.createdDateSpecified = deviceInfo.lastUpdatedDateSpecified = deviceInfo.isEnabledSpecified = true;
			account.Devices[deviceInfo.deviceId] = deviceInfo;
		}

		public MediaLocation GetMediaLocation(string sessionId, string messageId, string retailerId, string assetGroupCode,
			string assetCode, string mnetTrackId, ContentRights rights, CustomProperty[] extraParameters)
		{
			EnsureRights(sessionId, mnetTrackId, rights);
			string redir = null;
			foreach(CustomProperty extension in extraParameters ?? new CustomProperty[0])
			{
				redir = extension.name == "Redir" ? extension.value : redir;
			}
			MediaLocation mediaLocation = new MediaLocation();
			mediaLocation.location = (redir ?? prefix_) + "media/" + mnetTrackId + ".wma";
			mediaLocation.keyId = "key-" + mnetTrackId;
			return mediaLocation;
		}

		public WMRootLicense WMGetRootLicense(string sessionId, string messageId, WMClientDrmInfo wmClientDrmInfo, CustomProperty[] extraParameters)
		{
			Account account = state_.GetSessionAccount(sessionId);
			if(!account.IsPaidOrTrial)
			{
				throw new FaultException(PlatformError.E_NO_PAID_SUBSCRIPTION);
			}
			WMRootLicense rootLicense = new WMRootLicense();
			rootLicense.license = "ROOT|" + account.SubscriptionId + "|" + wmClientDrmInfo.systemInfo;
			rootLicense.recommendedRenewalPeriodInHours = 168;
			rootLicense.recommendedRenewalPeriodInHoursSpecified = true;
			rootLicense.durationInHours = 720;
			rootLicense.durationInHoursSpecified = true;
			return rootLicense;
		}

		public WMLeafLicense WMGetLeafLicense(string sessionId, string messageId, WMClientDrmInfo wmClientDrmInfo,
			string keyId, ContentRights rights, CustomProperty[] extraParameters)
		{
			if(keyId == null || !keyId.StartsWith("key-"))
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			EnsureRights(sessionId, keyId.Substring("key-".Length), rights);
			WMLeafLicense leafLicense = new WMLeafLicense();
			leafLicense.license = "LEAF|" + keyId + "|" + rights + "|" + wmClientDrmInfo.systemInfo;
			return leafLicense;
		}

		public WMReportUsageResponse WMReportPCUsage(string sessionId, string messageId, string usageData, CustomProperty[] extraParameters)
		{
			return Report(sessionId, usageData);
		}

		public WMReportUsageResponse WMReportDeviceUsage(string sessionId, string messageId, string usageData, string deviceName,
			string deviceManufacturer, string deviceCanonicalName, string deviceSerialNumber, CustomProperty[] extraParameters)
		{
			return Report(sessionId, usageData);
		}

		public void WMReportUsageAcknowledge(string sessionId, string messageId, string reportId, CustomProperty[] extraParameters)
		{
			UsageReport report = state_.GetSessionAccount(sessionId).Reports.Find(r => r.ReportId == reportId && !r.Acknowledged);
			if(report == null)
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			report.Acknowledged = true;
		}

		private WMReportUsageResponse Report(string sessionId, string usageData)
		{
			UsageReport report = new UsageReport();
			report.ReportId = Guid.NewGuid().ToString("N");
			report.Items = (usageData ?? string.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			state_.GetSessionAccount(sessionId).Reports.Add(report);
			WMReportUsageResponse response = new WMReportUsageResponse();
			response.reportId = report.ReportId;
			response.reportedItemsCount = report.Items.Length;
			response.reportedItemsCountSpecified = true;
			response.usageMeteringResponse = string.Join(";", report.Items);
			return response;
		}

		/// <summary>
		/// The track must offer the rights; sample and no-charge streams need no session,
		/// subscription rights a paid or trial subscription, and a purchase the track granted.
		/// </summary>
		private void EnsureRights(string sessionId, string mnetId, ContentRights rights)
		{
			ContentRightsIndicators offered = state_.GetTrack(mnetId).contentRights;
			bool available =
				rights == ContentRights.SampleStream ? offered.hasSampleStream :
				rights == ContentRights.NoChargeStream ? offered.hasNoChargeStream :
				rights == ContentRights.SubscriptionStream ? offered.hasSubscriptionStream :
				rights == ContentRights.SubscriptionPlay ? offered.hasSubscriptionPlay :
				offered.hasPurchaseDownload;
			if(!available)
			{
				throw new FaultException(PlatformError.E_CONTENT_RIGHT_NOT_AVAILABLE);
			}
			if(rights == ContentRights.SampleStream || rights == ContentRights.NoChargeStream)
			{
				return;
			}
			Account account = state_.GetSessionAccount(sessionId);
			if(rights != ContentRights.PurchaseDownload && !account.IsPaidOrTrial)
			{
				throw new FaultException(PlatformError.E_NO_PAID_SUBSCRIPTION);
			}
			if(rights == ContentRights.PurchaseDownload && !account.GrantedTracks.Contains(mnetId))
			{
				throw new FaultException(PlatformError.E_CONTENT_RIGHT_NOT_AVAILABLE);
			}
		}
	}
}
