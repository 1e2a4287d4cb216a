// Stand-ins for the host program's contracts (TORTAVIA.NetView.Module) and for the management
// server behind the client's DataService.Proxy (TORTAVIA.NetView.Proxy), kept in memory.
namespace TORTAVIA.NetView.Module
{
    public interface IVerifyLoginInfo
    {
        bool VerifyLoginInfo(string cmsIP, int cmsPort, string userName, string pswd, string routeName);
        int VerificationTypeCode { get; }
        string VerificationTypeText { get; }
    }

    public class TORTAVIANeedRestartException : System.Exception
    {
        public TORTAVIANeedRestartException(string message) : base(message) { }
    }
}

namespace TORTAVIA.NetView.Proxy
{
    using System.Collections.Generic;

    public static class DataService
    {
        public static readonly ServerProxy Proxy = new ServerProxy();
    }

    public class ServerProxy
    {
        public const int WrongLogin = -536861950;
        public const int MACNotBound = -536861917;
        public const int BoundToOtherMAC = -536861916;

        public Dictionary<string, string> Accounts { get; } = new Dictionary<string, string>();
        public Dictionary<string, string> MACBindings { get; } = new Dictionary<string, string>();

        // bindMAC 1 binds macAddress to a user not yet bound; IP, port and route are not used.
        public int InitSessionEx(string cmsIP, int cmsPort, string userName, string pswd, string routeName,
            int clientType, int verificationType, string macAddress, string extraInfo, int bindMAC)
        {
            string password, boundMAC;
            if (!Accounts.TryGetValue(userName, out password) || password != pswd)
            {
                return WrongLogin;
            }
            if (MACBindings.TryGetValue(userName, out boundMAC))
            {
                return boundMAC == macAddress ? 0 : BoundToOtherMAC;
            }
            if (bindMAC == 1)
            {
                MACBindings[userName] = macAddress;
                return 0;
            }
            return MACNotBound;
        }

        public string GetErrorMessage(int code)
        {
            switch (code)
            {
                case WrongLogin: return "The user name or the password is wrong.";
                case BoundToOtherMAC: return "The user is bound to another computer's MAC address.";
                default: return "The server answered with error " + code + ".";
            }
        }
    }
}
