// Stand-in for System.Management (WMI, a Windows service): answers the one query this module
// makes, Win32_NetworkAdapterConfiguration, with the adapters that NetworkInterface reports.
// Its objects hold no handles, so Dispose has nothing to release.
namespace System.Management
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.NetworkInformation;

    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString) { }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection adapters = new ManagementObjectCollection();
            adapters.AddRange(NetworkInterface.GetAllNetworkInterfaces().Select(adapter => new ManagementObject(adapter)));
            return adapters;
        }

        public void Dispose() { }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose() { }
    }

    public class ManagementObject : IDisposable
    {
        private readonly NetworkInterface adapter;

        public ManagementObject(NetworkInterface adapter) { this.adapter = adapter; }

        public void Dispose() { }

        public object this[string propertyName]
        {
            get
            {
                if (propertyName == "IPEnabled")
                {
                    return adapter.OperationalStatus == OperationalStatus.Up && adapter.GetIPProperties().UnicastAddresses.Count > 0;
                }
                // An adapter without a MAC, as the loopback, reports none or all zeros.
                byte[] address = adapter.GetPhysicalAddress().GetAddressBytes();
                return address.All(part => part == 0) ? null : string.Join(":", address.Select(part => part.ToString("X2")));
            }
        }
    }
}
