// Stand-in for the native Windows Media DRM helper COM server (the interop coclass
// WMHelperClass), which these machines lack. It is compiled into the library in its place and
// keeps licences and usage in memory for the process, in the text formats that the stand-in back
// end issues: ROOT|<subscriptionId>|<machineId> and LEAF|<keyId>|<rights>|<machineId>.
namespace WMHelperLib
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Keeps licences and usage records in static lists shared by every instance in the process and
    /// guarded by one lock, while each instance has its own connection points and event providers.
    /// StoreLicense splits a licence on '|' and accepts only the ROOT or LEAF form whose last field
    /// equals GetMachineId, a GUID made from an MD5 hash of the machine and user names. It raises
    /// OnBegin and OnEnd once per instance and records a leaf's key id as PC usage. Device usage
    /// lists each distinct key id whose rights allow transfer, less those reset for that device.
    /// Events reach the sinks that the interop event providers advise through FindConnectionPoint.
    /// </summary>
    public class WMHelperClass : IWMHelper, _IWMHelperLogEvents_Event, _IWMIndividualizationEvents_Event, UCOMIConnectionPointContainer
    {
        public const string Name = "WMHelper stand-in";

        // The licence store and usage are the machine's, shared by every helper in the process.
        private static readonly object store_ = new object();
        private static readonly List<string[]> leafLicenses_ = new List<string[]>();
        private static readonly List<string> pcUsage_ = new List<string>();
        private static readonly Dictionary<string, List<string>> deviceUsageReset_ = new Dictionary<string, List<string>>();

        private readonly Dictionary<Guid, ConnectionPoint> connectionPoints_ = new Dictionary<Guid, ConnectionPoint>();
        private _IWMHelperLogEvents_Event logEvents_;
        private _IWMIndividualizationEvents_Event individualizationEvents_;
        private bool individualized_;

        public string GetMachineId()
        {
            return IdFromName(Environment.MachineName + "\\" + Environment.UserName);
        }

        public string GetDeviceId(string deviceName)
        {
            return IdFromName(deviceName);
        }

        public string GetSystemInfo()
        {
            return GetMachineId();
        }

        public void StoreLicense(string license)
        {
            string[] parts = (license ?? string.Empty).Split('|');
            bool isRoot = parts[0] == "ROOT" && parts.Length == 3;
            bool isLeaf = parts[0] == "LEAF" && parts.Length == 4;
            if (!(isRoot || isLeaf))
            {
                throw new COMException("Unrecognized licence format.", unchecked((int)0x80070057));
            }
            if (parts[parts.Length - 1] != GetMachineId())
            {
                throw new COMException("The licence was issued for another machine.", unchecked((int)0x80070057));
            }
            if (!individualized_)
            {
                individualized_ = true;
                Raise<_IWMIndividualizationEvents>(sink => sink.OnBegin());
                Raise<_IWMIndividualizationEvents>(sink => sink.OnEnd());
            }
            if (isLeaf)
            {
                lock (store_)
                {
                    leafLicenses_.Add(parts);
                    pcUsage_.Add(parts[1]);
                }
            }
            Raise<_IWMHelperLogEvents>(sink => sink.OnLogMessage("Licence stored: " + license));
        }

        public bool IsLicenseUpdateRequired(string keyId, string rights, string filePath, bool checkTransferToPD)
        {
            if (checkTransferToPD && !AllowsTransfer(rights))
            {
                return true;
            }
            lock (store_)
            {
                return !leafLicenses_.Exists(leaf => leaf[1] == keyId && leaf[2] == rights);
            }
        }

        public string GetPCUsageData(string usageMeteringCertificate)
        {
            EnsureCertificate(usageMeteringCertificate);
            lock (store_)
            {
                return string.Join(";", pcUsage_.ToArray());
            }
        }

        public void ResetPCUsageData(string usageMeteringResponse)
        {
            lock (store_)
            {
                foreach (string keyId in Entries(usageMeteringResponse))
                {
                    pcUsage_.Remove(keyId);
                }
            }
            Raise<_IWMHelperLogEvents>(sink => sink.OnLogMessage("PC usage reset: " + usageMeteringResponse));
        }

        public IWMDeviceUsageData GetDeviceUsageData(string deviceCanonicalName, string usageMeteringCertificate)
        {
            EnsureCertificate(usageMeteringCertificate);
            List<string> entries = new List<string>();
            lock (store_)
            {
                List<string> reset;
                deviceUsageReset_.TryGetValue(deviceCanonicalName, out reset);
                foreach (string[] leaf in leafLicenses_)
                {
                    if (AllowsTransfer(leaf[2]) && (reset == null || !reset.Contains(leaf[1])) && !entries.Contains(leaf[1]))
                    {
                        entries.Add(leaf[1]);
                    }
                }
            }
            return new DeviceUsageData(string.Join(";", entries.ToArray()), GetDeviceId(deviceCanonicalName));
        }

        public void ResetDeviceUsageData(string deviceCanonicalName, string usageMeteringResponse)
        {
            lock (store_)
            {
                List<string> reset;
                if (!deviceUsageReset_.TryGetValue(deviceCanonicalName, out reset))
                {
                    deviceUsageReset_[deviceCanonicalName] = reset = new List<string>();
                }
                reset.AddRange(Entries(usageMeteringResponse));
            }
            Raise<_IWMHelperLogEvents>(sink => sink.OnLogMessage("Device usage reset for " + deviceCanonicalName + ": " + usageMeteringResponse));
        }

        // The events go through the interop part's event providers, as the CLR does for a COM
        // object: each handler becomes a sink advised on this object's connection point.
        public event _IWMHelperLogEvents_OnLogMessageEventHandler OnLogMessage
        {
            add { LogEvents.OnLogMessage += value; }
            remove { LogEvents.OnLogMessage -= value; }
        }

        public event _IWMIndividualizationEvents_OnBeginEventHandler OnBegin
        {
            add { IndividualizationEvents.OnBegin += value; }
            remove { IndividualizationEvents.OnBegin -= value; }
        }

        public event _IWMIndividualizationEvents_OnEndEventHandler OnEnd
        {
            add { IndividualizationEvents.OnEnd += value; }
            remove { IndividualizationEvents.OnEnd -= value; }
        }

        private _IWMHelperLogEvents_Event LogEvents
        {
            get
            {
                lock (connectionPoints_)
                {
                    return logEvents_ ?? (logEvents_ = new _IWMHelperLogEvents_EventProvider(this));
                }
            }
        }

        private _IWMIndividualizationEvents_Event IndividualizationEvents
        {
            get
            {
                lock (connectionPoints_)
                {
                    return individualizationEvents_ ?? (individualizationEvents_ = new _IWMIndividualizationEvents_EventProvider(this));
                }
            }
        }

        /// <summary>
        /// One connection point for each event interface that a provider asks for.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            lock (connectionPoints_)
            {
                ConnectionPoint connectionPoint;
                if (!connectionPoints_.TryGetValue(riid, out connectionPoint))
                {
                    connectionPoints_[riid] = connectionPoint = new ConnectionPoint(this, riid);
                }
                ppCP = connectionPoint;
            }
        }

        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        private void Raise<TSink>(Action<TSink> call) where TSink : class
        {
            List<object> sinks = new List<object>();
            lock (connectionPoints_)
            {
                foreach (ConnectionPoint connectionPoint in connectionPoints_.Values)
                {
                    sinks.AddRange(connectionPoint.Sinks);
                }
            }
            foreach (object sink in sinks)
            {
                if (sink is TSink)
                {
                    call((TSink)sink);
                }
            }
        }

        private static bool AllowsTransfer(string rights)
        {
            return rights == "SubscriptionPlay" || rights == "PurchaseDownload";
        }

        private static void EnsureCertificate(string usageMeteringCertificate)
        {
            if (string.IsNullOrEmpty(usageMeteringCertificate))
            {
                throw new COMException("The metering certificate is empty.", unchecked((int)0x80070057));
            }
        }

        private static string[] Entries(string usageMeteringResponse)
        {
            return (usageMeteringResponse ?? string.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string IdFromName(string name)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).ToString("B");
            }
        }

        private class DeviceUsageData : IWMDeviceUsageData
        {
            private readonly string usageMeteringData_;
            private readonly string serialNumber_;

            public DeviceUsageData(string usageMeteringData, string serialNumber)
            {
                usageMeteringData_ = usageMeteringData;
                serialNumber_ = serialNumber;
            }

            public string UsageMeteringData { get { return usageMeteringData_; } }
            public string Manufacturer { get { return Name; } }
            public string SerialNumber { get { return serialNumber_; } }
        }

        private class ConnectionPoint : UCOMIConnectionPoint
        {
            private readonly WMHelperClass container_;
            private readonly Guid iid_;
            private readonly Dictionary<int, object> sinks_ = new Dictionary<int, object>();
            private int lastCookie_;

            public ConnectionPoint(WMHelperClass container, Guid iid)
            {
                container_ = container;
                iid_ = iid;
            }

            public object[] Sinks
            {
                get { lock (sinks_) { return new List<object>(sinks_.Values).ToArray(); } }
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = iid_;
            }

            public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC)
            {
                ppCPC = container_;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                lock (sinks_)
                {
                    pdwCookie = ++lastCookie_;
                    sinks_[pdwCookie] = pUnkSink;
                }
            }

            public void Unadvise(int dwCookie)
            {
                lock (sinks_)
                {
                    sinks_.Remove(dwCookie);
                }
            }

            public void EnumConnections(out UCOMIEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }
        }
    }
}
