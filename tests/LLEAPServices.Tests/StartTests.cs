using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using Makaretu.Dns;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Xunit;

namespace LLEAPServices.Tests
{
    /// <summary>
    /// What Program.Main starts beside the gRPC host. Needs a network namespace of its own, as root,
    /// with an interface that is up, can multicast and has an IPv4 address (e.g. one end of a veth
    /// pair): lo cannot multicast, and the mDNS library listens on every other interface only.
    /// </summary>
    [Collection("Program")]
    public class StartTests
    {
        private static readonly MdnsHandler Handler = new MdnsHandler();
        private static ushort queryId = (ushort)Environment.TickCount;
        private readonly ProgramFixture program;

        public StartTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public async Task TheServiceIsFoundOverMdnsWithItsPortTargetAndTheAddressesOfTheInterfacesThatAreUp()
        {
            string[] up = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address)
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork).Select(a => a.ToString()).OrderBy(a => a).ToArray();

            Message answer = await AskUntil(a => Addresses(a).SequenceEqual(up));

            var instance = Assert.Single(answer.Answers.OfType<PTRRecord>());
            Assert.Equal(Handler.HostName + "._lleaphost._tcp.local", instance.DomainName.ToString());
            var srv = Assert.Single(answer.AdditionalRecords.OfType<SRVRecord>());
            Assert.Equal(instance.DomainName, srv.Name);
            Assert.Equal(15029, srv.Port);
            Assert.Equal(Handler.SrcHostName, srv.Target.ToString());
            Assert.Equal(up, Addresses(answer));
        }

        [Fact]
        public async Task AnAddressChangeAdvertisesAgainButAfterResetWiFiTheNextTwoArePassedOver()
        {
            // One "ip addr add" of an IPv4 address raises NetworkAddressChanged once on Linux.
            while (Synchronizer.IgnoreNetworkChange)
                Synchronizer.StopIgnoreNetworkChange();
            string nic = Source().Name;
            try
            {
                Ip("addr add 192.0.2.11/32 dev " + nic);
                Assert.Contains("192.0.2.11", Addresses(await AskUntil(a => Addresses(a).Contains("192.0.2.11"))));

                using (var machine = new TestMachine())
                {
                    machine.Set("LLEAP_WLAN_NETWORKS", machine.Write("networks", "Ward,RSNA_PSK,CCMP,secret,2437,-50\n"));
                    var reply = await program.Call<ResetWiFiRequest, ResetWiFiReply>("ResetWiFi", new ResetWiFiRequest { SecurityToken = TestMachine.Token });
                    Assert.Equal(ResetWiFiReply.Types.ResetWiFiResult.ResetOk, reply.ResetWiFiResult);
                }
                Assert.True(Synchronizer.IgnoreNetworkChange);

                Ip("addr add 192.0.2.12/32 dev " + nic);
                Ip("addr add 192.0.2.13/32 dev " + nic);
                for (int i = 0; i < 100 && Synchronizer.IgnoreNetworkChange; i++)
                    await Task.Delay(100);
                Assert.False(Synchronizer.IgnoreNetworkChange);
                Assert.Equal(new[] { "192.0.2.11" }, Addresses(await AskUntil(a => a.Answers.Count > 0)).Intersect(new[] { "192.0.2.11", "192.0.2.12", "192.0.2.13" }));

                Ip("addr add 192.0.2.14/32 dev " + nic);
                Assert.Superset(new[] { "192.0.2.11", "192.0.2.12", "192.0.2.13", "192.0.2.14" }.ToHashSet(),
                    Addresses(await AskUntil(a => Addresses(a).Contains("192.0.2.14"))).ToHashSet());
            }
            finally
            {
                foreach (string address in new[] { "11", "12", "13", "14" })
                    Process.Start("ip", $"addr del 192.0.2.{address}/32 dev {nic}").WaitForExit();
                while (Synchronizer.IgnoreNetworkChange)
                    Synchronizer.StopIgnoreNetworkChange();
            }
        }

        [Fact]
        public async Task TheThreeBluetoothLeServicesAreCreatedAndAdvertised()
        {
            for (int i = 0; i < 100 && GattServiceProvider.Advertised.Count < 3; i++)
                await Task.Delay(100);

            var first = GattServiceProvider.Advertised.Take(3).ToList();
            Assert.Equal(new[] { "00000400", "000001e0", "000001b0" }.Select(p => Guid.Parse(p + "D746409284E7DAD34863FE4A")), first.Select(p => p.Service.Uuid));
            Assert.All(first, p => Assert.True(p.AdvertisingParameters.IsDiscoverable && p.AdvertisingParameters.IsConnectable));
        }

        [Fact]
        public void WithNoConsoleInputTheProgramRunsUntilItIsStopped()
        {
            // As a Windows service, with standard input at its end; in a network namespace of its own
            // so that its port and advertising stay apart from the program under test.
            var start = new ProcessStartInfo("unshare", "-n dotnet \"" + Path.Combine(AppContext.BaseDirectory, "LLEAPServices.dll") + "\"")
                { RedirectStandardInput = true, RedirectStandardOutput = true };
            using var service = Process.Start(start);
            service.StandardInput.Close();
            try
            {
                for (string line = ""; line != null && !line.Contains("Application started"); line = service.StandardOutput.ReadLine())
                {
                }
                Assert.False(service.WaitForExit(3000));
            }
            finally
            {
                service.Kill(true);
                service.WaitForExit();
            }
        }

        /// <summary>
        /// The first IPv4 address of an interface that is up and can multicast.
        /// </summary>
        private static (string Name, IPAddress Address) Source()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.SupportsMulticast && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(a => (n.Name, a.Address)))
                .First(s => s.Address.AddressFamily == AddressFamily.InterNetwork);
        }

        /// <summary>
        /// Asks for the service instances and the addresses of the instance's host (as the mDNS
        /// library names it) until the answer fulfils the condition, for up to 10 s. The question is
        /// a legacy unicast one (RFC 6762 §6.7): multicast from a port other than 5353, so the
        /// answer comes back by unicast to the asker, also where no route lets multicast answers out.
        /// </summary>
        private static async Task<Message> AskUntil(Func<Message, bool> condition)
        {
            var query = new Message();
            query.Questions.Add(new Question { Name = "_lleaphost._tcp.local", Type = DnsType.PTR });
            query.Questions.Add(new Question { Name = new ServiceProfile(Handler.HostName, "_lleaphost._tcp", 15029).HostName, Type = DnsType.A });
            Message answer = new Message();
            for (var deadline = DateTime.UtcNow.AddSeconds(10); !condition(answer) && DateTime.UtcNow < deadline; await Task.Delay(100))
            {
                // The library passes over a query that it received, byte for byte, within the last minute.
                query.Id = ++queryId;
                using var client = new UdpClient(new IPEndPoint(Source().Address, 0));
                byte[] bytes = query.ToByteArray();
                await client.SendAsync(bytes, bytes.Length, new IPEndPoint(IPAddress.Parse("224.0.0.251"), 5353));
                var received = client.ReceiveAsync();
                if (await Task.WhenAny(received, Task.Delay(500)) == received)
                    answer = (Message)new Message().Read(received.Result.Buffer);
            }
            return answer;
        }

        private static string[] Addresses(Message answer)
        {
            return answer.Answers.OfType<ARecord>().Select(a => a.Address.ToString()).OrderBy(a => a).ToArray();
        }

        private static void Ip(string arguments)
        {
            using var ip = Process.Start("ip", arguments);
            ip.WaitForExit();
            Assert.Equal(0, ip.ExitCode);
        }
    }
}
