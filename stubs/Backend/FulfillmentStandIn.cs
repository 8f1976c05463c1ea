// Stand-in for ZenviRel's fulfillment service: sessions, account info, devices and machines,
// media locations, DRM licences in the stand-in DRM helper's text formats, purchases, download
// history, usage reports and quality of service events.
using System;
using System.Collections.Generic;
using System.Linq;
using Zenvirel.Platform;
using Zenvirel.WebServices.Fulfillment;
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
			sessionInfo.sessionId = state_.OpenSession(account, machineId);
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

		/// <summary>
		/// As Login, with the machine registered as a device of the given type.
		/// </summary>
		public SessionInfo LoginEx(string retailerId, string retailerAuthToken, string clientGuid, bool forceLogin,
			string machineId, string osName, string osVersion, string osServicePack, string mediaDeviceType, CustomProperty[] extraParameters)
		{
			SessionInfo sessionInfo = Login(retailerId, retailerAuthToken, clientGuid, forceLogin, machineId, osName, osVersion, osServicePack, extraParameters);
			if(machineId != null)
			{
				MediaDeviceInfo machine = GetOrAddMachine(state_.GetSessionAccount(sessionInfo.sessionId), machineId, mediaDeviceType);
				machine.deviceType = mediaDeviceType;
				machine.lastUpdatedDate = DateTime.Now;
				machine.lastUpdatedDateSpecified = true;
			}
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
			accountInfo.machineDeactivationCount = account.MachineDeactivationCount;
			accountInfo.machineDeactivationCountSpecified = true;
			accountInfo.machineDeactivationLimit = MachineDeactivationLimit;
			accountInfo.machineDeactivationLimitSpecified = true;
			accountInfo.subscriptionDownloadEnabledMachineCount = account.EnabledMachines.Count;
			accountInfo.subscriptionDownloadEnabledMachineCountSpecified = true;
			accountInfo.subscriptionDownloadEnabledMachineList = account.EnabledMachines.Select(id => new Machine
			{
				id = id,
				isActiveForDownload = true,
				isActiveForDownloadSpecified = true,
				isLoggedIn = state_.IsLoggedIn(account, id),
				isLoggedInSpecified = true
			}).ToArray();
			return accountInfo;
		}

		private const int MachineDeactivationLimit = 3;

		/// <summary>
		/// The machine is no longer enabled for download, which counts against the account's
		/// deactivation limit.
		/// </summary>
		public void DeactivateMachine(string sessionId, string messageId, string machineId, CustomProperty[] extraParameters)
		{
			Account account = state_.GetSessionAccount(sessionId);
			MediaDeviceInfo machine = GetDevice(account, machineId);
			if(account.MachineDeactivationCount >= MachineDeactivationLimit)
			{
				throw new FaultException(PlatformError.E_MACHINE_DEACTIVATION_LIMIT);
			}
			machine.isEnabled = false;
			account.EnabledMachines.Remove(machineId);
			account.MachineDeactivationCount++;
		}

		public void SetMachineName(string sessionId, string messageId, string machineId, string friendlyName, CustomProperty[] extraParameters)
		{
			GetDevice(state_.GetSessionAccount(sessionId), machineId).friendlyName = friendlyName;
		}

		public MediaDeviceInfo GetMediaDeviceInfo(string sessionId, string messageId, bool includeMetadata, string deviceId,
			string deviceType, CustomProperty[] extraParameters)
		{
			return GetDevice(state_.GetSessionAccount(sessionId), deviceId);
		}

		private static MediaDeviceInfo GetDevice(Account account, string deviceId)
		{
			MediaDeviceInfo device;
			if(deviceId == null || !account.Devices.TryGetValue(deviceId, out device))
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			return device;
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
			int count;
			state_.MediaLocationCounts.TryGetValue(mnetTrackId, out count);
			state_.MediaLocationCounts[mnetTrackId] = count + 1;
			if(rights == ContentRights.SubscriptionPlay || rights == ContentRights.PurchaseDownload)
			{
				state_.GetSessionAccount(sessionId).DownloadHistory.Add(new DownloadHistoryItem { mnetId = mnetTrackId, fulfillmentDate = DateTime.Now });
			}
			if(rights == ContentRights.SubscriptionPlay)
			{
				EnableMachine(sessionId);
			}
			MediaLocation mediaLocation = new MediaLocation();
			mediaLocation.location = (redir ?? prefix_) + "media/" + mnetTrackId + ".wma";
			mediaLocation.keyId = "key-" + mnetTrackId;
			return mediaLocation;
		}

		/// <summary>
		/// Handing out a subscription download location or licence activates the session's machine
		/// for download on the account.
		/// </summary>
		private void EnableMachine(string sessionId)
		{
			Account account = state_.GetSessionAccount(sessionId);
			string machineId = state_.GetSessionMachine(sessionId);
			if(machineId == null)
			{
				return;
			}
			GetOrAddMachine(account, machineId, "PC").isEnabled = true;
			if(!account.EnabledMachines.Contains(machineId))
			{
				account.EnabledMachines.Add(machineId);
			}
		}

		/// <summary>
		/// The machine's device entry, added with that device type when the account has none.
		/// </summary>
		private static MediaDeviceInfo GetOrAddMachine(Account account, string machineId, string deviceType)
		{
			MediaDeviceInfo machine;
			if(!account.Devices.TryGetValue(machineId, out machine))
			{
				machine = new MediaDeviceInfo { deviceId = machineId, deviceType = deviceType, isEnabledSpecified = true,
					createdDate = DateTime.Now, createdDateSpecified = true };
				account.Devices[machineId] = machine;
			}
			return machine;
		}

		public PurchaseInfoItem[] GetPurchaseInfo(string sessionId, string messageId, int offset, int maxResults, CustomProperty[] extraParameters)
		{
			Account account = state_.GetSessionAccount(sessionId);
			return Purchases(account, account.GrantedTracks.Keys).Skip(offset).Take(maxResults).ToArray();
		}

		public PurchaseInfoItem[] GetPurchaseInfoFor(string sessionId, string messageId, string[] trackIds, CustomProperty[] extraParameters)
		{
			Account account = state_.GetSessionAccount(sessionId);
			return Purchases(account, (trackIds ?? new string[0]).Where(account.GrantedTracks.ContainsKey)).ToArray();
		}

		private static IEnumerable<PurchaseInfoItem> Purchases(Account account, IEnumerable<string> mnetIds)
		{
			return mnetIds.Select(id => new PurchaseInfoItem { mnetId = id, purchasedDate = account.GrantedTracks[id], purchasedDateSpecified = true });
		}

		/// <summary>
		/// The subscription download and purchase locations handed out to the account from
		/// startingFrom on, paged.
		/// </summary>
		public DownloadHistoryItem[] GetDownloadHistory(string sessionId, string messageId, DateTime startingFrom, int offset, int maxResults, CustomProperty[] extraParameters)
		{
			return state_.GetSessionAccount(sessionId).DownloadHistory
				.Where(item => item.fulfillmentDate >= startingFrom).Skip(offset).Take(maxResults).ToArray();
		}

		public void SendQualityOfServiceData(string sessionId, string messageId, QualityOfServiceEventCode eventCode,
			QualityOfServiceFaultCode faultCode, QualityOfServiceReasonCode reasonCode, string errorCode, string message,
			string retailerId, int sequence, string clientGUID, string clientBuildNo, DateTime timeStamp, string osVersion,
			string wmVersion, CustomProperty[] extraParameters)
		{
			state_.GetSessionAccount(sessionId).QualityOfServiceEvents.Add(eventCode);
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
			if(rights == ContentRights.SubscriptionPlay)
			{
				EnableMachine(sessionId);
			}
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

		public WMReportUsageResponse WMReportMediaDeviceUsage(string sessionId, string messageId, string deviceId, string deviceType,
			string usageData, CustomProperty[] extraParameters)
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
			if(!BackendState.Offers(state_.GetTrack(mnetId).contentRights, rights))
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
			if(rights == ContentRights.PurchaseDownload && !account.GrantedTracks.ContainsKey(mnetId))
			{
				throw new FaultException(PlatformError.E_CONTENT_RIGHT_NOT_AVAILABLE);
			}
		}
	}
}
