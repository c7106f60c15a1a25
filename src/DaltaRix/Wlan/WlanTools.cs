/*
 * Helpers for wireless network work. One looks up the SSID of a network interface's current
 * connection by matching its GUID against the WlanClient interfaces. Two convert a frequency in
 * MHz to a channel number and a dBm reading to a 0–100 quality. CreateProfile builds a WLAN
 * profile XML string from an SSID, BSS type, authentication, cipher and key, mapping each enum to
 * profile text through the private ToProfile overloads and ToKeyType. Enum values those mappers
 * don't list throw ApplicationException, which CreateProfile lets through to its caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Net.NetworkInformation;
using System.Xml;

namespace DaltaRix.Wlan
{
    static class WlanTools
    {
        internal static string GetCurrentlyConnectedSSID(NetworkInterface nif)
        {
            try
            {
                // A malformed Id makes the Guid constructor throw; the catch below turns that,
                // like any failure while reading the connection, into null.
                Guid nifGuid = new Guid(nif.Id);
                WlanClient wlanClient = new WlanClient();
                foreach (WlanClient.WlanInterface wlanIface in wlanClient.Interfaces)
                {
                    if (wlanIface.InterfaceGuid.Equals(nifGuid))
                    {
                        Wlan.Dot11Ssid dot11Ssid = wlanIface.CurrentConnection.wlanAssociationAttributes.dot11Ssid;
                        // Only the first SSIDLength bytes of the SSID buffer are decoded, as
                        // ASCII; the remaining buffer bytes are ignored.
                        return (new string(Encoding.ASCII.GetChars(dot11Ssid.SSID, 0, (int)dot11Ssid.SSIDLength)));
                    }
                }

                // Null means no WlanClient interface carried the same GUID as the given
                // NetworkInterface.
                return null;
            }
            catch
            {
                return null;
            }
        }
        #region Methods

        /// <summary>
        /// Get channel from frequency.
        /// </summary>
        /// <param name="f">
        /// Frequency to convert.
        /// </param>
        /// <returns>
        /// Returns the channel. On error 0 is returned.
        /// </returns>
        public static uint GetChannelFromFrequency(uint f)
        {
            uint retVal = 0;

            // Frequency is between 2401 and 2483 MHz. This will be a 802.11g or a 802.11b connection.
            if ((f > 2400) && (f < 2484))
            {
                // Integer division floors the result, so 2412 gives (2412-2407)/5 = 1 and 2472
                // gives 13.
                retVal = (f - 2407) / 5;
            }

            // Frequency is between 4915 and 4980 MHz (802.11j only).
            else if ((f >= 4915) && (f <= 4980))
            {
                // For example, 4920 gives (4920-4000)/5 = 184.
                retVal = (f - 4000) / 5;
            }

            // Frequency is between 5000 and 5900 MHz.
            else if ((f > 5000) && (f < 5900))
            {
                // For example, 5180 gives 180/5 = 36. A value of 5000 itself falls outside this
                // range and returns 0.
                retVal = (f - 5000) / 5;
            }

            // Special case.
            else if ((f >= 2484) && (f <= 2495))
            {
                // 2484 is tested last because every earlier range excludes it, so 2484 through
                // 2495 all map to 14.
                retVal = 14;
            }

            // Any frequency outside every range leaves the initial 0.
            return retVal;
        }

        /// <summary>
        /// Get signal quality (%) from signal strength in dbm.
        /// </summary>
        /// <param name="signalStrengthDbm">
        /// The signal strength in dbm.
        /// </param>
        /// <returns>
        /// Returns the signal quality in %. On error 0 is returned.
        /// </returns>
        //
        // Signal level (dbm) => Signal strength (%, quality):
        // 
        // DBM  >= -50 = 100%
        // DBM  <= -100  = 0 %
        // DBM  -50-(-100) = 50 unit 
        public static int GetSignalQualityFromDbm(int signalStrengthDbm)
        {
            // The scale is linear from -100 dBm (0) to -50 dBm (100). For example, -75 gives
            // (25/50)*100 = 50, -40 gives 120 and -110 gives -20, both clamped below.
            int retVal = (int)(((signalStrengthDbm + 100.0D) / 50.0D) * 100);

            if (retVal < 0)
            {
                retVal = 0;
            }
            else if (retVal > 100)
            {
                retVal = 100;
            }

            return retVal;
        }

        #endregion

        #region Profile writer

        public static string ToProfile(Wlan.Dot11Ssid ssid)
        {
            if (ssid.SSIDLength == 0)
            {
                // A zero-length SSID yields null rather than an empty hex string.
                return null;
            }
            else
            {
                // BitConverter renders bytes as dash-separated uppercase pairs, so bytes 0x41,0x42
                // become "41-42" and then "4142", two characters per byte.
                return BitConverter.ToString(ssid.SSID, 0, (Int32)ssid.SSIDLength).Replace("-", string.Empty);
            }
        }

        private static string ToProfile(Wlan.Dot11AuthAlgorithm auth)
        {
            switch (auth)
            {
                case Wlan.Dot11AuthAlgorithm.IEEE80211_Open:
                    return "open";

                case Wlan.Dot11AuthAlgorithm.IEEE80211_SharedKey:
                    return "shared";

                case Wlan.Dot11AuthAlgorithm.RSNA:
                    return "WPA2";

                case Wlan.Dot11AuthAlgorithm.RSNA_PSK:
                    return "WPA2PSK";

                case Wlan.Dot11AuthAlgorithm.WPA:
                    return "WPA";

                case Wlan.Dot11AuthAlgorithm.WPA_PSK:
                    return "WPAPSK";

                default:
                    throw new ApplicationException(String.Format("Unable to write authentication algorithm to profile: '{0}'", auth.ToString()));
            }
        }

        private static string ToProfile(Wlan.Dot11CipherAlgorithm cipher)
        {
            switch (cipher)
            {
                case Wlan.Dot11CipherAlgorithm.None:
                    return "none";

                case Wlan.Dot11CipherAlgorithm.WEP40:
                case Wlan.Dot11CipherAlgorithm.WEP104:
                // All three WEP variants share the same profile text.
                case Wlan.Dot11CipherAlgorithm.WEP:
                    return "WEP";

                case Wlan.Dot11CipherAlgorithm.TKIP:
                    return "TKIP";

                case Wlan.Dot11CipherAlgorithm.CCMP:
                    // CCMP is written under the profile name "AES".
                    return "AES";

                default:
                    throw new ApplicationException(String.Format("Unable to write cipher algorithm to profile: '{0}'", cipher.ToString()));
            }
        }

        private static string ToKeyType(Wlan.Dot11CipherAlgorithm cipher)
        {
            // Only the plain WEP value gets "networkKey"; WEP40 and WEP104 fall to "passPhrase".
            if (cipher == Wlan.Dot11CipherAlgorithm.WEP)
            {
                return "networkKey";
            }
            else
            {
                return "passPhrase";
            }
        }

        /// <summary>
        /// Returns true or throws, never false. profileName is the SSID text and profileXml the
        /// complete document, and both stay null if an exception escapes.
        /// </summary>
        internal static bool CreateProfile(Wlan.Dot11Ssid ssid, bool? autoConnect, Wlan.Dot11BssType type, Wlan.Dot11AuthAlgorithm auth, Wlan.Dot11CipherAlgorithm cipher, string password, out string profileXml, out string profileName)
        {
            profileXml = null;
            profileName = null;

            if (autoConnect == null)
            {
                // With no preference given, infrastructure networks default to automatic
                // connection and ad hoc (Independent) ones to manual.
                autoConnect = (type != Wlan.Dot11BssType.Independent);
            }

            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // The encoder is created without a byte order mark, so the string decoded from the
                // stream at the end doesn't begin with a BOM character.
                settings.Encoding = new UTF8Encoding(false);
                using (System.Xml.XmlWriter _writer = XmlWriter.Create(stream, settings))
                {

                    _writer.WriteStartDocument();

                    _writer.WriteStartElement("WLANProfile", "http://www.microsoft.com/networking/WLAN/profile/v1");
                    // The name is decoded as UTF-8 here, while GetCurrentlyConnectedSSID decodes
                    // SSID bytes as ASCII.
                    profileName = Encoding.UTF8.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
                    _writer.WriteStartElement("name");
                    _writer.WriteCData(profileName);
                    _writer.WriteEndElement();

                    // The same SSID bytes are written a second time as hex, so the match doesn't
                    // rely on the text form written above.
                    string hexName = ToProfile(ssid);
                    _writer.WriteStartElement("SSIDConfig");
                    _writer.WriteStartElement("SSID");
                    _writer.WriteElementString("hex", hexName);
                    _writer.WriteEndElement();
                    _writer.WriteEndElement();

                    _writer.WriteElementString("connectionType", type == Wlan.Dot11BssType.Independent ? "IBSS" : "ESS");
                    if (type == Wlan.Dot11BssType.Independent)
                    {
                        // Ad hoc networks are forced to manual mode even when the caller passed
                        // true.
                        autoConnect = false;
                    }
                    _writer.WriteElementString("connectionMode", autoConnect == true ? "auto" : "manual");

                    _writer.WriteStartElement("MSM");
                    _writer.WriteStartElement("security");
                    _writer.WriteStartElement("authEncryption");
                    _writer.WriteElementString("authentication", ToProfile(auth));
                    _writer.WriteElementString("encryption", ToProfile(cipher));
                    _writer.WriteElementString("useOneX", "false");
                    _writer.WriteEndElement();

                    // The sharedKey block is written only for non-open authentication, so open
                    // networks carry no key even with a WEP cipher.
                    if (auth != Wlan.Dot11AuthAlgorithm.IEEE80211_Open)
                    {
                        // Write security info
                        _writer.WriteStartElement("sharedKey");
                        _writer.WriteElementString("keyType", ToKeyType(cipher));
                        _writer.WriteElementString("protected", "false");
                        _writer.WriteStartElement("keyMaterial");
                        // The password goes into CDATA exactly as given, matching protected set to
                        // false above.
                        _writer.WriteCData(password);
                        _writer.WriteEndElement();
                        _writer.WriteEndElement();
                    }

                    // These two calls close security and MSM; WriteEndDocument then closes
                    // WLANProfile.
                    _writer.WriteEndElement();
                    _writer.WriteEndElement();
                    _writer.WriteEndDocument();

                }

                // The stream is read only after the writer's using block has disposed it, so all
                // buffered output is in the stream.
                profileXml = System.Text.Encoding.UTF8.GetString(stream.ToArray());

                return true;
            }
        }

        #endregion
    }
}
