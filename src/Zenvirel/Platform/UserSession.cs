/*
 * Keeps one user's sign-in session for COM and .NET callers and makes the fulfillment web service
 * calls that depend on it. Login or SetSessionInfo stores the session under a lock and moves the
 * state to LoggedIn, which raises PropertyChanged. It then runs Refresh, which loads account flags
 * and the media device list, and the post-login steps, which renew the root license and report PC
 * usage. A hashtable of media devices keyed by device id is shared by device activation, media
 * location and license code, and is mirrored under the current user's registry with a timestamp
 * that expires after seven days. License updates pair a root license, renewed from a stored date
 * and period, with per-track leaf licenses stored through Drm. Failures are logged and passed
 * through TranslateError, which turns SOAP faults into PlatformException and clears the session
 * when the service says login is required.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using log4net;
using Microsoft.Win32;
using WMHelperLib;
using Zenvirel;
using Zenvirel.Utilities;
using Zenvirel.WebServices.Discovery;
using Zenvirel.WebServices.Fulfillment;
using Zenvirel.Emulation;
using ContentRights = Zenvirel.WebServices.Fulfillment.ContentRights;

namespace Zenvirel.Platform
{
	/// <summary>
	/// The fixed GUID and AutoDual interface expose the class to COM; members marked
	/// ComVisible(false) are hidden there, which is why several methods have a COM overload taking
	/// plain values or out parameters.
	/// </summary>
	[
	Guid("9F5C8A02-771F-4965-8426-49C83C038EF3"),
	ClassInterface(ClassInterfaceType.AutoDual),
	ComVisible(true)
	]
	public class UserSession: MarshalByRefObject,
		 IDisposable, Zenvirel.Emulation.INotifyPropertyChanged
	{
		/// <summary>
		/// Raised only from SetLoginState, always with the property name "LoginState".
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Init loads the cached enabled devices, but machineId_ stays null until SetSessionInfo,
		/// so IsLocalHostDownloadEnabled reports false before any session exists.
		/// </summary>
		public UserSession()
		{
			Init();
		}

		#region public properties	
		public string RetailerId
		{
			get { return retailerId_; }
		}

		/// <summary>
		/// Created on first use. Dispose releases it and sets it to null, so a later read creates a
		/// new instance.
		/// </summary>
		public Drm Drm
		{
			get
			{
				if(drm_ == null)
				{
					drm_ = new Drm();
				}
				return drm_;
			}
		}

		/// <summary>
		/// Read from the shared WebServiceManager on every use instead of being cached, so it
		/// follows whatever Init(retailerId) set up there.
		/// </summary>
		[ComVisible(false)]
		private FulfillmentService FulfillmentService
		{
			get { return WebServiceManager.Instance.FulfillmentService; }
		}

		/// <summary>
		/// Set by GetAccountInfo and cleared by ResetSessionInfo. UpdateRootLicense does nothing
		/// while it is false.
		/// </summary>
		public bool IsSubscriber
		{
			get { return isSubscriber_; }
		}

		public bool HasPortableSubscription
		{
			get { return hasPortableSubscription_; }
		}

		public LoginState LoginState
		{
			get { return loginState_; }
		}

		public bool IsLoggedIn
		{
			get
			{
				lock(syncObject_)
				{
					return loginState_ == LoginState.LoggedIn;
				}
			}
		}

		public bool IsLoggingIn
		{
			get
			{
				lock(syncObject_)
				{
					return loginState_ == LoginState.LoggingIn;
				}
			}
		}

		public bool IsLoggedOut
		{
			get
			{
				lock(syncObject_)
				{
					return loginState_ == LoginState.LoggedOut;
				}
			}
		}		
		
		/// <summary>
		/// True only when all three hold: the machine id is known, the device table has an entry
		/// for it, and that entry is enabled. A table loaded from the registry before login
		/// therefore never counts.
		/// </summary>
		public bool IsLocalHostDownloadEnabled
		{
			get
			{
				if(!StringUtils.IsNotEmpty(machineId_))
				{
					return false;
				}
		
				if(mediaDevicesTable_ == null
					|| !mediaDevicesTable_.ContainsKey(machineId_))
				{
					return false;
				}
		
				return ((MediaDeviceInfo)mediaDevicesTable_[machineId_]).isEnabled;
			}
		}

		/// <summary>
		/// Enable local host for downloads.
		/// </summary>
		private void EnableLocalHostForDownloads()
		{
			// Already enabled means nothing to write. With no entry for the machine in the table,
			// for instance after its registration failed, nothing is written either; the next
			// refresh brings the server's state.
			if(IsLocalHostDownloadEnabled
				|| mediaDevicesTable_ == null
				|| !mediaDevicesTable_.ContainsKey(machineId_))
			{
				return;
			}
			((MediaDeviceInfo)mediaDevicesTable_[machineId_]).isEnabled = true;
			// Only the local table and its registry copy change here; no service call tells the
			// server. The write uses sessionInfo_.subscriptionId for the registry path.
			StoreMediaDeviceInfoCollection(mediaDevicesTable_);
		}

		/// <summary>
		/// Copied from the account info on each successful GetAccountInfo and set to 0 by
		/// ResetSessionInfo.
		/// </summary>
		public int MachineDeactivationCount
		{
			get
			{
				return machineDeactivationCount_;
			}
		}

		public int MachineDeactivationLimit
		{
			get
			{
				return machineDeactivationLimit_;
			}
		}

		/// <summary>
		/// Empty when there is no session; that empty id is what gets sent for sample and no-charge
		/// requests made while logged out.
		/// </summary>
		public string SessionId
		{
			get
			{
				lock(syncObject_)
				{
					return sessionInfo_ != null ? sessionInfo_.sessionId : string.Empty;
				}
			}
		}

		#endregion public properties

		/// <summary>
		/// The retailer id is read back from the manager instead of being taken from the argument,
		/// so this class uses whatever value the manager kept.
		/// </summary>
		[ComVisible(true)]
		public void Init(string retailerId)
		{
			try 
			{
				log_.Debug(">> Init(" + retailerId + ")");
				WebServiceManager.Instance.Init(retailerId);
				retailerId_ = WebServiceManager.Instance.RetailerId;
			} 
			catch(Exception e)
			{
				log_.Error("Init(" + retailerId + ") failed.", e);
				throw TranslateError(e);
			}
			finally
			{
				log_.Debug("<< Init(" + retailerId + ")");
			}
		}

		[ComVisible(true)]
		public void Login(string retailerAuthToken)
		{
			try
			{
				log_.Debug(">> Login()");
				// The state changes before the network call so listeners can see a pending login;
				// the catch below moves it back to LoggedOut.
				SetLoginState(LoginState.LoggingIn);
				string machineId = this.Drm.GetMachineId();
				Zenvirel.WebServices.Fulfillment.SessionInfo sessionInfo = FulfillmentService.Login(
					retailerId_, 
					retailerAuthToken,
					"{" + Guid.Empty.ToString() + "}",
					true,
					machineId,
					string.Empty,
					string.Empty,
					string.Empty,
					null);
				// SetSessionInfo logs its own failures instead of throwing, so errors in the
				// refresh or post-login steps do not make Login fail.
				SetSessionInfo(sessionInfo, null);
			}
			catch(Exception e)
			{
				log_.Error("Login failed.", e);
				ResetSessionInfo();
				throw TranslateError(e);
			}
			finally
			{
				log_.Debug("<< Login()");
			}
		}

		/// <summary>
		/// COM overload that builds the session from separate values. The activation state is cast
		/// by numeric value from one MachineActivationState enum to the other, so their members
		/// must have matching values. No cache URL is set.
		/// </summary>
		[ComVisible(true)]
		public void SetSessionInfo(	MachineActivationState machineActivationState,
			string sessionId, string sessionKey, 
			string subscriptionId, string usageMeteringCertificate, bool usageReportingRequired)
		{
			Zenvirel.WebServices.Fulfillment.SessionInfo sessionInfo =
				new Zenvirel.WebServices.Fulfillment.SessionInfo();
			sessionInfo.machineActivationState =
				(Zenvirel.WebServices.Fulfillment.MachineActivationState)machineActivationState;
			sessionInfo.sessionId = sessionId;
			sessionInfo.sessionKey = sessionKey;
			sessionInfo.subscriptionId = subscriptionId;
			sessionInfo.usageMeteringCertificate = usageMeteringCertificate;
			sessionInfo.usageReportingRequired = usageReportingRequired;
			SetSessionInfo(sessionInfo, null);
		}
		
		[ComVisible(false)]
		public void SetSessionInfo(Zenvirel.WebServices.Fulfillment.SessionInfo sessionInfo)
		{
			SetSessionInfo(sessionInfo, null);
		}

		/// <summary>
		/// The order matters. machineId_ must be set before Refresh, which keys device lookups and
		/// registration on it. The state must be LoggedIn before Refresh, because
		/// RefreshMediaDevicesTable calls EnsureUserLoggedIn. Everything runs on the caller's
		/// thread, and exceptions are logged but not rethrown.
		/// </summary>
		[ComVisible(false)]
		public void SetSessionInfo(Zenvirel.WebServices.Fulfillment.SessionInfo sessionInfo, string cacheUrl)
		{
			try 
			{
				log_.Debug(">> SetSessionInfo(sessionId=" + sessionInfo.sessionId +
					", subscriptionId=" + sessionInfo.subscriptionId + ")");
				lock(syncObject_)
				{
					sessionInfo_ = sessionInfo;
					cacheUrl_ = cacheUrl;
					machineId_ = this.Drm.GetMachineId();
				}
				log_.Info("A session has been created.");
				SetLoginState(LoginState.LoggedIn);
				Refresh();
				// Runs synchronously; each of its steps catches its own errors.
				DoPostLoginOperations(sessionInfo);
			}
			catch(Exception e)
			{
				log_.Error("SetSessionInfo failed.", e);
			}
			finally
			{
				log_.Debug("<< SetSessionInfo(sessionId=" + sessionInfo.sessionId +
					", subscriptionId=" + sessionInfo.subscriptionId + ")");
			}
		}

		/// <summary>
		/// The finally block clears the local session even when the service call fails. The client
		/// therefore ends LoggedOut while the translated error is still thrown.
		/// </summary>
		[ComVisible(true)]
		public void Logout()
		{
			try
			{
				log_.Debug(">> Logout()");
				FulfillmentService.Logout(SessionId, NextMessageId, null);
				log_.Info("User signed out.");
			}
			catch(Exception e)
			{
				log_.Error("Logout failed.", e);
				throw TranslateError(e);
			}
			finally
			{
				ResetSessionInfo();
				log_.Debug("<< Logout()");
			}
		}

		/// <summary>
		/// Only session-derived data is cleared. machineId_ and the device table stay, so
		/// IsLocalHostDownloadEnabled can still report the last known state after logout.
		/// SetLoginState runs inside the lock, so PropertyChanged handlers run while syncObject_ is
		/// held.
		/// </summary>
		[ComVisible(true)]
		public void ResetSessionInfo()
		{
			lock(syncObject_)
			{
				SetLoginState(LoginState.LoggedOut);
				sessionInfo_ = null;
				cacheUrl_ = null;
				machineDeactivationCount_ = 0;
				machineDeactivationLimit_ = 0;
				isSubscriber_ = false;
				hasPortableSubscription_ = false;
				log_.Info("The session has been cleared.");
			}
		}

		/// <summary>
		/// COM form that returns the result through an out int: 1 for active, 0 for inactive.
		/// </summary>
		[ComVisible(true)] 		
		public void IsDeviceActive([In] string deviceName, out int isActive)
		{
			isActive = IsDeviceActive(deviceName) ? 1 : 0;
		}
		
		/// <summary>
		/// When logged in, the device table is reloaded from the server first; otherwise the table
		/// loaded earlier is used. Drm turns the name into a device id. If the table has that id,
		/// its entry decides the result; otherwise the isEnabled from Drm decides. Any failure is
		/// translated and thrown, so the result below is computed only on success.
		/// </summary>
		[ComVisible(false)] 		
		public bool IsDeviceActive(string deviceName)
		{
			MediaDeviceInfo deviceInfo = null;
			log_.Debug(">> IsDeviceActive(deviceName=" + deviceName + ")");
			try
			{
				if(IsLoggedIn)
				{
					RefreshMediaDevicesTable();
				}
				deviceInfo = this.Drm.GetMediaDeviceInfo(deviceName);

				if(mediaDevicesTable_ != null && mediaDevicesTable_.ContainsKey(deviceInfo.deviceId))
				{
					deviceInfo = (MediaDeviceInfo)mediaDevicesTable_[deviceInfo.deviceId];
					log_.Debug("An entry was found in the MediaDevicesTable for the device " +
						deviceInfo.deviceId + ". This device is currently " +
						(deviceInfo.isEnabled ? "enabled." : "disabled."));
				}
			}
			catch(Exception e)
			{
				log_.Error("IsDeviceActive failed.", e);
				throw TranslateError(e);
			}
			finally
			{
				log_.Debug("<< IsDeviceActive(" + deviceName + ")");
			}
			bool isDeviceActive = deviceInfo != null && deviceInfo.isEnabled;
			log_.Info("Device " + deviceName + " activation status = " + isDeviceActive);
			return isDeviceActive;
		}

		/// <summary>
		/// Requires a session. The Specified flag is set with isEnabled so the value is included
		/// when the object is serialized. A blank friendly name keeps the name Drm supplied. The
		/// table is reloaded afterwards so the local copy matches the server.
		/// </summary>
		[ComVisible(true)]
		public void ActivateDevice(string deviceName, string deviceFriendlyName)
		{
			try
			{
				log_.DebugFormat(">> ActivateDevice(deviceName={0}, deviceFriendlyName={1})",
					deviceName, deviceFriendlyName);

				EnsureUserLoggedIn();

				MediaDeviceInfo deviceInfo = this.Drm.GetMediaDeviceInfo(deviceName);
				deviceInfo.isEnabled = true;
				deviceInfo.isEnabledSpecified = true;
				if(StringUtils.IsNotEmpty(deviceFriendlyName))
				{
					deviceInfo.friendlyName = deviceFriendlyName;
				}

				log_.Debug("Calling FulfillmentService.SetMediaDeviceInfo");
				FulfillmentService.SetMediaDeviceInfo(
					SessionId,
					NextMessageId,
					deviceInfo,
					null);
				log_.Debug("Called FulfillmentService.SetMediaDeviceInfo");
				RefreshMediaDevicesTable();
			}
			catch(Exception e)
			{
				log_.Error("ActivateDevice failed.", e);
				throw TranslateError(e);
			}
			finally
			{
				log_.DebugFormat("<< ActivateDevice(deviceName={0}, deviceFriendlyName={1})",
							deviceName, deviceFriendlyName);
			}
		}

		/// <summary>
		/// The two stages run independently. If account info fails, the subscriber fields keep the
		/// values they already had, which are false after construction or ResetSessionInfo. If the
		/// device refresh fails, the registration check is skipped and the table keeps its earlier
		/// contents.
		/// </summary>
		[ComVisible(true)]
		public void Refresh()
		{
			try
			{
				GetAccountInfo();
			}
			catch
			{
				string error = "Because a failure occurred while getting account information, " +
					" the current account will be not be considered a subscription account.";
				log_.Error(error);
			}

			try
			{
				RefreshMediaDevicesTable();
				EnsureCurrentMachineIsRegisteredOnTheServer();
			}
			catch(Exception e)
			{
				log_.Error("Failed to load list of media devices.", e);
				string error = "Because a failure occurred while getting device information, " +
					" the current machine will be considered disabled for downloads.";
				log_.Error(error);
			}
		}		

		/// <summary>
		/// Requires a session because the usage data is read with the session's metering
		/// certificate. The steps run in order: read usage, report it, reset the device data with
		/// the server's response, then acknowledge only when at least one item was reported. A
		/// failure in the acknowledge step is thrown after the device data has already been reset.
		/// </summary>
		[ComVisible(true)]
		public void ReportDeviceMetering(string deviceCanonicalName)
		{
			try
			{
				log_.DebugFormat(">> ReportDeviceMetering({0})", deviceCanonicalName);
				EnsureUserLoggedIn();
	
				IWMDeviceUsageData usage = this.Drm.GetDeviceUsageData(
					deviceCanonicalName,
					sessionInfo_.usageMeteringCertificate);
				log_.InfoFormat("Retrieved device usage from {0}.", deviceCanonicalName);
				
				string meteringData = usage.UsageMeteringData;
				string manufacturer = usage.Manufacturer;
				string serialNumber = usage.SerialNumber;				

				WMReportUsageResponse response = FulfillmentService.WMReportDeviceUsage(
					SessionId,
					NextMessageId,
					meteringData,
					string.Empty,
					manufacturer,
					deviceCanonicalName,
					serialNumber,
					null);
				
				log_.InfoFormat("Reported device usage to ZenviRel. {0} items reported.", response.reportedItemsCount);

				this.Drm.ResetDeviceUsageData(deviceCanonicalName, response.usageMeteringResponse);
				log_.InfoFormat("Device usage has been reset.", deviceCanonicalName);

				if(response.reportedItemsCount > 0)
				{
					FulfillmentService.WMReportUsageAcknowledge(SessionId, NextMessageId, response.reportId, null);
					log_.InfoFormat("Acknowledged device usage report to ZenviRel.", deviceCanonicalName);
				}
			}
			catch(Exception e)
			{
				log_.Error(string.Format("Failed to report device usage for {0}.", deviceCanonicalName), e);
				throw TranslateError(e);
			}
			finally
			{
				log_.DebugFormat("<< ReportDeviceMetering({0})", deviceCanonicalName);
			}
		}

		/// <summary>
		/// COM form: maps the action with ActionToRights and returns the location, with the key id
		/// passed back through the out parameter.
		/// </summary>
		[ComVisible(true)]
		public string GetMediaLocation(string mnetId, ContentAction intendedAction, out string keyId)
		{
			MediaLocation response = GetMediaLocation(mnetId, ActionToRights(intendedAction));
			keyId = response.keyId;
			return response.location;
		}

		/// <summary>
		/// Sample and no-charge streams may be requested without a session, in which case an empty
		/// session id is sent. All other rights require login.
		/// </summary>
		[ComVisible(false)] 
		public MediaLocation GetMediaLocation(string mnetId, ContentRights intendedAction)
		{
			try
			{
				log_.Debug(">> GetMediaLocation(mnetId=" + mnetId + ", intendedAction=" + intendedAction);
				if(	intendedAction != ContentRights.SampleStream && 
					intendedAction != ContentRights.NoChargeStream)
				{
					EnsureUserLoggedIn();
				}
				CustomProperty[] extensions = null;
				// The Redir property is added only when SetSessionInfo was given a cache URL.
				if(StringUtils.IsNotEmpty(cacheUrl_))
				{
					CustomProperty redirCP = new CustomProperty();
					redirCP.name = "Redir";  
					redirCP.value = cacheUrl_;
					extensions = new CustomProperty[] { redirCP };
				}

				MediaLocation mediaLocation = FulfillmentService.GetMediaLocation(
					SessionId, 
					NextMessageId, 
					retailerId_, 
					assetGroupCode_, 
					assetCode_, 
					mnetId,
					intendedAction,
					extensions);

				log_.Info("Retrieved location: track=" + mnetId + 
					" type=" + intendedAction + 
					" URL=" + mediaLocation.location + ".");
				// A successful SubscriptionPlay location request marks this machine enabled in the
				// local table and registry, if it is not already.
				if(!IsLocalHostDownloadEnabled
					&& ContentRights.SubscriptionPlay == intendedAction)
				{
					log_.Info("Machine has become active as a result of download location " +
						"being requested for a subscription content.");
					EnableLocalHostForDownloads();
				}

				return mediaLocation;
			}
			catch(Exception e)
			{
				log_.Error("Method failed: GetMediaLocation(mnetId=" + mnetId +
					", intendedAction=" + intendedAction, e);
				throw TranslateError(e);
			}
			finally
			{
				log_.Debug("<< GetMediaLocation(mnetId=" + mnetId +
					", intendedAction=" + intendedAction);
			}
		}

		/// <summary>
		/// Update license for this track. When force=false method may not issue
		/// a request to Fulfillment service if local DRM data is current.
		/// </summary>
		[ComVisible(false)] 
		public void UpdateLicense(
			string mnetId, string keyId, ContentRights licenseType, string filePath, bool force, bool checkTranferToPD)
		{
			// Update the root license if necessary. This will refresh the nonce. 
			if(ContentRights.SubscriptionPlay == licenseType)
			{
				UpdateRootLicense(false);
			}
			
			if( !force && !this.Drm.IsLicenseUpdateRequired(licenseType, filePath, keyId, checkTranferToPD) )
			{
				log_.InfoFormat("Track mnetId={0} licenseType={1} doesn't require a new license.",
					mnetId, licenseType);
				return;
			}
			AcquireLeafLicense(mnetId, keyId, licenseType);
			
			// Drm is checked again after the leaf is stored. If a SubscriptionPlay license is
			// still reported as needing an update, the root license is renewed with force, which
			// skips the date check. Example: a root renewed 2 days ago with a 7-day period is
			// skipped at the top but renewed here.
			if(ContentRights.SubscriptionPlay == licenseType 
				&& this.Drm.IsLicenseUpdateRequired(licenseType, filePath, keyId, checkTranferToPD))
			{
				UpdateRootLicense(true);
			}
		}

		/// <summary>
		/// Update license for this track. When force=false method may not issue
		/// a request to Fulfillment service if local DRM data is current.
		/// </summary>
		[ComVisible(true)] 
		public void UpdateLicense(
			string mnetId, string keyId, ContentAction intendedAction, string filePath, bool force, bool checkTranferToPD)
		{
			// COM form: maps the action with ActionToRights and forwards it. Errors are not caught
			// here and reach the caller as AcquireLeafLicense translated them.
			UpdateLicense(mnetId, keyId, ActionToRights(intendedAction), filePath, force, checkTranferToPD);
		}

		[ComVisible(false)]
		public void MakePlayable(string mnetId, string keyId, string filePath, ContentRightsIndicators availableRights)
		{
			try
			{
				log_.DebugFormat(">> MakePlayable(track={0} keyId={1})", mnetId, keyId);

				bool fileExists = File.Exists(filePath);

				// Worked cases. File present, subscriber, hasSubscriptionPlay: SubscriptionPlay.
				// File present with only hasSubscriptionPlay but not a subscriber:
				// PurchaseDownload. File present with only purchase rights: PurchaseDownload. File
				// missing: SubscriptionStream, whatever rights are given. Every case forces the
				// update.
				if(fileExists && (availableRights.hasPurchaseDownload || availableRights.hasSubscriptionPlay))
				{
					if(IsSubscriber && availableRights.hasSubscriptionPlay)
					{
						UpdateLicense(mnetId, keyId, ContentRights.SubscriptionPlay, filePath, true, false);
					}
					else
					{
						UpdateLicense(mnetId, keyId, ContentRights.PurchaseDownload, filePath, true, false);
					}
				}
				else
				{
					UpdateLicense(mnetId, keyId, ContentRights.SubscriptionStream, filePath, true, false);
				}
			}
			finally
			{
				log_.DebugFormat("<< MakePlayable(track={0} keyId={1})", mnetId, keyId);
			}
		}

		/// <summary>
		/// Each Specified flag is set so all five values count as present. The other overload reads
		/// only hasPurchaseDownload and hasSubscriptionPlay.
		/// </summary>
		[ComVisible(false)]
		public void MakePlayable(
			string mnetId, string keyId, string filePath,
			bool hasSampleStream, bool hasNoChargeStream, bool hasSubscriptionPlay,
			bool hasSubscriptionStream, bool hasPurchaseDownload)
		{
			ContentRightsIndicators availableRights = new ContentRightsIndicators();
			availableRights.hasNoChargeStream = hasNoChargeStream;
			availableRights.hasNoChargeStreamSpecified = true;
			availableRights.hasPurchaseDownload = hasPurchaseDownload;
			availableRights.hasPurchaseDownloadSpecified = true;
			availableRights.hasSampleStream = hasSampleStream;
			availableRights.hasSampleStreamSpecified = true;
			availableRights.hasSubscriptionPlay = hasSubscriptionPlay;
			availableRights.hasSubscriptionPlaySpecified = true;
			availableRights.hasSubscriptionStream = hasSubscriptionStream;
			availableRights.hasSubscriptionStreamSpecified = true;

			MakePlayable(mnetId, keyId, filePath, availableRights);
		}

		/// <summary>
		/// Only the Drm instance is released; the session is not logged out and no service call is
		/// made.
		/// </summary>
		public void Dispose()
		{
			if(drm_ != null)
			{
				drm_.Dispose();
				drm_ = null;
			}
		}

		#region private methods

		private void Init()
		{
			try
			{
				log_.Debug(">> Init()");
				retailerId_ = WebServiceManager.Instance.RetailerId;
				
				// Before login the table holds the enabled devices from every unexpired
				// subscription cache under the current user. It is replaced by server data on the
				// first refresh.
				mediaDevicesTable_ = LoadMediaDeviceInfoCollectionForAnonymousUser();
			}
			catch(Exception e)
			{
				log_.Error("Init() failed.", e);
				throw TranslateError(e);
			}
			finally
			{
				log_.Debug("<< Init()");
			}
		}

		/// <summary>
		/// Throws PlatformException with E_LOGIN_REQUIRED whenever the state is anything but
		/// LoggedIn, including LoggingIn.
		/// </summary>
		private void EnsureUserLoggedIn()
		{
			if(!IsLoggedIn)
			{
				throw new PlatformException(PlatformError.E_LOGIN_REQUIRED);
			}
		}

		/// <summary>
		/// BeginInvoke queues DoPostLoginOperations on a thread-pool thread. SetSessionInfo calls
		/// the synchronous form instead.
		/// </summary>
		private void BeginPostLoginOperations(Zenvirel.WebServices.Fulfillment.SessionInfo sessionInfo)
		{
			PostLoginOperationsDelegate doPostLoginOperationsDelegate =
				new PostLoginOperationsDelegate(DoPostLoginOperations);
			doPostLoginOperationsDelegate.BeginInvoke(sessionInfo, null, null);
		}

		/// <summary>
		/// Each step is caught on its own, so a failed root license renewal does not stop usage
		/// reporting. Metering runs only when the server set usageReportingRequired.
		/// </summary>
		private void DoPostLoginOperations(Zenvirel.WebServices.Fulfillment.SessionInfo sessionInfo)
		{
			log_.Debug(">> DoPostLoginOperations");

			try
			{
				UpdateRootLicense(false);
			}
			catch(Exception e)
			{
				log_.Error("Failed to update root license after login.", e);
			}
	
			try
			{
				if(sessionInfo.usageReportingRequired)
				{
					ReportPCMetering();
				}
			}
			catch(Exception e)
			{
				log_.Error("Failed to report PC metering.", e);
			}
			
			log_.Debug("<< DoPostLoginOperations");
		}

		/// <summary>
		/// Makes sure the server has a friendly name for this machine. An entry that already has a
		/// name needs nothing. A missing entry is created as a disabled PC device. The machine name
		/// is then sent to the service, stored in the table and written to the registry; this
		/// single-device write does not refresh cacheTimeStamp.
		/// </summary>
		private void EnsureCurrentMachineIsRegisteredOnTheServer()
		{
			if(mediaDevicesTable_ == null) 
			{
				log_.Warn("EnsureCurrentMachineIsRegisteredOnTheServer failed. " 
					+ "MediaDevicesTable was invalid.");
				return;
			}

			MediaDeviceInfo deviceInfo = null;
			if(mediaDevicesTable_.ContainsKey(machineId_))
			{
				deviceInfo = (MediaDeviceInfo)mediaDevicesTable_[machineId_];
			}
			else
			{
				deviceInfo = new MediaDeviceInfo();
				deviceInfo.deviceType = "PC";
				deviceInfo.deviceId = machineId_;
				deviceInfo.isEnabled = false;
				deviceInfo.isEnabledSpecified = true;
			}

			if(StringUtils.IsNotEmpty(deviceInfo.friendlyName))
			{
				return;
			}

			deviceInfo.friendlyName = Environment.MachineName;
			FulfillmentService.SetMediaDeviceInfo(SessionId, NextMessageId, deviceInfo, null);
			mediaDevicesTable_[machineId_] = deviceInfo;
			StoreMediaDeviceInfo(deviceInfo);
		}

		/// <summary>
		/// Update the root license. Method may not request a root license from
		/// the online service if the license doesn't need renewl and forceUpdate=false.
		/// </summary>
		private void UpdateRootLicense(bool forceUpdate)
		{
			try
			{
				log_.DebugFormat(">> UpdateRootLicense({0})", forceUpdate);
				// The subscriber check applies even when forceUpdate is true.
				if(!isSubscriber_)
				{
					log_.Debug("Root license was not updated because user is not a subscriber.");
					return;
				}
				if(!forceUpdate)
				{
					if(!IsLocalHostDownloadEnabled)
					{
						log_.Debug("Root license was not updated because this machine is not active.");
						return;
					}
					DateTime lastRenewal;
					TimeSpan recommendedRenewalPeriod;
					// Renewal is skipped only when both stored values load and the period is
					// longer than the time since the last renewal. Example: a 7-day period renewed
					// 3 days ago is skipped; one renewed 8 days ago is renewed. A missing or
					// unparsable value always leads to renewal.
					if( LoadRootLicenseLastRenewalDate(out lastRenewal)
						&& LoadRootLicenseRecommendedRenewalPeriod(out recommendedRenewalPeriod)
						&& recommendedRenewalPeriod > DateTime.Now - lastRenewal)
					{
						log_.DebugFormat("Root license appears to be up-to-date. " + 
							"Last update happened on {0}. Recommended renewal is {1} days.", 
							lastRenewal, recommendedRenewalPeriod.TotalDays);
						return;
					}
				}
				AcquireRootLicense();
			}
			finally
			{
				log_.DebugFormat("<< UpdateRootLicense({0})", forceUpdate);
			}
		}

		/// <summary>
		/// Any missing key, missing value or parse failure returns false, which makes the caller
		/// renew. The registry path comes from sessionInfo_.subscriptionId.
		/// </summary>
		private bool LoadRootLicenseRecommendedRenewalPeriod(out TimeSpan recommendedRenewalPeriod)
		{
			recommendedRenewalPeriod = new TimeSpan();
			using (RegistryKey key = 
					  Registry.CurrentUser.OpenSubKey(@"Software\ZenviRel\Subscriptions\" + 
					    this.sessionInfo_.subscriptionId))
			{
				if (key == null) return false;

				string rrrp = key.GetValue("RootLicenseRecommendedRenewalPeriod") as string;
				if (rrrp == null) return false;

				try { recommendedRenewalPeriod = TimeSpan.Parse(rrrp); }
				catch { return false; }
			}
			return true;
		}

		/// <summary>
		/// The date is written with DateTime.ToString and read with DateTime.Parse, both using the
		/// current culture. A change of culture can make parsing fail, which simply forces a
		/// renewal.
		/// </summary>
		private bool LoadRootLicenseLastRenewalDate(out DateTime lastRenewal)
		{
			lastRenewal = new DateTime();
			using (RegistryKey key = 
					 Registry.CurrentUser.OpenSubKey(@"Software\ZenviRel\Subscriptions\" + 
					   this.sessionInfo_.subscriptionId))
			{
				if (key == null) return false;

				string lrd = key.GetValue("RootLicenseLastRenewalDate") as string;
				if (lrd == null) return false;

				try { lastRenewal = DateTime.Parse(lrd); }
				catch { return false; }
			}
			return true;
		}

		/// <summary>
		/// TimeSpan.ToString writes a form like "7.00:00:00" for 168 hours, which TimeSpan.Parse
		/// reads back.
		/// </summary>
		private void StoreRootLicenseRecommendedRenewalPeriod(TimeSpan timeSpan)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(
				@"Software\ZenviRel\Subscriptions\" + this.sessionInfo_.subscriptionId))
			{
				key.SetValue("RootLicenseRecommendedRenewalPeriod", timeSpan.ToString());
			}
		}

		/// <summary>
		/// CreateSubKey opens the key if it exists and creates it otherwise, so the first renewal
		/// also creates the subscription key.
		/// </summary>
		private void StoreRootLicenseLastRenewalDate(DateTime date)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(
				@"Software\ZenviRel\Subscriptions\" + this.sessionInfo_.subscriptionId))
			{
				key.SetValue("RootLicenseLastRenewalDate", date.ToString());
			}
		}

		/// <summary>
		/// Load a device information hashtable from the registry under the
		/// current user's hive. Return null if no such information was found in the registry.
		/// </summary>
		private Hashtable LoadMediaDeviceInfoCollection(string subscriptionId)
		{
			try 
			{
				string keyName = @"Software\ZenviRel\Subscriptions\" + 
					subscriptionId + @"\Devices";
				using(RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, false))
				{
					if(key == null)
					{
						log_.Debug("Registry key \"" + keyName + "\" was not found under \"HKCU\".");
						return null;
					}
					log_.Debug("Loading device information from the registry under HKCU: " + keyName);

					// A missing or unparsable timestamp throws, and the outer catch then returns
					// null as if there were no cache.
					object cacheTimeStamp = key.GetValue("cacheTimeStamp");
					
					DateTime cachedDate = DateTime.Parse(cacheTimeStamp.ToString());
					TimeSpan cacheLifeTime = DateTime.Now - cachedDate;
					// Example: a cache stamped 8 days ago is older than the 7-day period, so the
					// whole Devices subtree is deleted and null is returned.
					if(cacheLifeTime > cacheExpirationPeriod_)
					{
						log_.Info("Device information for subscriptionId=\"" + subscriptionId +
							"\" was found in the registry but has expired.");
						key.Close();
						try
						{
							Registry.CurrentUser.DeleteSubKeyTree(keyName);
						}
						catch {}
						
						return null;
					}

					Hashtable mediaDeviceInfoCollection = new Hashtable();

					string[] subKeyNames = key.GetSubKeyNames();
					// Each subkey name is a device id. Values are read as strings; isEnabled was
					// written from a bool, so it holds "True" or "False", which bool.Parse
					// accepts. One unreadable device makes the whole load return null.
					foreach(string deviceId in subKeyNames)
					{
						MediaDeviceInfo mediaDeviceInfo = new MediaDeviceInfo();

						using(RegistryKey deviceKey = key.OpenSubKey(deviceId))
						{
							mediaDeviceInfo.deviceId = deviceId;
							mediaDeviceInfo.deviceType = deviceKey.GetValue("deviceType") as string;
							mediaDeviceInfo.friendlyName = deviceKey.GetValue("fiendlyName", null) as string;
							mediaDeviceInfo.isEnabled = 
								bool.Parse(deviceKey.GetValue("isEnabled") as string);
							mediaDeviceInfo.createdDate =
								DateTime.Parse(deviceKey.GetValue("createdDate") as string);
							mediaDeviceInfo.lastUpdatedDate =
								DateTime.Parse(deviceKey.GetValue("lastUpdatedDate") as string);
							log_.Debug("Device infor loaded: name=" + mediaDeviceInfo.deviceId +
								", deviceType=" + mediaDeviceInfo.deviceType + 
								", friendlyName=" + mediaDeviceInfo.friendlyName + 
								", enabled=" + mediaDeviceInfo.isEnabled + 
								", createdDate=" + mediaDeviceInfo.createdDate + 
								", lastUpdatedDate=" + mediaDeviceInfo.lastUpdatedDate);
						}
						mediaDeviceInfoCollection[deviceId] = mediaDeviceInfo;
					}
					log_.Info("Device information has been loaded from the registry cache. " +
						"Remaining time for cache expiration is " + (cacheExpirationPeriod_ - cacheLifeTime));
					return mediaDeviceInfoCollection;
				}
			}
			catch 
			{
				return null;
			}
		}

		/// <summary>
		/// Load a device information hashtable from the registry under all users' hives.
		/// </summary>
		private Hashtable LoadMediaDeviceInfoCollectionForAnonymousUser()
		{
			// Only the current user's Subscriptions key is read. The result is never null: a
			// failure part-way returns the devices collected so far.
			Hashtable enabledDevices = new Hashtable();
			try 
			{
				using(RegistryKey subscriptionsKey = Registry.CurrentUser.OpenSubKey(@"Software\ZenviRel\Subscriptions", false))
				{
					if(subscriptionsKey != null)
					{
						foreach(string subscriptionId in subscriptionsKey.GetSubKeyNames())
						{
							Hashtable mediaDevices = LoadMediaDeviceInfoCollection(
								subscriptionId);
							if(mediaDevices != null)
							{
								foreach(MediaDeviceInfo mediaDevice in mediaDevices.Values)
								{
									if(mediaDevice.isEnabled)
									{
										// Only enabled devices are kept. When the same device id
										// appears under several subscriptions, the subscription
										// enumerated last wins.
										enabledDevices[mediaDevice.deviceId] = mediaDevice;
									}
								}
							}
						}
					}
				}
			} 
			catch 
			{
			}
			return enabledDevices;
		}

		/// <summary>
		/// Every device is rewritten, then cacheTimeStamp is set to now, which restarts the 7-day
		/// expiry window.
		/// </summary>
		private void StoreMediaDeviceInfoCollection(Hashtable mediaDevices)
		{
			foreach(MediaDeviceInfo mediaDeviceInfo in mediaDevices.Values)
			{
				StoreMediaDeviceInfo(mediaDeviceInfo);
			}
			using(RegistryKey key = Registry.CurrentUser.CreateSubKey(
					  @"Software\ZenviRel\Subscriptions\" + 
					    this.sessionInfo_.subscriptionId + @"\Devices"))
			{
				key.SetValue("cacheTimeStamp", DateTime.Now.ToString());
			}
		}

		/// <summary>
		/// friendlyName is written only when it is non-null; the value name "fiendlyName" matches
		/// the one the loader reads. Dates are written in current-culture form for DateTime.Parse.
		/// </summary>
		private void StoreMediaDeviceInfo(MediaDeviceInfo mediaDeviceInfo)
		{
			using(RegistryKey key = Registry.CurrentUser.CreateSubKey(
					  @"Software\ZenviRel\Subscriptions\" + 
					    this.sessionInfo_.subscriptionId + @"\Devices\" + mediaDeviceInfo.deviceId))
			{
				key.SetValue("deviceType", mediaDeviceInfo.deviceType);
				if(mediaDeviceInfo.friendlyName != null)
				{
					key.SetValue("fiendlyName", mediaDeviceInfo.friendlyName);
				}
				key.SetValue("isEnabled", mediaDeviceInfo.isEnabled);
				key.SetValue("createdDate", mediaDeviceInfo.createdDate.ToString());
				key.SetValue("lastUpdatedDate", mediaDeviceInfo.lastUpdatedDate.ToString());
			}
		}
		
		/// <summary>
		/// Download and CopyToPD both map to SubscriptionPlay, and Stream maps to
		/// SubscriptionStream. Any value not listed falls back to SampleStream.
		/// </summary>
		private static ContentRights ActionToRights(ContentAction intendedAction)
		{
			ContentRights rights = ContentRights.SampleStream;
			switch(intendedAction)
			{
				case ContentAction.Sample:
					rights = ContentRights.SampleStream;
					break;
				case ContentAction.NoChargeStream:
					rights = ContentRights.NoChargeStream;
					break;
				case ContentAction.Stream:
					rights = ContentRights.SubscriptionStream;
					break;
				case ContentAction.Download:
					rights = ContentRights.SubscriptionPlay;
					break;
				case ContentAction.CopyToPD:
					rights = ContentRights.SubscriptionPlay;
					break;
				case ContentAction.Own:
					rights = ContentRights.PurchaseDownload;
					break;
			}
			return rights;
		}

		/// <summary>
		/// Does nothing when the state is unchanged, so PropertyChanged fires only on real
		/// transitions; resetting an already logged-out session raises nothing.
		/// </summary>
		private void SetLoginState(LoginState state)
		{
			if(state == loginState_)
			{
				return;
			}
			log_.Info("Login state has changed: " + loginState_ + " => " + state);
			loginState_ = state;
			FirePropertyChanged(new PropertyChangedEventArgs("LoginState"));
		}

		/// <summary>
		/// The fields are assigned only after the service call returns, so a failure leaves them as
		/// they were. The error is translated and thrown; Refresh catches it.
		/// </summary>
		private void GetAccountInfo()
		{
			try
			{
				log_.Debug(">> GetAccountInfo()");
				AccountInfo accountInfo = FulfillmentService.GetAccountInfo(
					SessionId, 
					NextMessageId,
					false,
					null);
				machineDeactivationCount_ = accountInfo.machineDeactivationCount;
				machineDeactivationLimit_ = accountInfo.machineDeactivationLimit;
				// Any offer type other than NotSpecified counts as a subscription.
				isSubscriber_ = (accountInfo.offerType != OfferType.NotSpecified);
				hasPortableSubscription_ = accountInfo.isPortableSubscription;
				log_.Info("Subscription = " + isSubscriber_);
				log_.Info("Portable = " + hasPortableSubscription_);
			}
			catch(Exception e)
			{
				log_.Error("GetAccountInfo failed.", e);
				throw TranslateError(e);
			}
			finally
			{
				log_.Debug("<< GetAccountInfo()");
			}
		}

		private void RefreshMediaDevicesTable()
		{
			try
			{
				log_.Debug(">> RefreshMediaDevicesTable()");
				// A session is required; without one the throw is caught below, logged and
				// rethrown.
				EnsureUserLoggedIn();
				MediaDeviceInfo[] mediaDevices = FulfillmentService.ListMediaDevices(SessionId, NextMessageId, false, null);
				log_.Info("Loaded up-to-date device information from the server.");
				// A new table replaces the old one only after the service returned, so a failed
				// call keeps the previous contents. Devices the server no longer lists drop out of
				// memory.
				mediaDevicesTable_ = new Hashtable();
				foreach(MediaDeviceInfo deviceInfo in mediaDevices)
				{
					mediaDevicesTable_[deviceInfo.deviceId] = deviceInfo;
				}
				log_.Info("Local host is " + 
					(IsLocalHostDownloadEnabled ? "enabled" : "disabled") +
					" for downloads.");

				StoreMediaDeviceInfoCollection(mediaDevicesTable_);
			}
			catch(Exception e)
			{
				log_.Error("RefreshMediaDevicesTable failed.", e);
				throw TranslateError(e);
			}
			finally
			{
				log_.Debug("<< RefreshMediaDevicesTable()");
			}
		}

		/// <summary>
		/// Requires a session. The steps run in order: fetch, store through Drm, then record the
		/// renewal date and period.
		/// </summary>
		private void AcquireRootLicense()
		{
			try
			{
				log_.Debug(">> AcquireRootLicense()");
				EnsureUserLoggedIn();
				WMRootLicense response;

				try
				{
					response = FulfillmentService.WMGetRootLicense(
						SessionId,
						NextMessageId,
						this.Drm.DrmClientInfo,
						null);
					log_.InfoFormat("Received root license.");
				}
				catch(Exception e)
				{
					log_.Error("Failed to receive a root license.", e);
					throw TranslateError(e);
				}

				try
				{
					this.Drm.StoreLicense(response.license);
					log_.InfoFormat("Stored root license.");
					
					// The date and period are written only after the license is stored, so a
					// storage failure leaves the old values and the next unforced check renews
					// again. Example: 168 recommended hours become a period of 7.00:00:00.
					StoreRootLicenseLastRenewalDate(DateTime.Now);
					StoreRootLicenseRecommendedRenewalPeriod(
						TimeSpan.FromHours(response.recommendedRenewalPeriodInHours));
				}
				catch(Exception e)
				{
					log_.Error("Failed to store root license.", e);
					throw TranslateError(e);
				}
			}
			finally
			{
				log_.Debug("<< AcquireRootLicense()");
			}
		}

		private void AcquireLeafLicense(string mnetId, string keyId, ContentRights licenseType)
		{
			try
			{
				log_.DebugFormat(">> AcquireLeafLicense(track={0} type={1} keyId={2})", mnetId, licenseType, keyId);

				// The same free-content exemption as GetMediaLocation applies: sample and
				// no-charge licenses do not need a session.
				if(	licenseType != ContentRights.SampleStream && 
					licenseType != ContentRights.NoChargeStream)
				{
					EnsureUserLoggedIn();					
				}
				
				WMLeafLicense response = null;

				try
				{
					response = FulfillmentService.WMGetLeafLicense(
						SessionId,
						NextMessageId,
						this.Drm.DrmClientInfo,
						keyId, licenseType,
						null);
					log_.InfoFormat("Received leaf license: track={0} type={1} keyId={2}", mnetId, licenseType, keyId);
				}
				catch(Exception e)
				{
					log_.Error(string.Format(CultureInfo.CurrentCulture,
						"Failed to received leaf license for track={0} type={1} keyId={2}", 
						mnetId, licenseType, keyId), e);
					throw TranslateError(e);
				}

				try
				{
					this.Drm.StoreLicense(response.license);
					log_.InfoFormat("Stored leaf license: track={0} type={1} keyId={2}", mnetId, licenseType, keyId);
				}
				catch(Exception e)
				{
					log_.Error(string.Format(CultureInfo.CurrentCulture, 
						"Failed to store the leaf license: track={0} type={1} keyId={2}", 
						mnetId, licenseType, keyId), e);
					throw TranslateError(e);
				}
				// Storing a SubscriptionPlay leaf license also marks this machine enabled locally.
				if(!IsLocalHostDownloadEnabled
					&& ContentRights.SubscriptionPlay == licenseType)
				{
					log_.Info("Machine has become active as a result of a leaf license request " +
						"for a subscription content.");
					EnableLocalHostForDownloads();
				}
			}
			finally
			{
				log_.DebugFormat("<< AcquireLeafLicense(track={0} type={1} keyId={2})", mnetId, licenseType, keyId);
			}
		}

		/// <summary>
		/// Follows the same read, report, reset, then acknowledge-if-nonzero sequence as
		/// ReportDeviceMetering, using the session's metering certificate.
		/// </summary>
		private void ReportPCMetering()
		{
			log_.Debug(">> ReportPCMetering()");
			try
			{
				string meteringData = this.Drm.GetPCUsageData(sessionInfo_.usageMeteringCertificate);
				log_.InfoFormat("Retrieved PC usage from this machine.");
				WMReportUsageResponse response = FulfillmentService.WMReportPCUsage(
					SessionId, NextMessageId, meteringData, null);
				log_.InfoFormat("Reported PC usage to ZenviRel. {0} items reported.", response.reportedItemsCount);
				this.Drm.ResetPCUsageData(response.usageMeteringResponse);
				log_.InfoFormat("PC usage has been reset in this machine.");
				if(response.reportedItemsCount > 0)
				{
					FulfillmentService.WMReportUsageAcknowledge(SessionId, NextMessageId, response.reportId, null);
					log_.InfoFormat("Acknowledged PC usage report to ZenviRel.");
				}
			}
			catch(Exception e)
			{
				log_.Error("Failed to report PC usage.", e);
				throw TranslateError(e);
			}
			finally
			{
				log_.Debug("<< ReportPCMetering()");
			}
		}

		/// <summary>
		/// SOAP faults become PlatformException; when the code is E_LOGIN_REQUIRED, the session is
		/// cleared before the exception is returned. Other exceptions are returned unchanged for
		/// the caller to throw.
		/// </summary>
		internal Exception TranslateError(Exception exception)
		{
			if(exception is SoapException)
			{
				PlatformException e = new PlatformException((SoapException)exception);
				if(e.ErrorCode == PlatformError.E_LOGIN_REQUIRED)
				{
					ResetSessionInfo();
				}
				return e;
			}
			return exception;
		}

		#endregion

		/// <summary>
		/// Returns a new GUID on every read, so each service call carries a distinct message id,
		/// and two reads never match.
		/// </summary>
		private string NextMessageId
		{
			get { return Guid.NewGuid().ToString(); }
		}

		protected virtual void FirePropertyChanged(PropertyChangedEventArgs args)
		{
			// Copying the delegate to a local first means a handler removed after the null check
			// cannot cause a null call.
			PropertyChangedEventHandler eventHandler = PropertyChanged;
			if(eventHandler != null)
			{
				eventHandler(this, args);
			}
		}

		/// <summary>
		/// Has the same signature as DoPostLoginOperations so BeginPostLoginOperations can invoke
		/// it asynchronously.
		/// </summary>
		private delegate void PostLoginOperationsDelegate(Zenvirel.WebServices.Fulfillment.SessionInfo sessionInfo);

		/// <summary>
		/// Sent with every GetMediaLocation request; nothing in this class assigns them.
		/// </summary>
		private string assetGroupCode_ = string.Empty;
		private string assetCode_ = string.Empty;
		const string DefaultRetailerId = "RT";
		/// <summary>
		/// Holds "RT" until either Init reads the value kept by WebServiceManager.
		/// </summary>
		private string retailerId_ = DefaultRetailerId;		
		private bool isSubscriber_ = false;
		private bool hasPortableSubscription_ = false;
		/// <summary>
		/// Guards sessionInfo_, cacheUrl_, machineId_ and reads of the login state.
		/// </summary>
		private object syncObject_ = new object();
		private LoginState loginState_ = LoginState.LoggedOut;		
		private Zenvirel.WebServices.Fulfillment.SessionInfo sessionInfo_;
		private string cacheUrl_;
		private string machineId_;
		/// <summary>
		/// Registry device caches older than this are deleted when they are loaded.
		/// </summary>
		private TimeSpan cacheExpirationPeriod_ = TimeSpan.FromDays(7);
		private Drm drm_;
		private static ILog log_ = LogManager.GetLogger("UserSession");
		/// <summary>
		/// Maps device id to MediaDeviceInfo. It is filled from the registry at construction,
		/// replaced from the server on refresh, and null only if Init failed.
		/// </summary>
		private Hashtable mediaDevicesTable_;
		private int machineDeactivationCount_;
		private int machineDeactivationLimit_;
	}
}
