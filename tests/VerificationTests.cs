namespace MAC.Tests
{
    using System;
    using System.IO;
    using TORTAVIA.NetView.Module;
    using TORTAVIA.NetView.Proxy;
    using Xunit;

    // One class: its tests share the console and the server stand-in, so they run one at a time.
    public class VerificationTests
    {
        private readonly IVerifyLoginInfo verification = new Verification();

        public VerificationTests()
        {
            // xUnit builds a new instance for each test, so clearing here keeps the binding made
            // by the yes test from reaching the no test.
            DataService.Proxy.MACBindings.Clear();
            DataService.Proxy.Accounts["admin"] = "admin";
        }

        private bool Login(string answer, string pswd = "admin")
        {
            // MessageService.AskQuestion reads one line and takes only "y" as yes; an empty reader
            // yields null, which counts as no.
            Console.SetIn(new StringReader(answer));
            return verification.VerifyLoginInfo("localhost", 21000, "admin", pswd, "route1");
        }

        [Fact]
        public void YesBindsTheMACAndTheNextLoginAsksNothing()
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Assert.True(Login("y"));
            Assert.Equal(MAC.GetFirstMacAddress(), DataService.Proxy.MACBindings["admin"]);
            Assert.Contains(MACString.BandSuccessful, output.ToString());
            // With no answer to read, a question would end in a restart.
            Assert.True(Login(string.Empty));
        }

        [Fact]
        public void NoThrowsRestartAndBindsNothing()
        {
            Exception error = Assert.Throws<TORTAVIANeedRestartException>(() => Login("n"));
            Assert.Equal(MACString.QuitLogin, error.Message);
            Assert.Empty(DataService.Proxy.MACBindings);
        }

        [Fact]
        public void ServerErrorsThrowTheServersMessage()
        {
            // Assert.Throws needs the exact type, so this passes only for a plain Exception. The
            // password "wrong" makes InitSessionEx return WrongLogin before it checks any binding.
            Assert.Equal(DataService.Proxy.GetErrorMessage(ServerProxy.WrongLogin), Assert.Throws<Exception>(() => Login("y", "wrong")).Message);
            DataService.Proxy.MACBindings["admin"] = "00:11:22:33:44:55";
            Assert.Equal(DataService.Proxy.GetErrorMessage(ServerProxy.BoundToOtherMAC), Assert.Throws<Exception>(() => Login("y")).Message);
        }

        [Fact]
        public void VerificationTypeTextIsReadFromTheResources()
        {
            Assert.Equal("MAC", verification.VerificationTypeText);
        }

        [Fact]
        public void FirstMacAddressHasWMIsForm()
        {
            string macAddress = MAC.GetFirstMacAddress();
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", macAddress);
            Assert.NotEqual("00:00:00:00:00:00", macAddress);
        }
    }
}
