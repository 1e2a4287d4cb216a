// The host's part of the login; the arguments are server IP, port, user name, password and route.
using System;
using TORTAVIA.NetView.Module;
using TORTAVIA.NetView.Proxy;

// The server stand-in of stubs/ gets one account: admin, with password admin.
DataService.Proxy.Accounts["admin"] = "admin";
IVerifyLoginInfo verification = new MAC.Verification();
Console.WriteLine("Verification: " + verification.VerificationTypeText + " (" + verification.VerificationTypeCode + ")");
try
{
    verification.VerifyLoginInfo(args[0], int.Parse(args[1]), args[2], args[3], args[4]);
    Console.WriteLine(args[2] + " logged in.");
    return 0;
}
catch (Exception e)
{
    Console.WriteLine(e.GetType().Name + ": " + e.Message);
    return 1;
}
