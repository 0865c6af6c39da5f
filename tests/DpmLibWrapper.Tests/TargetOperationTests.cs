/*
 * Runs WinlinuxDpmApi and HpuxDpmApi operations over HTTP against a DpmServer on a free loopback
 * port, with password "secret" and two known machines that start powered off. Each test builds
 * DpmTgtSnr arrays, calls the API, and checks the returned bool and the Result, ErrCode and ErrMsg
 * written back to each element. A partly failed call returns false while its successful targets
 * keep Result true. The last test swaps the private static httpClient for one with a 1-second
 * timeout and restores it afterwards.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using Caltetix.SystemProvisioning.Provider.DpmProvider;
using Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper;
using DpmStub;
using Xunit;

namespace DpmLibWrapper.Tests
{
    /// <summary>
    /// 対象機器への操作（DPMスタンドインに対して）
    /// </summary>
    public class TargetOperationTests
    {
        private const string Uuid1 = "4C4C4544-0001";
        /// <summary>
        /// Used as MacAddress with an empty TgtKey; the server looks a target up by MacAddress when
        /// TgtKey is not a known key.
        /// </summary>
        private const string Mac2 = "00:11:22:33:44:55";

        /// <summary>
        /// 空いているループバックのポート
        /// </summary>
        private static int FreePort()
        {
            // Port 0 lets the OS choose a free port, which is read back and released so that
            // DpmServer can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// スタンドインを起動してテストを実行する（引数はMgnIP "127.0.0.1:ポート"）
        /// </summary>
        private static void WithServer(Action<string> Test)
        {
            int port = FreePort();
            DpmServer server = new DpmServer(port, "secret", new[] { Uuid1, Mac2 });
            server.Start();
            try
            {
                Test("127.0.0.1:" + port);
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>
        /// TgtKeyだけを持つ対象機器情報
        /// </summary>
        private static DpmTgtSnr[] Targets(params string[] Keys)
        {
            // Each call makes new objects, so no Result or ErrCode from an earlier call carries
            // over.
            return Array.ConvertAll(Keys, key => new DpmTgtSnr { TgtKey = key });
        }

        [Fact]
        public void PowerControlOfTwoMachines()
        {
            WithServer(mgnIP =>
            {
                WinlinuxDpmApi api = new WinlinuxDpmApi();
                DpmTgtSnr[] both = { new DpmTgtSnr { TgtKey = Uuid1 }, new DpmTgtSnr { TgtKey = "", MacAddress = Mac2 } };
                Assert.True(api.PowOn(mgnIP, "secret", both));
                Assert.All(both, tgt => Assert.Equal((true, (uint)DpmErrCode.NORMAL), (tgt.Result, tgt.ErrCode)));

                DpmTgtSnr[] again = Targets(Uuid1);
                Assert.False(api.PowOn(mgnIP, "secret", again));
                Assert.Equal((false, (uint)DpmErrCode.ALREADYPOWERON), (again[0].Result, again[0].ErrCode));
                Assert.False(string.IsNullOrEmpty(again[0].ErrMsg));

                // Power-state trace: Shutdown turns both off, PowOn turns Uuid1 on, and Reboot
                // turns both on, because the server sets a machine on for any operation other than
                // Shutdown. The PowOn of Mac2 then fails as already on.
                Assert.True(api.Shutdown(mgnIP, "secret", both));
                Assert.True(api.PowOn(mgnIP, "secret", Targets(Uuid1)));
                Assert.True(api.Reboot(mgnIP, "secret", both));
                Assert.False(api.PowOn(mgnIP, "secret", Targets(Mac2)));
            });
        }

        [Fact]
        public void ScenarioControl()
        {
            WithServer(mgnIP =>
            {
                WinlinuxDpmApi api = new WinlinuxDpmApi();
                DpmTgtSnr[] tgtList = { new DpmTgtSnr { TgtKey = Uuid1, SnrName = "Scenario1" } };
                Assert.True(api.AssignScenario(mgnIP, "secret", tgtList));
                Assert.True(api.InterruptScenario(mgnIP, "secret", tgtList));
                // The same array is passed to all three calls, and only its final Result is
                // checked.
                Assert.True(api.ReleaseScenario(mgnIP, "secret", tgtList));
                Assert.True(tgtList[0].Result);
            });
        }

        [Fact]
        public void ResetErrStatusNeedsNoPassword()
        {
            WithServer(mgnIP =>
            {
                DpmTgtSnr[] tgtList = Targets(Uuid1);
                // There is no password argument; the server skips the password check for this
                // operation only.
                Assert.True(new WinlinuxDpmApi().ResetErrStatus(mgnIP, tgtList));
                Assert.Equal((uint)DpmErrCode.NORMAL, tgtList[0].ErrCode);
            });
        }

        [Fact]
        public void HpuxMachineControl()
        {
            WithServer(mgnIP =>
            {
                HpuxDpmApi api = new HpuxDpmApi();
                Assert.True(api.PowOn(mgnIP, "secret", Targets(Uuid1)));
                DpmTgtSnr[] again = Targets(Uuid1);
                Assert.False(api.PowOn(mgnIP, "secret", again));
                Assert.Equal((uint)DpmErrCode.ALREADYPOWERON, again[0].ErrCode);
                Assert.True(api.Shutdown(mgnIP, "secret", Targets(Uuid1)));
                Assert.True(api.Reboot(mgnIP, "secret", Targets(Uuid1)));
                Assert.True(api.InterruptScenario(mgnIP, "secret", Targets(Uuid1)));
            });
        }

        [Fact]
        public void ErrorsAreReportedPerTarget()
        {
            WithServer(mgnIP =>
            {
                WinlinuxDpmApi api = new WinlinuxDpmApi();
                DpmTgtSnr[] wrongPasswd = Targets(Uuid1);
                Assert.False(api.PowOn(mgnIP, "wrong", wrongPasswd));
                Assert.Equal((false, (uint)DpmErrCode.PASSWD_MISS), (wrongPasswd[0].Result, wrongPasswd[0].ErrCode));

                DpmTgtSnr[] knownAndUnknown = Targets(Uuid1, "unknown-machine");
                // The unknown key fails on its own while Uuid1 still succeeds, yet the call as a
                // whole returns false.
                Assert.False(api.PowOn(mgnIP, "secret", knownAndUnknown));
                Assert.True(knownAndUnknown[0].Result);
                Assert.Equal((false, (uint)DpmErrCode.CLIENTNOTFOUND), (knownAndUnknown[1].Result, knownAndUnknown[1].ErrCode));
            });

            DpmTgtSnr[] nobody = Targets(Uuid1);
            // This runs after WithServer has stopped the server, and nothing listens on a newly
            // freed port, so the connection fails as WEB_CONNECT.
            Assert.False(new WinlinuxDpmApi().PowOn("127.0.0.1:" + FreePort(), "secret", nobody));
            Assert.Equal((false, (uint)DpmErrCode.WEB_CONNECT), (nobody[0].Result, nobody[0].ErrCode));
            Assert.False(string.IsNullOrEmpty(nobody[0].ErrMsg));

            // 応答しないサーバ：タイムアウトしても残りの対象機器まで処理する（待ち時間を短くするためHTTPクライアントを差し替える）
            FieldInfo clientField = typeof(WinlinuxDpmApi).GetField("httpClient", BindingFlags.NonPublic | BindingFlags.Static);
            // The original client is kept so that it can be put back; the field is static and
            // shared by every WinlinuxDpmApi.
            object client = clientField.GetValue(null);
            // The listener accepts connections but never answers, so each request waits until the
            // client times out.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            clientField.SetValue(null, new HttpClient { Timeout = TimeSpan.FromSeconds(1) });
            try
            {
                DpmTgtSnr[] slow = Targets(Uuid1, Mac2);
                Assert.False(new WinlinuxDpmApi().PowOn("127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port, "secret", slow));
                // Both targets get API_TIMEOUT, roughly one second each.
                Assert.All(slow, tgt => Assert.Equal((false, (uint)DpmErrCode.API_TIMEOUT), (tgt.Result, tgt.ErrCode)));
            }
            finally
            {
                clientField.SetValue(null, client);
                silent.Stop();
            }
        }
    }
}
