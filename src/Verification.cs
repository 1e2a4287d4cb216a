/*
 * Verifies a login by binding the account to this machine's MAC address. VerifyLoginInfo reads the
 * MAC and opens a session with binding off. If the server answers with NeedMACBand, it asks the
 * user and retries with binding on. A success returns true, and every other outcome throws. The
 * static constructor registers the string resources once, before any MACString text is shown.
 */
#pragma warning disable 1591

using MAC;
using ICSharpCode.Core;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Proxy;

namespace MAC
{
    public class Verification : IVerifyLoginInfo
    {
        #region 消息定义

        /// <summary>
        /// Result code from InitSessionEx that calls for a MAC binding. It is checked only against
        /// the first call's result.
        /// </summary>
        private const int NeedMACBand = -536861917;

        #endregion

        /// <summary>
        /// 登录模块使用的资源注册
        /// </summary>
        static Verification()
        {
            if (!ResourceRegister.IsResourceRegistered)
            {
                ResourceRegister.RegisterResource();
            }
        }

        /// <summary>
        /// 初始化操作并验证登录信息
        /// </summary>
        /// <param name="cmsIP"></param>
        /// <param name="cmsPort"></param>
        /// <param name="userName"></param>
        /// <param name="pswd"></param>
        /// <param name="routeName"></param>
        /// <returns></returns>
        public bool VerifyLoginInfo(string cmsIP, int cmsPort, string userName, string pswd, string routeName)
        {
            // A missing MAC stops the login before the server is contacted.
            string macAddress = MAC.GetFirstMacAddress();
            if (string.IsNullOrEmpty(macAddress))
            {
                throw new System.Exception(MACString.GetMACError);
            }
            // The first attempt passes 0 as the last argument. The retry passes 1 and keeps every
            // other argument the same.
            int result = DataService.Proxy.InitSessionEx(cmsIP, cmsPort, userName, pswd, routeName, 2, VerificationTypeCode, macAddress, string.Empty, 0);
            if (result == 0)
            {
                return true;
            }
            else if (NeedMACBand == result)
            {
                // Example: the first call returns NeedMACBand and the user answers yes. If the
                // retry returns 0, a success message is shown and the method returns true. Any
                // other result throws with the server's error message.
                if (MessageService.AskQuestion(MACString.WhetherBand))
                {
                    result = DataService.Proxy.InitSessionEx(cmsIP, cmsPort, userName, pswd, routeName, 2, VerificationTypeCode, macAddress, string.Empty, 1);
                    if (result == 0)
                    {
                        MessageService.ShowMessage(MACString.BandSuccessful);
                        return true;
                    }
                    else
                    {
                        throw new System.Exception(DataService.Proxy.GetErrorMessage(result));
                    }
                }
                else
                {
                    // Declining throws instead of returning false, so this method never returns
                    // false.
                    throw new TORTAVIANeedRestartException(MACString.QuitLogin);
                }
            }
            else
            {
                throw new System.Exception(DataService.Proxy.GetErrorMessage(result));
            }
        }

        /// <summary>
        /// 获取验证类型
        /// </summary>
        public int VerificationTypeCode
        {
            get
            {
                // This value is sent as the verification type in both InitSessionEx calls.
                const int cUserPasswordVerify = 1;
                return cUserPasswordVerify;
            }
        }

        /// <summary>
        /// 获取验证类型名称，建议采用多语言形式实现
        /// </summary>
        public string VerificationTypeText
        {
            get
            {
                // Display name for this verification type, looked up at read time like every
                // MACString text.
                return MACString.MAC;
            }
        }
    }
}
#pragma warning restore 1591
