/*
 * Serves a gRPC API that starts and lists installed applications, reports network adapters and
 * Wi-Fi state, and joins, leaves or resets Wi-Fi on the local machine. Each RPC builds its reply
 * synchronously and hands it back through Task.FromResult. Application calls go from the request
 * enum, matched by name, to an InstallationManager entry and then to an executable path that has
 * to exist on disk. The Wi-Fi changing calls first compare the request token with a number derived
 * from the host name; ConnectToWiFi then decrypts the password with a key built from the SSID, and
 * ResetWiFi raises Synchronizer's shared ignore counter. A static table keeps up to 32 prioritised
 * SSID records, with passwords stored after an XOR unscramble against the host name.
 */
using Grpc.Core;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnifiedTools;
using DaltaRix.Wlan;
using Google.Protobuf.WellKnownTypes;
using Enum = System.Enum;
using static LLEAPServices.NetworkInterfacesReply.Types;

namespace LLEAPServices
{
    /// <summary>
    /// Holds one stored network: its SSID, the password in the form SetPW produced after
    /// unscrambling, and a user name.
    /// </summary>
    internal class SSIDRecord
    {
        public string SSID { get; set; }
        public string PW { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// Keeps one process-wide table of SSID records addressed by 1-based index, position 1 being
    /// the highest priority; inserts and deletes shift the later entries so their relative order is
    /// kept.
    /// </summary>
    internal class SSIDRecordManager
    {
        /// <summary>
        /// Bounds every index check below: valid indexes run from 1 to 32, and slot i lives at
        /// array position i-1.
        /// </summary>
        private const int maxSSIDRecords = 32;
        /// <summary>
        /// Static, so every caller shares the same table; a null slot means no record at that
        /// index.
        /// </summary>
        private static SSIDRecord[] ssidRecords = new SSIDRecord[maxSSIDRecords];   // Max 32 SSIDs defined. Index 1 is highest priority

        // What a phone writes to the Authentication characteristic to be let in
        internal static readonly Guid AuthKey = new Guid("3f0c8e52-7a1d-4b6e-9c24-d58a1f6e0b97");

        /// <summary>
        /// Inserts a new record at the 1-based index by moving each record from that slot onward
        /// one place later; whatever sat in slot 32 falls off the end. With A and B in slots 1 and
        /// 2, adding X at index 1 leaves X, A, B. An out-of-range index returns false and changes
        /// nothing.
        /// </summary>
        internal static bool AddSSID(int index, string SSID)
        {
            if (index >= 1 && index <= maxSSIDRecords)
            {
                // First we slide all the other records if any
                for (int i = maxSSIDRecords - 1; i >= index; i--)
                    ssidRecords[i] = ssidRecords[i - 1];

                // The new record starts with only an SSID; the user name and password are added
                // afterwards through SetUserName and SetPW at the same index.
                ssidRecords[index - 1] = new SSIDRecord() { SSID = SSID };
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only fills a record that already exists; an empty slot or an out-of-range index returns
        /// false.
        /// </summary>
        internal static bool SetUserName(int index, string userName)
        {
            if ((index >= 1 && index <= maxSSIDRecords) && ssidRecords[index - 1] != null)
            {
                ssidRecords[index - 1].UserName = userName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The password arrives scrambled and is stored after Unscramble, so whoever reads the
        /// record later sees the unscrambled form.
        /// </summary>
        internal static bool SetPW(int index, string pw)
        {
            if ((index >= 1 && index <= maxSSIDRecords) && ssidRecords[index - 1] != null)
            {
                ssidRecords[index - 1].PW = Unscramble(pw);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null both for an out-of-range index and for an empty slot, so the result alone
        /// can't tell the two apart.
        /// </summary>
        internal static SSIDRecord GetRecord(int index)
        {
            if ((index >= 1 && index <= maxSSIDRecords))
                return ssidRecords[index - 1];
            return null;
        }

        /// <summary>
        /// Returns the non-null records in priority order as a new list; the records in it are the
        /// same objects the table holds, so changing one changes the table.
        /// </summary>
        internal static List<SSIDRecord> GetRecords()
        {
            List<SSIDRecord> ssidList = new List<SSIDRecord>();

            for (int i = 0; i < maxSSIDRecords; i++)
                if (ssidRecords[i] != null)
                    ssidList.Add(ssidRecords[i]);

            return ssidList;
        }

        /// <summary>
        /// Removes the record at the index by moving every later record one slot earlier and
        /// clearing slot 32; an out-of-range index is ignored without any result.
        /// </summary>
        internal static void DeleteRecord(int index)
        {
            if (index >= 1 && index <= maxSSIDRecords)
            {
                for (int i = index - 1; i < maxSSIDRecords - 1; i++)
                    ssidRecords[i] = ssidRecords[i + 1];
                ssidRecords[maxSSIDRecords - 1] = null;
            }
        }

        // We scramble/unscramble TheLabPW with the DNS name of the PC. If the user logins as local admin on the
        // PC, the PW will be as expected, if an unexpected account he/she will get a sprambled PW...
        internal static string Unscramble(string scrambled)
        {
            // i walks the host-name bytes and wraps back to 0 at their end, so the key repeats
            // over input longer than the name.
            int i = 0;
            byte[] scrambledBytes = Encoding.UTF8.GetBytes(scrambled);
            byte[] dnsBytes = Encoding.UTF8.GetBytes(Dns.GetHostEntry("localhost").HostName);
            byte[] plainBytes = new byte[scrambledBytes.Length];

            for (int j = 0; j < scrambledBytes.Length; j++)
            {
                // XOR with the repeating key byte, so running the same step over the output gives
                // the input back. With key bytes 0x41 0x42 and a three-byte input, the key bytes
                // used are 0x41, 0x42, 0x41.
                plainBytes[j] = (byte)(dnsBytes[i] ^ scrambledBytes[j]);
                if (++i >= dnsBytes.Length)
                    i = 0;
            }

            // The XOR result is decoded as UTF-8, so byte sequences that aren't valid UTF-8 come
            // back as replacement characters.
            return Encoding.UTF8.GetString(plainBytes);
        }
    }

  /// <summary>
  /// Implements the RPCs of the generated LLEAPNetwork base class; besides the logger, the only
  /// state it keeps is the token.
  /// </summary>
  public class LLEAPService : LLEAPNetwork.LLEAPNetworkBase
    {
        private readonly ILogger<LLEAPService> _logger;
        /// <summary>
        /// Token the Wi-Fi calls compare with the request's SecurityToken: the sum over the
        /// upper-cased host name of each character code minus 3. For a host name "ab" that is
        /// (65-3)+(66-3) = 125.
        /// </summary>
        private int token = Dns.GetHostEntry("localhost").HostName.ToUpper().ToCharArray().Sum(x => x - 3);

        public LLEAPService(ILogger<LLEAPService> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Maps the requested app to its install, stops any copies already running when ForceStart
        /// is set, then starts it through Launcher. A null install path gives a null path,
        /// File.Exists returns false for it, and the call ends with AppNotFound, as it does for an
        /// AppId name with no InstallationEnum match.
        /// </summary>
        public override Task<LaunchReply> LaunchApp(LaunchRequest request, ServerCallContext context)
        {
            // The request enum and the installation enum are linked only by their names, compared
            // ignoring case.
            if (Enum.TryParse(request.AppId.ToString(), true, out InstallationManager.InstallationEnum app_enum))
            {
                InstallationProductInfo info = InstallationManager.Instance.GetInstallation(app_enum);
                var application = info.InstallPath == null ? null : Path.Combine(info.InstallPath, info.MainExecutableRelativeInstallPath);

                if (File.Exists(application))
                {
                    // Applications are not started as admin in order to have the apps started on the user session and
                    // thereby accessible by the user.
                    // Check if we can see it
                    var processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(application));

                    // Running copies are found by executable name without extension, so any
                    // process of that name counts, whatever path it was started from.
                    if (processes.Length > 0)
                    {
                        // Without ForceStart a running copy is reported and left alone.
                        if (!request.ForceStart)
                            return Task.FromResult(new LaunchReply { LaunchResult = LaunchReply.Types.LaunchResult.AppAlreadyRunningUseForce, ErrMessage = $"Launching {request.AppId.ToString()} failed since already running and force wasn't specified." });

                        // We may have to kill them, let's do that now
                        foreach (Process process in processes)
                        {
                            // Stays true while this process may still be alive; any process still
                            // alive after the retries ends the whole launch with a failure.
                            bool process_not_yet_closed = true;

                            // Up to three rounds of Kill followed by a 2-second wait, so one
                            // process that won't stop can hold the call for about six seconds.
                            for (int retry = 0; retry < 3; retry++)
                            {
                                try
                                {
                                    process.Kill();
                                }
                                catch (InvalidOperationException)
                                {
                                    // Ends the retries as a success, since Kill throwing
                                    // InvalidOperationException is taken to mean the process is
                                    // gone.
                                    process_not_yet_closed = false; // Already exited
                                    break;
                                }
                                catch
                                {
                                }

                                try
                                {
                                    // WaitForExit(2000) returns false on timeout, which leads to
                                    // another round of Kill.
                                    if (!process.WaitForExit(2000))
                                        process_not_yet_closed = true;
                                    else
                                    {
                                        process_not_yet_closed = false;
                                        break;
                                    }
                                }
                                catch
                                {
                                    // A failing wait counts as still running, so the loop tries
                                    // again.
                                    process_not_yet_closed = true;
                                }
                            }

                            // Processes are stopped in turn, so earlier ones may already be killed
                            // when a later one makes the call fail.
                            if (process_not_yet_closed)
                                return Task.FromResult(new LaunchReply { LaunchResult = LaunchReply.Types.LaunchResult.AlreadyRunningAppCouldNotBeStopped, ErrMessage = $"Launching {request.AppId.ToString()} failed since already running app failed to stop." });
                        }
                    }

                    // The executable path is quoted so spaces in the install folder survive, and
                    // the request arguments follow unchanged after one space.
                    if (Launcher.Launch("\"" + application + "\" " + request.Arguments, out string res_message))
                        return Task.FromResult(new LaunchReply { LaunchResult = LaunchReply.Types.LaunchResult.Ok });
                    else
                        return Task.FromResult(new LaunchReply {  LaunchResult = LaunchReply.Types.LaunchResult.AppFailedToStart, ErrMessage = $"Launching {request.AppId.ToString()} failed: {res_message}" });
                }
            }

            // Reached both for an app name with no installation match and for an executable that
            // isn't on disk.
            return Task.FromResult(new LaunchReply { LaunchResult = LaunchReply.Types.LaunchResult.AppNotFound, ErrMessage = $"Launching {request.AppId.ToString()} failed since not found" });
        }

        /// <summary>
        /// Walks every LLEAP_Applications value, skips those without a matching installation or
        /// executable, and adds one entry per running process, so two copies of one app give two
        /// entries. Arguments come from each process's command line as read through wmic.
        /// </summary>
        public override Task<RunningAppsReply> GetRunningApps(RunningAppsRequest request, ServerCallContext context)
        {
            RunningAppsReply reply = new RunningAppsReply();

            // Go through all known application and check if running
            foreach (LLEAP_Applications app_enum in Enum.GetValues(typeof(LLEAP_Applications)))
            {
                // Values whose names have no InstallationEnum counterpart are skipped.
                if (Enum.TryParse(app_enum.ToString(), true, out InstallationManager.InstallationEnum getter_enum))
                {
                    InstallationProductInfo info = InstallationManager.Instance.GetInstallation(getter_enum);

                    if (info.InstallPath != null)
                    {
                        var application = Path.Combine(info.InstallPath, info.MainExecutableRelativeInstallPath);

                        if (File.Exists(application))
                        {
                            // Check if running
                            var processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(application));

                            foreach (Process p in processes)
                            {
                                string filename = Path.GetFileName(application);
                                // Asks wmic for the process's command line and keeps the first
                                // output line that mentions the executable file name, or an empty
                                // string when no line does.
                                string arguments = wmic($" process where processid={p.Id} get CommandLine", filename);

                                // Arguments will be the rest of the line beyond executeable in case execuatable is the first word
                                if (!string.IsNullOrEmpty(arguments))
                                    arguments = arguments.Substring(arguments.IndexOf(filename) + filename.Length + 2).Trim();

                                // Arguments holds the text after the file name and two more
                                // characters, the closing quote and a space, then trimmed; for a
                                // command line "C:\Apps\Sim.exe" -x 1 it is -x 1. Responding is
                                // read from the process at this moment.
                                reply.RunningApps.Add(new RunningAppsReply.Types.RunningApp() { AppId = app_enum, Arguments = arguments, Responding = p.Responding});
                            }
                        }
                    }
                }
            }

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Lists each LLEAP_Applications value whose main executable exists under its install path.
        /// </summary>
        public override Task<InstalledAppsReply> GetInstalledApps(InstalledAppsRequest request, ServerCallContext context)
        {
            InstalledAppsReply reply = new InstalledAppsReply();

            foreach (LLEAP_Applications app_enum in Enum.GetValues(typeof(LLEAP_Applications)))
            {
                if (Enum.TryParse(app_enum.ToString(), true, out InstallationManager.InstallationEnum getter_enum))
                {
                    InstallationProductInfo info = InstallationManager.Instance.GetInstallation(getter_enum);

                    // The reply's Version comes from the first installation checked that has a
                    // non-empty version, even one whose executable later turns out to be missing.
                    if (string.IsNullOrEmpty(reply.Version))
                        reply.Version = info.Version;

                    if (info.InstallPath != null)
                    {
                        var application = Path.Combine(info.InstallPath, info.MainExecutableRelativeInstallPath);

                        if (File.Exists(application))
                            reply.InstalledApps.Add(app_enum);
                    }
                }
            }

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Reports each adapter left after filtering, with its IPv4 unicast, DHCP, DNS and gateway
        /// addresses, plus Wi-Fi details for wireless ones. OnlyEnabled drops adapters that aren't
        /// Up, and OnlyWiFi drops every type except Wireless80211.
        /// </summary>
        public override Task<NetworkInterfacesReply> GetNetworkInterfaces(NetworkInterfacesRequest request, ServerCallContext context)
        {
            NetworkInterfacesReply reply = new NetworkInterfacesReply();
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in interfaces)
            {
                if (request.OnlyEnabled && ni.OperationalStatus != OperationalStatus.Up)
                    continue;

                // Adapters named "Local Area Connection*" and PPP, tunnel and loopback adapters
                // are left out whatever the request flags say.
                if (ni.Name.StartsWith("Local Area Connection*") ||
                    ni.NetworkInterfaceType == NetworkInterfaceType.Ppp ||
                    ni.NetworkInterfaceType == NetworkInterfaceType.Tunnel ||
                    ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;

                if (request.OnlyWiFi && ni.NetworkInterfaceType != NetworkInterfaceType.Wireless80211)
                    continue;

                NetworkInterfaceInfo nii = new NetworkInterfaceInfo()
                {
                    NetworkInterfaceGUID = ni.Id,
                    IsOperational = (ni.OperationalStatus == OperationalStatus.Up),
                    Type = ni.NetworkInterfaceType.ToString(), 
                    Name = ni.Name,
                    Description = ni.Description
                };

                // Only IPv4 addresses are copied; IPv6 entries in each of the four lists are
                // dropped.
                foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        nii.Ipv4Addresses.Add(ip.Address.ToString());
                }

                foreach (IPAddress ip in ni.GetIPProperties().DhcpServerAddresses)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        nii.DhcpServerIPv4Addresses.Add(ip.ToString());
                }

                foreach (IPAddress ip in ni.GetIPProperties().DnsAddresses)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        nii.DnsServerIPv4Addresses.Add(ip.ToString());
                }

                foreach (GatewayIPAddressInformation ip in ni.GetIPProperties().GatewayAddresses)
                {
                    if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        nii.GatewayIPv4Addresses.Add(ip.Address.ToString());
                }

                // Wi-Fi details come from the WLAN client, matched to this adapter by its GUID.
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                {
                    WiFiInfo wifi = new WiFiInfo();
                    WlanClient client = new WlanClient();
                    foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
                    {
                        // Only the WLAN interface of this adapter
                        if (Guid.TryParse(ni.Id, out Guid niGuid) && wlanIface.InterfaceGuid != niGuid)
                            continue;

                        try
                        {
                            // Any exception while reading the current connection is swallowed,
                            // leaving SSID and signal at their defaults.
                            var dot11Ssid = wlanIface.CurrentConnection.wlanAssociationAttributes.dot11Ssid;
                            // Only the first SSIDLength bytes of the SSID buffer are the name,
                            // decoded as ASCII.
                            wifi.SSID = new string(Encoding.ASCII.GetChars(dot11Ssid.SSID, 0, (int)dot11Ssid.SSIDLength));
                            wifi.SignalStrengthPercent = wlanIface.CurrentConnection.wlanAssociationAttributes.wlanSignalQuality;
                        }
                        catch
                        {
                        }


                        // The available-network and BSS lists give a second reading that overrides
                        // the values above whenever a matching BSS entry is found.
                        Wlan.WlanAvailableNetwork[] networks = wlanIface.GetAvailableNetworkList(0);
                        Wlan.WlanBssEntry[] bssEntries = wlanIface.GetNetworkBssList();

                        foreach (Wlan.WlanAvailableNetwork network in networks)
                        {
                            // Picks the network that is connectable and flagged as connected; the
                            // first such network ends the search whether or not a BSS entry
                            // matched it.
                            if (network.networkConnectable && ((network.flags & Wlan.WlanAvailableNetworkFlags.Connected) > 0))
                            {
                                List<Wlan.WlanBssEntry> met = new List<Wlan.WlanBssEntry>();

                                foreach (Wlan.WlanBssEntry bssEntry in bssEntries)
                                {
                                    // BSS entries are matched by comparing the whole SSID byte
                                    // buffers; only the first match is used below.
                                    if (network.dot11Ssid.SSID.SequenceEqual(bssEntry.dot11Ssid.SSID))
                                        met.Add(bssEntry);
                                }

                                if (met.Count <= 0)
                                    break;

                                var dot11Ssid = met[0].dot11Ssid;
                                wifi.SSID = new string(Encoding.ASCII.GetChars(dot11Ssid.SSID, 0, (int)dot11Ssid.SSIDLength));
                                // The centre frequency is divided by 1000 before the channel
                                // lookup, so 2437000 becomes 2437; signal percent is derived from
                                // the entry's RSSI.
                                wifi.Channel = DaltaRix.Wlan.WlanTools.GetChannelFromFrequency(met[0].chCenterFrequency / 1000);
                                wifi.SignalStrengthPercent = (uint)DaltaRix.Wlan.WlanTools.GetSignalQualityFromDbm(met[0].rssi);
                                break;
                            }
                        }
                    }

                    // Set even when nothing could be read, so every wireless adapter in the reply
                    // carries a WifiInfo.
                    nii.WifiInfo = wifi;
                }

                reply.NetworkInterfaceInfos.Add(nii);
            }

            return Task.FromResult(reply);
        }

        /// <summary>
        /// After the token check, finds the requested SSID on the first WLAN interface that offers
        /// it, stores a profile with the decrypted password and asks that interface to connect. The
        /// reply only says the calls were made; whether the connection succeeded isn't checked.
        /// </summary>
        public override Task<ConnectWiFiReply> ConnectToWiFi(ConnectWiFiRequest request, ServerCallContext context)
        {
            if (request.SecurityToken != token)
                return Task.FromResult(new ConnectWiFiReply { ConnectWiFiResult = ConnectWiFiReply.Types.ConnectWiFiResult.InvalidSecurityToken, ErrMessage = $"Invalid token used" });

            WlanClient client = new WlanClient();
            Wlan.WlanAvailableNetwork? theNetwork = null;
            WlanClient.WlanInterface theInterface = null;
            string foundSSIDs = "";

            // Find the first interface providing our SSID
            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                // Check if specific interface GUID has been requested and it is match given GUID
                if (!string.IsNullOrEmpty(request.NetworkInterfaceGUID) && (string.Compare(wlanIface.InterfaceGuid.ToString(), request.NetworkInterfaceGUID, true) != 0))
                    continue;

                // Ad hoc profiles are included in the list searched.
                Wlan.WlanAvailableNetwork[] networks = wlanIface.GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags.IncludeAllAdhocProfiles);

                foreach (Wlan.WlanAvailableNetwork network in networks)
                {
                    var dot11Ssid = network.dot11Ssid;
                    // Names are decoded as UTF-8 for the comparison, which has to equal
                    // request.SSID exactly, case included.
                    var name = new string(Encoding.UTF8.GetChars(dot11Ssid.SSID, 0, (int)dot11Ssid.SSIDLength));

                    if (name == request.SSID)
                    {
                        theNetwork = network;
                        theInterface = wlanIface;
                        break;
                    }
                }

                // The first interface offering the SSID wins and later interfaces aren't searched.
                if (theNetwork != null)
                    break;

                // If we get here the network isn't found
                foundSSIDs += string.Join(',', networks.Select(x => new string(Encoding.ASCII.GetChars(x.dot11Ssid.SSID, 0, (int)x.dot11Ssid.SSIDLength))));
            }

            // foundSSIDs lists the names seen, decoded as ASCII, comma-separated within one
            // interface but with no separator between interfaces.
            if (theNetwork == null)
                return Task.FromResult(new ConnectWiFiReply { ConnectWiFiResult = ConnectWiFiReply.Types.ConnectWiFiResult.SsidNotFound, ErrMessage = $"Failed to find the SSID {request.SSID} among the found ones: {foundSSIDs}" });

            // The password is decrypted with the SSID as key, and the profile takes the network's
            // own BSS type, authentication and cipher.
            if (!WlanTools.CreateProfile(theNetwork.Value.dot11Ssid, null, theNetwork.Value.dot11BssType, theNetwork.Value.dot11DefaultAuthAlgorithm, theNetwork.Value.dot11DefaultCipherAlgorithm, Decrypt(request.SSID, request.EncryptedPassword), out string profileXml, out string profileName))
                return Task.FromResult(new ConnectWiFiReply { ConnectWiFiResult = ConnectWiFiReply.Types.ConnectWiFiResult.ConnectCallFailed, ErrMessage = "Failed to create SSID profile" });

            // Connect names the profile by profileName, so it has to be stored on the interface
            // first.
            theInterface.SetProfile(Wlan.WlanProfileFlags.AllUser, profileXml, true);
            theInterface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, profileName);

            theInterface.Scan();	// Need rescan after explicit connect call

            return Task.FromResult(new ConnectWiFiReply { ConnectWiFiResult = ConnectWiFiReply.Types.ConnectWiFiResult.CallOkResultUnknown });
        }

        /// <summary>
        /// Disconnects every WLAN interface that lists a network flagged as connected, and reports
        /// NothingToDisconnectFrom only when no interface did.
        /// </summary>
        public override Task<DisconnectWiFiReply> DisonnectFromWiFi(DisconnectWiFiRequest request, ServerCallContext context)
        {
            if (request.SecurityToken != token)
                return Task.FromResult(new DisconnectWiFiReply { DisconnectWiFiResult = DisconnectWiFiReply.Types.DisconnectWiFiResult.InvalidSecurityToken, ErrMessage = $"Invalid token used" });

            // Find the interface to the WiFi using 80211
            WlanClient client = new WlanClient();
            bool notDone = true;
            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                Wlan.WlanAvailableNetwork[] networks = wlanIface.GetAvailableNetworkList(0);
                Wlan.WlanBssEntry[] bssEntries = wlanIface.GetNetworkBssList();

                foreach (Wlan.WlanAvailableNetwork network in networks)
                {
                    if ((network.flags & Wlan.WlanAvailableNetworkFlags.Connected) > 0)
                    {
                        wlanIface.Disconnect();
                        notDone = false;
                        break;
                    }
                }
            }

            if (notDone)
                return Task.FromResult(new DisconnectWiFiReply { DisconnectWiFiResult = DisconnectWiFiReply.Types.DisconnectWiFiResult.NothingToDisconnectFrom, ErrMessage = $"Nothing to disconnect from" });

            return Task.FromResult(new DisconnectWiFiReply { DisconnectWiFiResult = DisconnectWiFiReply.Types.DisconnectWiFiResult.CallOkResultUnknown, ErrMessage = "" });
        }

        /// <summary>
        /// For each WLAN interface, raises Synchronizer's ignore counter and starts an elevated
        /// PowerShell that flips the adapter's IPv6 binding. The processes aren't waited on, so
        /// ResetOk means they were started, not that the reset finished.
        /// </summary>
        public override Task<ResetWiFiReply> ResetWiFi(ResetWiFiRequest request, ServerCallContext context)
        {
            if (request.SecurityToken != token)
                return Task.FromResult(new ResetWiFiReply { ResetWiFiResult = ResetWiFiReply.Types.ResetWiFiResult.InvalidSecurityToken, ErrMessage = $"Invalid token used" });

            // Find the interface to the WiFi using 80211
            WlanClient client = new WlanClient();
            int numberOfWiFiInterfaces = 0;

            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                numberOfWiFiInterfaces++;
                // This method never lowers the counter, so IgnoreNetworkChange stays true until
                // StopIgnoreNetworkChange has been called as many times as this ran.
                Synchronizer.StartIgnoreNetworkChange();
                Synchronizer.StartIgnoreNetworkChange();    // Twice 'cause some unknown code turns it off along the road
                var name = wlanIface.InterfaceName;

                
                Process p = new Process();
                p.StartInfo.UseShellExecute = true;
                if (OperatingSystem.IsWindows())
                    p.StartInfo.Verb = "runas";     // Elevation is Windows' own; elsewhere .NET refuses every verb but "open"
                p.StartInfo.FileName = "Powershell.exe";

                // Either branch leaves the ms_tcpip6 binding in the state it found it, flipping it
                // twice in between.
                string cmd_parameter = @"if ((Get-NetAdapterBinding -Name '$NAME$' -ComponentID ms_tcpip6).Enabled) {Disable-NetAdapterBinding -Name '$NAME$' -ComponentID ms_tcpip6 ; Enable-NetAdapterBinding -Name '$NAME$' -ComponentID ms_tcpip6} else {Enable-NetAdapterBinding -Name '$NAME$' -ComponentID ms_tcpip6 ; Disable-NetAdapterBinding -Name '$NAME$' -ComponentID ms_tcpip6}";  

                // Single quotes are doubled for PowerShell's single-quoted strings and double
                // quotes escaped with a backslash for the command line; a null name becomes empty.
                // A name Wi-Fi 'A' becomes Wi-Fi ''A''.
                cmd_parameter = cmd_parameter.Replace("$NAME$", (name ?? "").Replace("'", "''").Replace("\"", "\\\""));

                // The command is wrapped in & { } inside double quotes and passed through
                // -Command.
                p.StartInfo.Arguments = " -Command \"& {" + cmd_parameter + @"}""";
                // Any error will be shown on the console - that is a good thing and why we use UseShellExecute - since we are not interested in the output

                p.Start();
            }

            // Zero means the loop never ran and no process was started.
            if (numberOfWiFiInterfaces == 0)
                return Task.FromResult(new ResetWiFiReply { ResetWiFiResult = ResetWiFiReply.Types.ResetWiFiResult.InterfaceNotFound, ErrMessage = $"No WiFi interface found" });

            return Task.FromResult(new ResetWiFiReply { ResetWiFiResult = ResetWiFiReply.Types.ResetWiFiResult.ResetOk, ErrMessage = "" });
        }

        public override Task<IPAddressReply> SetIPAddress(IPAddressRequest request, ServerCallContext context)
        {
            IPAddressReply reply = new IPAddressReply { IpAddressResult = IPAddressReply.Types.IPAddressResult.InvalidSecurityToken, ErrMessage = $"Invalid token used" };
            return Task.FromResult(reply);
        }

        public override Task<DHCPReply> SetDHCP(DHCPRequest request, ServerCallContext context)
        {
            DHCPReply reply = new DHCPReply { DhcpResult = DHCPReply.Types.DHCPResult.InvalidSecurityToken, ErrMessage = $"Invalid token used" };
            return Task.FromResult(reply);
}

        /// <summary>
        /// Returns the server's current time in UTC and the name of the account this service runs
        /// under.
        /// </summary>
        public override Task<ComputerInfoReply> GetComputerInfo(ComputerInfoRequest request, ServerCallContext context)
        {
            ComputerInfoReply reply = new ComputerInfoReply { RemoteNow = DateTime.Now.ToUniversalTime().ToTimestamp(), LoggedOnUser = System.Environment.UserName };
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Runs wmic with the given arguments, waits for it to exit, then reads its output. With a
        /// filter it returns the first line containing it, or an empty string when none does;
        /// without one it returns the whole output.
        /// </summary>
        private string wmic(string cmd, string filter = null)
        {
            string result = "";

            // Expected format of output is "CommandLine="DevicesDisplayAndSound.exe""
            ProcessStartInfo psi = new ProcessStartInfo("wmic", cmd) { RedirectStandardOutput = true, UseShellExecute = false, CreateNoWindow = true };

            using (Process p = new Process() { StartInfo = psi })
            {
                p.Start();
                p.WaitForExit();

                if (filter != null)
                {
                    while (!p.StandardOutput.EndOfStream)
                    {
                        string line = p.StandardOutput.ReadLine();
                        if (line.Contains(filter))
                            return line;
                    }
                }
                else
                    result = p.StandardOutput.ReadToEnd();
            }

            return result;
        }

        /// <summary>
        /// AES-decrypts base64 data with a key and IV both built from the first 8 characters of
        /// key, padded with '*' when shorter. Encoding.Unicode turns 8 characters into 16 bytes,
        /// giving a 128-bit key; for key "Lab" the text used is "Lab*****".
        /// </summary>
        private static string Decrypt(string key, string data)
        {
            string encryptionKey = key.Length > 8 ? key.Substring(0, 8) : key.PadRight(8, '*');

            AesCryptoServiceProvider crypto = new AesCryptoServiceProvider();
            // Zero padding is undone later by trimming trailing '\0' characters, so a plaintext
            // that itself ends in NUL characters loses them.
            crypto.Padding = PaddingMode.Zeros;
            byte[] encryptedDataInBytes = Convert.FromBase64String(data);
            byte[] keyInBytes = Encoding.Unicode.GetBytes(encryptionKey);
            byte[] ivInBytes = Encoding.Unicode.GetBytes(encryptionKey);
            // The reversal runs over the UTF-16 bytes, so the IV is the key's byte sequence
            // backwards, not just its characters reversed.
            Array.Reverse(ivInBytes);
            ICryptoTransform transform = crypto.CreateDecryptor(keyInBytes, ivInBytes);
            var decryptedDataInBytes = transform.TransformFinalBlock(encryptedDataInBytes, 0, encryptedDataInBytes.Length);
            return Encoding.Unicode.GetString(decryptedDataInBytes).TrimEnd('\0');
        }
    }
}
