/*
 * Drives the program's Wi-Fi gRPC calls through ProgramFixture, with LLEAP_WLAN_NETWORKS naming a
 * file of networks in range. The constructor sets this up for every test. Dispose disconnects the
 * interface and then restores the environment, so no test starts with a network left joined.
 * Passwords are sent AES-encrypted under a key derived from the SSID, built here by Encrypt.
 * Joined reads back the SSID the interface reports. One test also creates veth interfaces with the
 * ip command and removes them in a finally block.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using DaltaRix.Wlan;
using Xunit;
using ConnectResult = LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult;
using DisconnectResult = LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult;
using ResetResult = LLEAPServices.ResetWiFiReply.Types.ResetWiFiResult;

namespace LLEAPServices.Tests
{
    /// <summary>
    /// Sharing the Program collection, these tests never run alongside UnifiedToolsTests, whose
    /// environment changes would otherwise overlap with the network list set here.
    /// </summary>
    [Collection("Program")]
    public sealed class WlanTests : IDisposable
    {
        private readonly ProgramFixture program;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own temporary folder
        /// and network file.
        /// </summary>
        private readonly TestMachine machine = new TestMachine();

        public WlanTests(ProgramFixture program)
        {
            this.program = program;
            // Each line is comma separated: SSID, authentication algorithm, cipher algorithm, key
            // and two numbers; the open network has an empty key.
            machine.Set("LLEAP_WLAN_NETWORKS", machine.Write("networks",
                "LabNet,RSNA_PSK,CCMP,secret123,2437,-60\nWorkshop-5G,WPA_PSK,TKIP,a longer pass phrase,5180,-70\nOpenCafe,IEEE80211_Open,None,,2412,-80\n"));
        }

        public void Dispose()
        {
            new WlanClient.WlanInterface().Disconnect();
            machine.Dispose();
        }

        [Fact]
        public async Task ConnectToWiFiJoinsTheNetworkInRangeWithItsKey()
        {
            // The key is the SSID padded with '*' to 8 characters: "LabNet**" is 8 UTF-16 units,
            // or 16 bytes, which makes an AES-128 key, and the same bytes reversed form the
            // 16-byte IV.
            var reply = await Connect("LabNet", Encrypt("LabNet**", "secret123"));

            // The call reports only that it ran, with the outcome unknown, so the test checks the
            // joined network itself.
            Assert.Equal(ConnectResult.CallOkResultUnknown, reply.ConnectWiFiResult);
            Assert.Equal("LabNet", Joined());
            Assert.Equal(DisconnectResult.CallOkResultUnknown, (await Disconnect()).DisconnectWiFiResult);
            Assert.Null(Joined());
        }

        [Fact]
        public async Task DisonnectFromWiFiWithNothingJoinedAnswersNothingToDisconnectFrom()
        {
            Assert.Equal(DisconnectResult.NothingToDisconnectFrom, (await Disconnect()).DisconnectWiFiResult);
        }

        [Fact]
        public async Task ThePasswordIsDecryptedWithTheSsidAsKeyAndOnlyTheRightOneJoins()
        {
            // A password that decrypts but differs by one character leaves nothing joined; the
            // reply is not checked.
            await Connect("LabNet", Encrypt("LabNet**", "secret12"));
            Assert.Null(Joined());

            // An SSID longer than 8 characters is cut to 8 for the key.
            await Connect("Workshop-5G", Encrypt("Workshop", "a longer pass phrase"));
            Assert.Equal("Workshop-5G", Joined());

            // An open network needs no password at all.
            Assert.Equal(ConnectResult.CallOkResultUnknown, (await Connect("OpenCafe", "")).ConnectWiFiResult);
            Assert.Equal("OpenCafe", Joined());
        }

        [Fact]
        public async Task ConnectToWiFiRefusesAWrongTokenAndAnSsidNotInRange()
        {
            // TestMachine.Token plus one is always a wrong token, whatever the host name makes the
            // right one.
            var wrongToken = await program.Call<ConnectWiFiRequest, ConnectWiFiReply>("ConnectToWiFi",
                new ConnectWiFiRequest { SecurityToken = TestMachine.Token + 1, SSID = "LabNet", EncryptedPassword = Encrypt("LabNet**", "secret123") });
            var notInRange = await Connect("Elsewhere", Encrypt("Elsewher", "secret123"));
            // A random GUID names no interface, and this case answers the same SsidNotFound as an
            // SSID out of range.
            var otherInterface = await Connect("LabNet", Encrypt("LabNet**", "secret123"), Guid.NewGuid().ToString());

            Assert.Equal(ConnectResult.InvalidSecurityToken, wrongToken.ConnectWiFiResult);
            Assert.Equal(ConnectResult.SsidNotFound, notInRange.ConnectWiFiResult);
            // The error message ends with every SSID in range, in the order of the networks file.
            Assert.EndsWith(": LabNet,Workshop-5G,OpenCafe", notInRange.ErrMessage);
            Assert.Equal(ConnectResult.SsidNotFound, otherInterface.ConnectWiFiResult);
            Assert.Null(Joined());
            Assert.Equal(DisconnectResult.InvalidSecurityToken, (await program.Call<DisconnectWiFiRequest, DisconnectWiFiReply>("DisonnectFromWiFi",
                new DisconnectWiFiRequest { SecurityToken = TestMachine.Token + 1 })).DisconnectWiFiResult);
            Assert.Equal(ResetResult.InvalidSecurityToken, (await Reset(TestMachine.Token + 1)).ResetWiFiResult);
        }

        [Fact]
        public async Task ResetWiFiResetsTheInterfaceAndIgnoresTheNetworkChangeItCauses()
        {
            // ResetWiFi raises Synchronizer.IgnoreNetworkChange, and the loop clears it however
            // many times it was raised, so later tests start with it off.
            var reply = await Reset(TestMachine.Token);
            bool ignoring = Synchronizer.IgnoreNetworkChange;
            while (Synchronizer.IgnoreNetworkChange)
                Synchronizer.StopIgnoreNetworkChange();
            // With no networks file the interface cannot be found, so the second reset fails and
            // must leave the flag off.
            machine.Set("LLEAP_WLAN_NETWORKS", null);

            Assert.Equal(ResetResult.ResetOk, reply.ResetWiFiResult);
            Assert.True(ignoring);
            Assert.Equal(ResetResult.InterfaceNotFound, (await Reset(TestMachine.Token)).ResetWiFiResult);
            Assert.False(Synchronizer.IgnoreNetworkChange);
        }

        [Fact]
        public async Task GetNetworkInterfacesListsTheUsableInterfacesWithTheirAddresses()
        {
            try
            {
                // The pair wlt0/wlt1 is brought up, with an address on wlt0; the pair wltd/wlte
                // stays down to check the enabled filter.
                Ip("link add wlt0 type veth peer name wlt1", "link set wlt0 up", "link set wlt1 up", "addr add 192.0.2.7/24 dev wlt0", "link add wltd type veth peer name wlte");
                // Polls up to 100 times at 100 ms, about 10 seconds, until wlt0 reports Up, since
                // the link comes up asynchronously.
                for (int i = 0; i < 100 && !NetworkInterface.GetAllNetworkInterfaces().Any(n => n.Name == "wlt0" && n.OperationalStatus == OperationalStatus.Up); i++)
                    Thread.Sleep(100);

                var all = (await program.Call<NetworkInterfacesRequest, NetworkInterfacesReply>("GetNetworkInterfaces", new NetworkInterfacesRequest())).NetworkInterfaceInfos;
                var enabled = (await program.Call<NetworkInterfacesRequest, NetworkInterfacesReply>("GetNetworkInterfaces", new NetworkInterfacesRequest { OnlyEnabled = true })).NetworkInterfaceInfos;

                var wlt0 = enabled.Single(i => i.Name == "wlt0");
                Assert.True(wlt0.IsOperational);
                Assert.Equal(new[] { "192.0.2.7" }, wlt0.Ipv4Addresses);
                Assert.Contains(enabled, i => i.Name == "wlt1");
                Assert.DoesNotContain(enabled, i => i.Name == "wltd");
                Assert.False(all.Single(i => i.Name == "wltd").IsOperational);
                // The loopback interface is left out even when the list is not filtered.
                Assert.DoesNotContain(all, i => i.Name == "lo");
            }
            finally
            {
                // Deleting one end of a veth pair removes its peer too, so wlt1 and wlte go with
                // these.
                Ip("link del wlt0", "link del wltd");
            }
        }

        [Fact]
        public void TheProfileHoldsTheKeyOnlyForASecuredNetwork()
        {
            // The SSID buffer is a fixed 32 bytes padded with zeros, and SSIDLength tells how many
            // of them count.
            var ssid = new Wlan.Dot11Ssid { SSIDLength = 2, SSID = Encoding.ASCII.GetBytes("Ab".PadRight(32, '\0')) };
            WlanTools.CreateProfile(ssid, null, Wlan.Dot11BssType.Infrastructure, Wlan.Dot11AuthAlgorithm.RSNA_PSK, Wlan.Dot11CipherAlgorithm.CCMP, "pw", out string secured, out string name);
            WlanTools.CreateProfile(ssid, null, Wlan.Dot11BssType.Infrastructure, Wlan.Dot11AuthAlgorithm.IEEE80211_Open, Wlan.Dot11CipherAlgorithm.None, "pw", out string open, out _);

            // Elements are matched by local name only, so the profile's XML namespace does not
            // matter.
            Func<XDocument, string, string> element = (profile, local) => profile.Descendants().FirstOrDefault(e => e.Name.LocalName == local)?.Value;
            XDocument securedProfile = XDocument.Parse(secured), openProfile = XDocument.Parse(open);
            Assert.Equal("Ab", name);
            Assert.Equal("Ab", element(securedProfile, "name"));
            // The hex element spells the SSID bytes: 'A' is 0x41 and 'b' is 0x62.
            Assert.Equal("4162", element(securedProfile, "hex"));
            // RSNA_PSK maps to WPA2PSK and CCMP to AES in the profile.
            Assert.Equal("WPA2PSK", element(securedProfile, "authentication"));
            Assert.Equal("AES", element(securedProfile, "encryption"));
            Assert.Equal("pw", element(securedProfile, "keyMaterial"));
            Assert.Equal("open", element(openProfile, "authentication"));
            // Although a password was passed, the open profile has no sharedKey element.
            Assert.Null(element(openProfile, "sharedKey"));
        }

        private Task<ConnectWiFiReply> Connect(string ssid, string encryptedPassword, string interfaceGuid = "")
        {
            return program.Call<ConnectWiFiRequest, ConnectWiFiReply>("ConnectToWiFi",
                new ConnectWiFiRequest { SecurityToken = TestMachine.Token, SSID = ssid, EncryptedPassword = encryptedPassword, NetworkInterfaceGUID = interfaceGuid });
        }

        private Task<DisconnectWiFiReply> Disconnect()
        {
            return program.Call<DisconnectWiFiRequest, DisconnectWiFiReply>("DisonnectFromWiFi", new DisconnectWiFiRequest { SecurityToken = TestMachine.Token });
        }

        private Task<ResetWiFiReply> Reset(int token)
        {
            return program.Call<ResetWiFiRequest, ResetWiFiReply>("ResetWiFi", new ResetWiFiRequest { SecurityToken = token });
        }

        /// <summary>
        /// The inverse of LLEAPService.Decrypt: AES with the key's Unicode bytes as the key and
        /// those bytes reversed as the IV, the password's Unicode bytes padded with zeros.
        /// </summary>
        private static string Encrypt(string key, string password)
        {
            // Zero padding rounds the plaintext up to a 16-byte block: "secret123" is 18 bytes in
            // UTF-16, so it is encrypted as 32.
            byte[] keyBytes = Encoding.Unicode.GetBytes(key), plain = Encoding.Unicode.GetBytes(password);
            using var aes = Aes.Create();
            aes.Padding = PaddingMode.Zeros;
            return Convert.ToBase64String(aes.CreateEncryptor(keyBytes, keyBytes.Reverse().ToArray()).TransformFinalBlock(plain, 0, plain.Length));
        }

        /// <summary>
        /// The network that the stand-in radio has joined, or null.
        /// </summary>
        private static string Joined()
        {
            try
            {
                // Only the first SSIDLength bytes of the fixed buffer are decoded, and an
                // InvalidOperationException while reading the current connection is taken to mean
                // nothing is joined.
                var ssid = new WlanClient.WlanInterface().CurrentConnection.wlanAssociationAttributes.dot11Ssid;
                return Encoding.UTF8.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private static void Ip(params string[] commands)
        {
            // Each command is awaited before the next starts, because later ip commands name links
            // that earlier ones create.
            foreach (string command in commands)
                Process.Start("ip", command).WaitForExit();
        }
    }
}
