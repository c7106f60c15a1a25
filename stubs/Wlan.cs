// Stand-in for the wrapper of Windows' native WLAN API (DaltaRix.Wlan.WlanClient and Wlan), with only
// the members that the code calls. It simulates one WiFi radio: while the file that the environment
// variable LLEAP_WLAN_NETWORKS names exists, there is one interface, and the file lists the networks
// in range, one a line: SSID,authentication,cipher,key,frequency in MHz,signal in dBm
// (authentication and cipher as named in Wlan.Dot11AuthAlgorithm and Wlan.Dot11CipherAlgorithm, the
// key empty for an open network). Profiles and the joined network last as long as the process.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace DaltaRix.Wlan
{
    public static class Wlan
    {
        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public enum Dot11AuthAlgorithm : uint
        {
            IEEE80211_Open = 1,
            IEEE80211_SharedKey = 2,
            WPA = 3,
            WPA_PSK = 4,
            RSNA = 6,
            RSNA_PSK = 7
        }

        public enum Dot11CipherAlgorithm : uint
        {
            None = 0x00,
            WEP40 = 0x01,
            TKIP = 0x02,
            CCMP = 0x04,
            WEP104 = 0x05,
            WEP = 0x101
        }

        public enum Dot11BssType
        {
            Infrastructure = 1,
            Independent = 2,
            Any = 3
        }

        [Flags]
        public enum WlanAvailableNetworkFlags
        {
            Connected = 0x00000001,
            HasProfile = 0x00000002
        }

        [Flags]
        public enum WlanGetAvailableNetworkFlags
        {
            IncludeAllAdhocProfiles = 0x00000001
        }

        [Flags]
        public enum WlanProfileFlags
        {
            AllUser = 0
        }

        public enum WlanConnectionMode
        {
            Profile = 0
        }

        public struct WlanAvailableNetwork
        {
            public string profileName;
            public Dot11Ssid dot11Ssid;
            public Dot11BssType dot11BssType;
            public bool networkConnectable;
            public uint wlanSignalQuality;
            public bool securityEnabled;
            public Dot11AuthAlgorithm dot11DefaultAuthAlgorithm;
            public Dot11CipherAlgorithm dot11DefaultCipherAlgorithm;
            public WlanAvailableNetworkFlags flags;
        }

        public struct WlanBssEntry
        {
            public Dot11Ssid dot11Ssid;
            public int rssi;
            public uint chCenterFrequency;     // kHz
        }

        public struct WlanAssociationAttributes
        {
            public Dot11Ssid dot11Ssid;
            public uint wlanSignalQuality;
        }

        public struct WlanConnectionAttributes
        {
            public WlanAssociationAttributes wlanAssociationAttributes;
        }
    }

    public class WlanClient
    {
        private static readonly Dictionary<string, string> profiles = new Dictionary<string, string>();
        private static string joinedSSID;

        public WlanInterface[] Interfaces
        {
            get { return File.Exists(Environment.GetEnvironmentVariable("LLEAP_WLAN_NETWORKS") ?? "") ? new[] { new WlanInterface() } : new WlanInterface[0]; }
        }

        public class WlanInterface
        {
            private class Network
            {
                public string SSID;
                public Wlan.Dot11AuthAlgorithm Auth;
                public Wlan.Dot11CipherAlgorithm Cipher;
                public string Key;
                public uint FrequencyMHz;
                public int Dbm;
            }

            private const int ERROR_BAD_PROFILE = 1206;

            public Guid InterfaceGuid { get; } = new Guid("6c1f7d3e-2b7a-4d3c-9a51-0e8f2c4b1a01");

            public string InterfaceName { get; } = "Wi-Fi";

            /// <summary>
            /// Throws when no network is joined, as the real one does.
            /// </summary>
            public Wlan.WlanConnectionAttributes CurrentConnection
            {
                get
                {
                    Network joined = InRange().FirstOrDefault(n => n.SSID == joinedSSID);
                    if (joined == null)
                        throw new InvalidOperationException("The interface is not connected to a network");

                    return new Wlan.WlanConnectionAttributes
                    {
                        wlanAssociationAttributes = new Wlan.WlanAssociationAttributes { dot11Ssid = ToSsid(joined.SSID), wlanSignalQuality = Quality(joined) }
                    };
                }
            }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
            {
                return InRange().Select(n => new Wlan.WlanAvailableNetwork
                {
                    profileName = profiles.ContainsKey(n.SSID) ? n.SSID : "",
                    dot11Ssid = ToSsid(n.SSID),
                    dot11BssType = Wlan.Dot11BssType.Infrastructure,
                    networkConnectable = true,
                    wlanSignalQuality = Quality(n),
                    securityEnabled = n.Auth != Wlan.Dot11AuthAlgorithm.IEEE80211_Open,
                    dot11DefaultAuthAlgorithm = n.Auth,
                    dot11DefaultCipherAlgorithm = n.Cipher,
                    flags = (n.SSID == joinedSSID ? Wlan.WlanAvailableNetworkFlags.Connected : 0)
                        | (profiles.ContainsKey(n.SSID) ? Wlan.WlanAvailableNetworkFlags.HasProfile : 0)
                }).ToArray();
            }

            public Wlan.WlanBssEntry[] GetNetworkBssList()
            {
                return InRange().Select(n => new Wlan.WlanBssEntry { dot11Ssid = ToSsid(n.SSID), rssi = n.Dbm, chCenterFrequency = n.FrequencyMHz * 1000 }).ToArray();
            }

            /// <summary>
            /// Keeps the WLANProfile XML under the profile's name. A profile whose authentication the
            /// profile schema does not name is refused, as Windows refuses it.
            /// </summary>
            public void SetProfile(Wlan.WlanProfileFlags flags, string profileXml, bool overwrite)
            {
                XDocument profile = XDocument.Parse(profileXml);
                string authentication = Element(profile, "authentication");
                // Only the authentication value is checked in this stub; Windows validates the
                // whole profile XML before it keeps a profile.
                if (!new[] { "open", "shared", "WPA", "WPAPSK", "WPA2", "WPA2PSK", "WPA3", "WPA3SAE", "WPA3ENT", "WPA3ENT192", "OWE" }.Contains(authentication))
                    throw new Win32Exception(ERROR_BAD_PROFILE, "The profile's authentication is not one that the profile schema names: " + authentication);

                string name = Element(profile, "name");
                if (overwrite || !profiles.ContainsKey(name))
                    profiles[name] = profileXml;
            }

            /// <summary>
            /// Joins the network of the profile's name only when the profile holds that network's
            /// key; an open network needs none.
            /// </summary>
            public void Connect(Wlan.WlanConnectionMode connectionMode, Wlan.Dot11BssType bssType, string profile)
            {
                // The join is decided at once inside the call, and a missing network or profile or
                // a wrong key is passed over in silence; on Windows the connection attempt goes on
                // asynchronously after the call returns.
                Network network = InRange().FirstOrDefault(n => n.SSID == profile);
                if (network == null || !profiles.TryGetValue(profile, out string profileXml))
                    return;

                string key = Element(XDocument.Parse(profileXml), "keyMaterial") ?? "";
                if (network.Auth == Wlan.Dot11AuthAlgorithm.IEEE80211_Open || key == network.Key)
                    joinedSSID = network.SSID;
            }

            public void Disconnect()
            {
                joinedSSID = null;
            }

            /// <summary>
            /// The networks file is read on every call, so there is nothing to scan for.
            /// </summary>
            public void Scan()
            {
            }

            private static List<Network> InRange()
            {
                string file = Environment.GetEnvironmentVariable("LLEAP_WLAN_NETWORKS");
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                    return new List<Network>();

                return File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => l.Split(',')).Select(f => new Network
                {
                    SSID = f[0],
                    Auth = Enum.Parse<Wlan.Dot11AuthAlgorithm>(f[1].Trim(), true),
                    Cipher = Enum.Parse<Wlan.Dot11CipherAlgorithm>(f[2].Trim(), true),
                    Key = f[3],
                    FrequencyMHz = uint.Parse(f[4]),
                    Dbm = int.Parse(f[5])
                }).ToList();
            }

            private static Wlan.Dot11Ssid ToSsid(string ssid)
            {
                byte[] buffer = new byte[32];
                int length = Encoding.UTF8.GetBytes(ssid, 0, ssid.Length, buffer, 0);
                return new Wlan.Dot11Ssid { SSIDLength = (uint)length, SSID = buffer };
            }

            private static uint Quality(Network network)
            {
                return (uint)WlanTools.GetSignalQualityFromDbm(network.Dbm);
            }

            private static string Element(XDocument profile, string name)
            {
                return profile.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
            }
        }
    }
}
