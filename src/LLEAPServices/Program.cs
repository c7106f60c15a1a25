using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using System;
using System.Net;
using System.Runtime.InteropServices;
using Makaretu.Dns;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using static Grpc.Core.Metadata;

namespace LLEAPServices
{
    public class MdnsHandler
    {
        private ServiceDiscovery mdnsAdvertiser;
        private string hostname;
        private string srcHostName;

        private System.Threading.Mutex avoidMultipleStarts = new System.Threading.Mutex();

        public string HostName
        {
            get
            {
                if (hostname == null)
                {
                    hostname = System.Net.Dns.GetHostEntry("localhost").HostName;
                }
                return hostname;
            }
        }

        public string SrcHostName
        {
            get
            {
                // Computed once and cached, so a domain change after the first read is not picked
                // up.
                if (srcHostName == null)
                {
                    srcHostName = HostName;
                    try
                    {
                        // The return value is unused; any exception is taken to mean the machine
                        // is not in a domain.
                        System.DirectoryServices.ActiveDirectory.Domain.GetComputerDomain();
                    }
                    catch
                    {
                        // Not a domain machine - has implications if the current machine is in the same domain as the mdns querier
                        // Windows adjusts the Kerberos cache based on the hostname, which will mean the querier won't be able to get a kerberos ticket for like 20min
                        // So for standalone machines, they need a different src name
                        if (!srcHostName.EndsWith(".local"))
                        {
                            // For example, "PC1" becomes "PC1.local", and a name already ending in
                            // ".local" is left unchanged.
                            srcHostName += ".local";
                        }
                    }
                }
                return srcHostName;
            }
        }

        public void Start()
        {
            // Exit early if another starter is running
            if (!avoidMultipleStarts.WaitOne(0))
            {
                return;
            }


            try
            {
                // Always stop first just to be safe
                Stop();

                NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                List<IPAddress> ipAddresses = new List<IPAddress>();

                foreach (NetworkInterface networkInterface in networkInterfaces)
                {
                    // Only IPv4 addresses of interfaces that are up and not loopback, PPP, tunnel, or
                    // named like virtual adapters are advertised; if none qualify, the list is empty.
                    if (networkInterface.OperationalStatus == OperationalStatus.Up && !networkInterface.Name.StartsWith("Local Area Connection*") && !networkInterface.Name.StartsWith("vEthernet") && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Ppp && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    {
                        foreach (UnicastIPAddressInformation ipAddress in networkInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (ipAddress.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                ipAddresses.Add(ipAddress.Address);
                            }
                        }
                    }
                }

                // The port advertised here must match the Kestrel listener port in CreateHostBuilder,
                // or clients that discover this host will connect to nothing.
                ServiceProfile profile = new ServiceProfile(HostName, "_lleaphost._tcp", 15029, ipAddresses);
                // Because we took control of this, the library skipped doing this, so do it ourselves
                SRVRecord srv = profile.Resources[0] as SRVRecord;
                srv.Target = SrcHostName;

                mdnsAdvertiser = new ServiceDiscovery();
                mdnsAdvertiser.Advertise(profile);
            }
            finally
            {
                // The mutex is thread-owned, so it must be released on the thread that acquired it,
                // which holds because Start runs synchronously.
                avoidMultipleStarts.ReleaseMutex();
            }
        }

        /// <summary>
        /// Does nothing when nothing is advertised, so Start can call it unconditionally.
        /// </summary>
        public void Stop()
        {
            if (mdnsAdvertiser != null)
            {
                mdnsAdvertiser.Unadvertise();
                mdnsAdvertiser.Dispose();
                mdnsAdvertiser = null;
                GC.Collect(); // No referefences to a running mdns service remain - full collection required to ensure the object is released
            }
        }
    }

    public class Program
    {
        public static void Main(string[] args)
        {
            var host = CreateHostBuilder(args).Build();
            // Main returns, and the process ends, once a line is read from the console or, where
            // there is no console input (as a Windows service), once the host stops.
            var hostRun = host.RunAsync();

            var mdns = new MdnsHandler();
            mdns.Start();
            // Advertise the new addresses, unless a change is expected and is to be passed over
            NetworkChange.NetworkAddressChanged += (sender, e) =>
            {
                if (Synchronizer.IgnoreNetworkChange)
                    Synchronizer.StopIgnoreNetworkChange();
                else
                    mdns.Start();
            };

            var bleServer = new BLEServer();
            bleServer.Create().Wait();
            _ = bleServer.Advertise();

            if (Console.ReadLine() == null)
                hostRun.Wait();
        }

        // Additional configuration is required to successfully run gRPC on macOS.
        // For instructions on how to configure Kestrel and gRPC clients on macOS, visit https://go.microsoft.com/fwlink/?linkid=2099682
        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .UseWindowsService()
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    // Port 15029 must match the port advertised by MdnsHandler.Start.
                    webBuilder.ConfigureKestrel(options =>
                    {
                        // Setup a HTTP/2 endpoint without TLS.
                        options.ListenAnyIP(15029, o => o.Protocols =
                            HttpProtocols.Http2);
                    });
                    webBuilder.UseStartup<Startup>();
                });
    }
}
