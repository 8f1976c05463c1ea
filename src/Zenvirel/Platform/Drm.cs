using System;
using System.Runtime.InteropServices;
using WMHelperLib;
using Zenvirel.WebServices.Fulfillment;

namespace Zenvirel.Platform
{
	/// <summary>
	/// Windows Media DRM as the user session uses it, through the DRM helper COM server.
	/// </summary>
	public class Drm : IDisposable
	{
		private IWMHelper helper_ = new WMHelperClass();

		public string GetMachineId()
		{
			return helper_.GetMachineId();
		}

		/// <summary>
		/// A portable device as the fulfillment service knows it, not yet enabled.
		/// </summary>
		public MediaDeviceInfo GetMediaDeviceInfo(string deviceName)
		{
			MediaDeviceInfo deviceInfo = new MediaDeviceInfo();
			deviceInfo.deviceId = helper_.GetDeviceId(deviceName);
			deviceInfo.deviceType = "PD";
			return deviceInfo;
		}

		public IWMDeviceUsageData GetDeviceUsageData(string deviceCanonicalName, string usageMeteringCertificate)
		{
			return helper_.GetDeviceUsageData(deviceCanonicalName, usageMeteringCertificate);
		}

		public void ResetDeviceUsageData(string deviceCanonicalName, string usageMeteringResponse)
		{
			helper_.ResetDeviceUsageData(deviceCanonicalName, usageMeteringResponse);
		}

		public bool IsLicenseUpdateRequired(ContentRights rights, string filePath, string keyId, bool checkTransferToPD)
		{
			return helper_.IsLicenseUpdateRequired(keyId, rights.ToString(), filePath, checkTransferToPD);
		}

		/// <summary>
		/// This machine's DRM system info, sent with every licence request.
		/// </summary>
		public WMClientDrmInfo DrmClientInfo
		{
			get
			{
				WMClientDrmInfo drmInfo = new WMClientDrmInfo();
				drmInfo.systemInfo = helper_.GetSystemInfo();
				return drmInfo;
			}
		}

		public void StoreLicense(string license)
		{
			helper_.StoreLicense(license);
		}

		public string GetPCUsageData(string usageMeteringCertificate)
		{
			return helper_.GetPCUsageData(usageMeteringCertificate);
		}

		public void ResetPCUsageData(string usageMeteringResponse)
		{
			helper_.ResetPCUsageData(usageMeteringResponse);
		}

		public void Dispose()
		{
			if(helper_ != null && Marshal.IsComObject(helper_))
			{
				Marshal.ReleaseComObject(helper_);
			}
			helper_ = null;
		}
	}
}
