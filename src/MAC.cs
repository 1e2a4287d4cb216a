/*
 * Reads this machine's MAC address and supplies the localized texts for MAC-address login
 * verification. MACString fetches each text from ResourceService by key every time a property is
 * read. ResourceRegister registers the assembly's "MAC.StringResources" strings and records that
 * it has done so, and Verification's static constructor checks that flag before any text is used.
 * GetFirstMacAddress asks WMI for the network adapter configurations and returns the first usable
 * address, or an empty string.
 */
#pragma warning disable 1591

namespace MAC
{
    using System.Management;
    using ICSharpCode.Core;
    using TORTAVIA.NetView.Module;

    public static class MACString
    {
        /// <summary>
        /// Each property reads its text from ResourceService on every access and caches nothing.
        /// </summary>
        public static string BandSuccessful
        { 
            get { return global::ICSharpCode.Core.ResourceService.GetString("TORTAVIA.NetView.Zxvnms.Login.VerificationType.MAC.BandSuccessful"); } 
        }

        public static string GetMACError
        { 
            get { return global::ICSharpCode.Core.ResourceService.GetString("TORTAVIA.NetView.Zxvnms.Login.VerificationType.MAC.GetMACError"); } 

        }

        public static string MAC
        { 
            get { return global::ICSharpCode.Core.ResourceService.GetString("TORTAVIA.NetView.Zxvnms.Login.VerificationType.MAC.MAC"); } 
        }

        public static string QuitLogin 
        { 
            get { return global::ICSharpCode.Core.ResourceService.GetString("TORTAVIA.NetView.Zxvnms.Login.VerificationType.MAC.QuitLogin"); } 
        }

        public static string WhetherBand 
        {
            get { return global::ICSharpCode.Core.ResourceService.GetString("TORTAVIA.NetView.Zxvnms.Login.VerificationType.MAC.WhetherBand"); } 
        }
    }

    public class MAC
    {
        /// <summary>
        /// Returns the MAC of the first adapter, in WMI enumeration order, that has IP enabled and
        /// a non-null MacAddress. It returns an empty string when no adapter qualifies, and
        /// Verification rejects the login in that case.
        /// </summary>
        public static string GetFirstMacAddress()
        {
            string strMacAddress = string.Empty;
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            using ManagementObjectCollection moc = searcher.Get();
            foreach (ManagementObject mo in moc)
            {
                // Disposes every adapter object when its iteration ends, including the one that is
                // current when the loop breaks.
                using (mo)
                {
                    // The bool cast expects IPEnabled to be present as a boolean. Adapters without
                    // a MAC are skipped.
                    if ((bool)mo["IPEnabled"] && mo["MacAddress"] != null)
                    {
                        strMacAddress = (string)mo["MacAddress"];
                        break;
                    }
                }
            }
            return strMacAddress;
        }
    }

    public class ResourceRegister
    {
        /// <summary>
        /// Set only after RegisterStrings returns, so a registration that throws leaves it false.
        /// </summary>
        public static bool IsResourceRegistered = false;

        /// <summary>
        /// 资源注册
        /// </summary>
        public static void RegisterResource()
        {
            ResourceService.RegisterStrings("MAC.StringResources", typeof(ResourceRegister).Assembly);
            IsResourceRegistered = true;
        }
    }
}
#pragma warning restore 1591
