namespace WMHelperLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The DRM helper's interface, with the members that Drm calls. Rights are passed by the name
    /// of the fulfillment service's ContentRights member.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWMHelper
    {
        string GetMachineId();
        string GetDeviceId(string deviceName);
        string GetSystemInfo();
        void StoreLicense(string license);
        bool IsLicenseUpdateRequired(string keyId, string rights, string filePath, bool checkTransferToPD);
        string GetPCUsageData(string usageMeteringCertificate);
        void ResetPCUsageData(string usageMeteringResponse);
        IWMDeviceUsageData GetDeviceUsageData(string deviceCanonicalName, string usageMeteringCertificate);
        void ResetDeviceUsageData(string deviceCanonicalName, string usageMeteringResponse);
    }

    /// <summary>
    /// A portable device's usage, as read for a usage report.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWMDeviceUsageData
    {
        string UsageMeteringData { get; }
        string Manufacturer { get; }
        string SerialNumber { get; }
    }
}
