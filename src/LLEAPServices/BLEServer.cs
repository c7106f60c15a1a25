/*
 * Runs a Bluetooth LE GATT server through which a connected client can manage stored Wi-Fi records
 * and make this machine join one of them. Create builds three services (network, device name,
 * authentication) and advertises each one, while Advertise separately publishes a plain
 * manufacturer-data advertisement. A client first writes the key to the Authentication
 * characteristic, which stamps its device id in authenticatedClients; the SSID record and Wi-Fi
 * control write handlers act only within 30 seconds of that stamp. Results of those writes go back
 * as notifications on the SSID record and Wi-Fi state characteristics, not in the write response,
 * and Wi-Fi details come from WlanClient scans.
 */
using DaltaRix.Wlan;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Storage.Streams;

namespace LLEAPServices
{
    /// <summary>
    /// Handlers are wired by Create, so no request reaches this class until Create has completed at
    /// least the service that owns the characteristic.
    /// </summary>
    public class BLEServer
    {
        /// <summary>
        /// These hold the created characteristics; chSSIDRecord and chWifiState are used later to
        /// send notifications, and each field stays null until Create reaches it.
        /// </summary>
        GattLocalCharacteristic chSSIDRecord;
        GattLocalCharacteristic chWifiControl;
        GattLocalCharacteristic chWifiState;
        GattLocalCharacteristic chWifiChannel;
        GattLocalCharacteristic chWifiCountry;
        GattLocalCharacteristic chWifiError;
        GattLocalCharacteristic chWifiIP;
        GattLocalCharacteristic chEthernetState;
        GattLocalCharacteristic chEthernetIP;
        GattLocalCharacteristic chFullName;
        GattLocalCharacteristic chAuthentication;
        GattLocalCharacteristic chAuthStatus;
        /// <summary>
        /// Shared 24-hex-digit tail of every UUID: each one is an 8-digit prefix plus this, giving
        /// the 32 hex digits Guid.Parse accepts without hyphens, e.g. "00000400" + BaseGuid for the
        /// network service.
        /// </summary>
        const string BaseGuid = "D746409284E7DAD34863FE4A";

        /// <summary>
        /// Contains no await, so it runs to completion synchronously; the advertisement carries
        /// only the manufacturer entry with the given company id, and any failure other than a
        /// missing WinRT type is only written to debug output.
        /// </summary>
        public async Task Advertise()
        {
            try
            {
                // setup publishing:
                var manufacturerData = new BluetoothLEManufacturerData()
                {
                    CompanyId = 0x1ca
                };

                var advertisement = new BluetoothLEAdvertisement();
                advertisement.ManufacturerData.Add(manufacturerData);

                var publisher = new BluetoothLEAdvertisementPublisher(advertisement);
                publisher.StatusChanged += Publisher_StatusChanged;
                publisher.Start();
            }
            catch (TypeLoadException)
            {
                // not running under uwp context
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc.ToString());
            }
        }
        private void Publisher_StatusChanged(BluetoothLEAdvertisementPublisher sender, BluetoothLEAdvertisementPublisherStatusChangedEventArgs args)
        {
            var status = args.Status;
        }
        /// <summary>
        /// Builds the services in a fixed order. A failed service provider skips that service and
        /// moves on, but a failed characteristic returns from the whole method, so every later
        /// characteristic and service is never created or advertised.
        /// </summary>
        public async Task Create()
        {
            try
            {
                var adapter = await BluetoothAdapter.GetDefaultAsync();

                // Without an adapter that supports the peripheral role, no GATT server can be
                // hosted, so the method ends without creating anything and without reporting it.
                if (adapter != null && adapter.IsPeripheralRoleSupported)
                {
                    // Create a service with the specified UUID
                    var svcUuid = Guid.Parse($"00000400{BaseGuid}");
                    var result = await GattServiceProvider.CreateAsync(svcUuid);
                    if (result.Error == BluetoothError.Success)
                    {
                        var serviceProvider = result.ServiceProvider;
                        var svcSSID = serviceProvider.Service;

                        var descriptionStr = "SSID Record Control Point";                        
                        var chUUID = Guid.Parse($"0000040C{BaseGuid}");
                        // Reads are unprotected, but writes need an encrypted link, so a client
                        // must be paired or bonded before it can send record commands.
                        var ssidRecordParams = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read | GattCharacteristicProperties.Write | GattCharacteristicProperties.Notify,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            WriteProtectionLevel = GattProtectionLevel.EncryptionRequired,   // Passwords are written here
                            UserDescription = descriptionStr
                        };

                        // Each characteristic follows the same pattern: create it, store it in its
                        // field and subscribe its handlers only on success, otherwise stop.
                        var ch = await svcSSID.CreateCharacteristicAsync(chUUID, ssidRecordParams);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chSSIDRecord = ch.Characteristic;
                            chSSIDRecord.ReadRequested += ChSSIDRecord_ReadRequested;
                            chSSIDRecord.WriteRequested += ChSSIDRecord_WriteRequested;
                        }
                        else
                            return;
                        // Write-only; the outcome of a control write is reported on the Wi-Fi
                        // state characteristic, not here.
                        var wifiControlBLEUUID = Guid.Parse($"0000040D{BaseGuid}");
                        var wifiControlParams = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Write,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "WiFi Control"
                        };
                        ch = await svcSSID.CreateCharacteristicAsync(wifiControlBLEUUID, wifiControlParams);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chWifiControl = ch.Characteristic;
                            chWifiControl.WriteRequested += ChWifiControl_WriteRequested;
                        }
                        else
                        {
                            return;
                        }
                        // Notify is what lets ChWifiControl_WriteRequested push its result byte to
                        // subscribed clients.
                        var wifiStateBLEUUID = Guid.Parse($"00000403{BaseGuid}");
                        var wifiStateParams = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read | GattCharacteristicProperties.Notify,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "WiFi State"
                        };

                        ch = await svcSSID.CreateCharacteristicAsync(wifiStateBLEUUID, wifiStateParams);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chWifiState = ch.Characteristic;
                            chWifiState.ReadRequested += ChWifiState_ReadRequested;
                        }
                        else
                        {
                            return;
                        }
                        // Read-only; the value is computed fresh on each read from the current
                        // connection.
                        var wifiChannelBLEUUID = Guid.Parse($"00000405{BaseGuid}");
                        var wifiChannelParams = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "WiFi Channel"
                        };

                        ch = await svcSSID.CreateCharacteristicAsync(wifiChannelBLEUUID, wifiChannelParams);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chWifiChannel = ch.Characteristic;
                            chWifiChannel.ReadRequested += ChWifiChannel_ReadRequested;
                        }
                        else
                        {
                            return;
                        }
                        // Reads and writes are accepted at the GATT level, although the handlers
                        // return or store no value.
                        var wifiCountryBLEUUID = Guid.Parse($"00000406{BaseGuid}");
                        var wifiCountryParams = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read | GattCharacteristicProperties.Write,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "WiFi Country/region"
                        };

                        ch = await svcSSID.CreateCharacteristicAsync(wifiCountryBLEUUID, wifiCountryParams);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chWifiCountry = ch.Characteristic;
                            chWifiCountry.ReadRequested += ChWifiCountry_ReadRequested;
                            chWifiCountry.WriteRequested += ChWifiCountry_WriteRequested;
                        }
                        else
                        {
                            return;
                        }
                        var wifiErrorBLEUUID = Guid.Parse($"00000407{BaseGuid}");
                        var wifiErrorParams = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read | GattCharacteristicProperties.Notify,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "WiFi Error Code"
                        };

                        ch = await svcSSID.CreateCharacteristicAsync(wifiErrorBLEUUID, wifiErrorParams);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chWifiError = ch.Characteristic;
                            chWifiError.ReadRequested += ChWifiError_ReadRequested;
                        }
                        else
                        {
                            return;
                        }
                        var wifiIPBLEUUID = Guid.Parse($"00000408{BaseGuid}");
                        var wifiIPParams = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read | GattCharacteristicProperties.Notify,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "WiFi IP Address"
                        };

                        ch = await svcSSID.CreateCharacteristicAsync(wifiIPBLEUUID, wifiIPParams);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chWifiIP = ch.Characteristic;
                            chWifiIP.ReadRequested += ChWifiIP_ReadRequested;
                        }
                        else
                        {
                            return;
                        }
                        var ethernetStateBLEUUID = Guid.Parse($"00000409{BaseGuid}");
                        var parameters = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read | GattCharacteristicProperties.Notify,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "Ethernet state"
                        };

                        ch = await svcSSID.CreateCharacteristicAsync(ethernetStateBLEUUID, parameters);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chEthernetState = ch.Characteristic;
                            chEthernetState.ReadRequested += ChEthernetState_ReadRequested;
                        }
                        else
                        {
                            return;
                        }
                        var ethernetIPBLEUUID = Guid.Parse($"0000040A{BaseGuid}");
                        parameters = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read | GattCharacteristicProperties.Notify,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "Ethernet IP Addr"
                        };

                        ch = await svcSSID.CreateCharacteristicAsync(ethernetIPBLEUUID, parameters);
                        if (ch.Error == BluetoothError.Success)
                        {
                            chEthernetIP = ch.Characteristic;
                            chEthernetIP.ReadRequested += ChEthernetIP_ReadRequested;
                        }
                        else
                        {
                            return;
                        }
                        // Reached only after all nine characteristics of the network service
                        // exist, so a client discovering it sees the complete set.
                        var ssidRecordSvcParams = new GattServiceProviderAdvertisingParameters
                        {
                            IsDiscoverable = true,
                            IsConnectable = true
                        };

                        serviceProvider.StartAdvertising(ssidRecordSvcParams);
                        serviceProvider = null;
                    }
                    // Create a service with the specified UUID
                    var svcGenericAccessUuid = Guid.Parse($"000001E0{BaseGuid}");
                    var resultGA = await GattServiceProvider.CreateAsync(svcGenericAccessUuid);
                    if (resultGA.Error == BluetoothError.Success)
                    {
                        var serviceProviderGA = resultGA.ServiceProvider;
                        var svcGA = serviceProviderGA.Service;

                        // Served with the host name resolved at read time, not a fixed string.
                        var chGenericNameUUID = Guid.Parse($"000001E1{BaseGuid}");
                        var iparamGenericName = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "Device Name"
                        };

                        var chGenericName = await svcGA.CreateCharacteristicAsync(chGenericNameUUID, iparamGenericName);
                        if (chGenericName.Error == BluetoothError.Success)
                        {
                            chFullName = chGenericName.Characteristic;
                            chFullName.ReadRequested += ChFullName_ReadRequested;
                        }
                        else
                            return;
                        var ssidGARecordSvcParams = new GattServiceProviderAdvertisingParameters
                        {
                            IsDiscoverable = true,
                            IsConnectable = true
                        };

                        serviceProviderGA.StartAdvertising(ssidGARecordSvcParams);
                        serviceProviderGA = null;
                    }

                    // Holds the key exchange that the record and control handlers depend on
                    // through Authenticated.
                    var svcCustomAccessUuid = Guid.Parse($"000001B0{BaseGuid}");
                    var resultCA = await GattServiceProvider.CreateAsync(svcCustomAccessUuid);
                    if (resultCA.Error == BluetoothError.Success)
                    {
                        var serviceProviderCA = resultCA.ServiceProvider;
                        var svcCA = serviceProviderCA.Service;
                        var chAuthenticationUUID = Guid.Parse($"000001B1{BaseGuid}");
                        // Write-only and encrypted, so the key is never readable and cannot be
                        // written over an unencrypted link.
                        var chParameter = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Write,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            WriteProtectionLevel = GattProtectionLevel.EncryptionRequired,   // The key is written here
                            UserDescription = "Authentication"
                        };
                        var chAuth = await svcCA.CreateCharacteristicAsync(chAuthenticationUUID, chParameter);
                        if (chAuth.Error == BluetoothError.Success)
                        {
                            chAuthentication = chAuth.Characteristic;
                            chAuthentication.WriteRequested += ChAuthentication_WriteRequested;
                        }
                        else
                            return;
                        // Lets a client check whether its key write was accepted, since the key
                        // write itself replies the same way whether or not the key matched.
                        var chAuthStatusUUID = Guid.Parse($"000001B2{BaseGuid}");
                        var authStatusParams = new GattLocalCharacteristicParameters
                        {
                            CharacteristicProperties =
                                GattCharacteristicProperties.Read | GattCharacteristicProperties.Notify,
                            ReadProtectionLevel = GattProtectionLevel.Plain,
                            UserDescription = "Status"
                        };
                        var chAuthS = await svcCA.CreateCharacteristicAsync(chAuthStatusUUID, authStatusParams);
                        if (chAuthS.Error == BluetoothError.Success)
                        {
                            chAuthStatus = chAuthS.Characteristic;
                            chAuthStatus.ReadRequested += ChAuthStatus_ReadRequested;
                            chAuthStatus.SubscribedClientsChanged += ChAuthStatus_SubscribedClientsChanged;
                        }
                        else
                            return;

                        var ssidGARecordSvcParams = new GattServiceProviderAdvertisingParameters
                        {
                            IsDiscoverable = true,
                            IsConnectable = true
                        };

                        serviceProviderCA.StartAdvertising(ssidGARecordSvcParams);
                        serviceProviderCA = null;
                    }
                }
            }
            catch (TypeLoadException)
            {
            }
        }
        /// <summary>
        /// Answers every read with an empty value; record results reach the client only through the
        /// notifications sent by the write handler.
        /// </summary>
        private async void ChSSIDRecord_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
            var deferral = args.GetDeferral();
            var writer = new DataWriter();
            var request = await args.GetRequestAsync();
            request.RespondWithValue(writer.DetachBuffer());
            deferral.Complete();
        }
        /// <summary>
        /// Payload layout is a command byte, a record byte for commands 1 to 4, then text for
        /// commands 1 to 3. Example: 01 02 followed by "Home" calls AddSSID(2, "Home") and notifies
        /// 80 01 02. Unknown commands and unauthenticated clients get 81, the command and error 1.
        /// An empty payload makes ReadByte throw, and the catch only logs it, so no notification is
        /// sent.
        /// </summary>
        private async void ChSSIDRecord_WriteRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattWriteRequestedEventArgs args)
        {
            try
            {
                var deferral = args.GetDeferral();
                var request = await args.GetRequestAsync();
                var command = 0x00;
                var ssidrec = 0x00;
                bool success = false;
                // Authentication is per device id and lasts 30 seconds from the last key write, so
                // a client has to write the key again before a series of commands that takes
                // longer than that.
                if (Authenticated(args.Session.DeviceId.Id))
                {
                    using (var reader = DataReader.FromBuffer(request.Value))
                    {
                        reader.ByteOrder = ByteOrder.LittleEndian;
                        command = reader.ReadByte();
                        switch (command)
                        {
                            case 0x01: // Add a new record
                                ssidrec = reader.ReadByte();
                                // Takes all remaining bytes as the string, decoded with the
                                // reader's default encoding, so the text must be the last field
                                // and carries no length prefix.
                                var newssid = reader.ReadString(reader.UnconsumedBufferLength);
                                SSIDRecordManager.AddSSID(ssidrec, newssid);
                                success = true;
                                break;
                            case 0x02: // set the username
                                ssidrec = reader.ReadByte();
                                var newuserName = reader.ReadString(reader.UnconsumedBufferLength);
                                SSIDRecordManager.SetUserName(ssidrec, newuserName);
                                success = true;
                                break;
                            case 0x03: // Set the password
                                ssidrec = reader.ReadByte();
                                var newPW = reader.ReadString(reader.UnconsumedBufferLength);
                                SSIDRecordManager.SetPW(ssidrec, newPW);
                                success = true;
                                break;
                            // Only the record byte is read, and any trailing bytes are ignored.
                            case 0x4: // delete a record
                                ssidrec = reader.ReadByte();
                                SSIDRecordManager.DeleteRecord(ssidrec);
                                success = true;
                                break;
                            // Returns early so the generic success or failure notification below
                            // is not sent. The notification is 80 0A 80 followed by the current
                            // SSID, or only those three bytes when no connection was found.
                            case 0x0a: // get the current ssid
                                GetWiFiInfo(out var currentWifi, out uint channel);
                                var rv = new DataWriter();
                                rv.WriteByte(0x80);
                                rv.WriteByte(0x0A);
                                rv.WriteByte(0x80);
                                if (!string.IsNullOrEmpty(currentWifi))
                                    rv.WriteString(currentWifi);
                                chSSIDRecord.NotifyValueAsync(rv.DetachBuffer());
                                if (request.Option == GattWriteOption.WriteWithResponse) request.Respond();
                                deferral.Complete();
                                return;
                        }
                        // The write is acknowledged before the notification goes out, so a client
                        // sees its write complete first and the outcome afterwards.
                        if (request.Option == GattWriteOption.WriteWithResponse) request.Respond();
                    }
                }
                else
                {
                    command = DataReader.FromBuffer(request.Value).ReadByte();  // A refusal names the command too
                    if (request.Option == GattWriteOption.WriteWithResponse) request.Respond();
                }
                // ssidrec stays 0 for refusals and for any command that did not read a record
                // byte, so the third byte of a reply is meaningful only for commands 1 to 4.
                var writer = new DataWriter();
                if (success)
                {
                    writer.WriteByte(0x80); // succeed code
                    writer.WriteByte((byte)command);
                    writer.WriteByte((byte)ssidrec);
                }
                else
                {
                    writer.WriteByte(0x81);
                    writer.WriteByte((byte)command);
                    writer.WriteByte(1); // Error Code - Unknown command
                }
                chSSIDRecord.NotifyValueAsync(writer.DetachBuffer());
                deferral.Complete();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc.ToString());
            }
        }
        private async void ChSSIDRecord_SubscribedClientsChanged(GattLocalCharacteristic sender, object args)
        {
        }
        /// <summary>
        /// The single command byte is decoded as bit flags: 0xFF selects all records, bit 0x20
        /// selects the recent list, and otherwise the low five bits give a record number from 1 to
        /// 31. Example: 0x03 picks record 3, but 0x23 takes the recent-list branch and ignores the
        /// 3. The state characteristic is notified with 0x0B once a connect is issued and with 0x04
        /// in every other case, including unauthenticated writes.
        /// </summary>
        private async void ChWifiControl_WriteRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattWriteRequestedEventArgs args)
        {
            try
            {
                var deferral = args.GetDeferral();
                var request = await args.GetRequestAsync();

                var writer = new DataWriter();
                var done = false;
                if (Authenticated(args.Session.DeviceId.Id))
                {
                    using (var reader = DataReader.FromBuffer(request.Value))
                    {
                        reader.ByteOrder = ByteOrder.LittleEndian;
                        var commandByte = reader.ReadByte();
                        // 0xFF also has bit 0x20 set and low bits 31, so it must be tested before
                        // the other two cases.
                        var bAll = (commandByte & 0xFF) == 0xFF;
                        var bRecentList = (commandByte & 0x20) == 0x20;
                        var recordNumber = (commandByte & 0x1F);
                        if (bAll)
                        {
                            var lst = SSIDRecordManager.GetRecords();
                        }
                        else if (bRecentList)
                        {
                        }
                        else if (recordNumber > 0)
                        {
                            // Record 0 is excluded by the check above; an unknown number returns
                            // null and falls through to the 0x04 notification.
                            var record = SSIDRecordManager.GetRecord(recordNumber);
                            if (record != null)
                            {
                                var wlanClient = new WlanClient();
                                // Every WLAN interface is tried in turn, and the first one that
                                // sees the SSID and builds a profile is used, after which the loop
                                // stops.
                                foreach(var wlanIface in wlanClient.Interfaces)
                                {
                                    var networks = wlanIface.GetAvailableNetworkList(0);
                                    Wlan.WlanAvailableNetwork? foundNetwork = null;
                                    foreach(var network in networks)
                                    {
                                        var dot = network.dot11Ssid;
                                        // Only the first SSIDLength bytes are meaningful, and they
                                        // are compared as ASCII against the stored record's SSID.
                                        var nwSsid = new string(System.Text.Encoding.ASCII.GetChars(dot.SSID, 0, (int)dot.SSIDLength));
                                        if (nwSsid == record.SSID)
                                        {
                                            foundNetwork = network;
                                            break;
                                        }
                                    }
                                    if (foundNetwork != null)
                                    {
                                        // The profile takes the scanned network's BSS type and
                                        // default authentication and cipher algorithms, with the
                                        // record's stored password as the key, so the record needs
                                        // only an SSID and password.
                                        if (WlanTools.CreateProfile(foundNetwork.Value.dot11Ssid, null,
                                            foundNetwork.Value.dot11BssType, foundNetwork.Value.dot11DefaultAuthAlgorithm,
                                            foundNetwork.Value.dot11DefaultCipherAlgorithm, record.PW, out string profile, out string name))
                                        {
                                            wlanIface.SetProfile(Wlan.WlanProfileFlags.AllUser, profile, true);
                                            // The connect uses the profile name returned by
                                            // CreateProfile, which is why the profile must be set
                                            // on the interface first.
                                            wlanIface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, name);
                                            // The same writer is reused for the 0x04 failure byte
                                            // below; DetachBuffer here empties it, and done keeps
                                            // the second byte from being sent.
                                            writer.WriteByte((byte)0x0B);
                                            chWifiState.NotifyValueAsync(writer.DetachBuffer());
                                            done = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Acknowledged after any 0x0B notification but before a 0x04 one, so clients
                // should not rely on the order of response and notification.
                if (request.Option == GattWriteOption.WriteWithResponse) request.Respond();
                if (!done)
                {
                    writer.WriteByte(0x04);
                    chWifiState.NotifyValueAsync(writer.DetachBuffer());
                }
                deferral.Complete();
            } catch(Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc.ToString());
            }
        }
        private async void ChWifiState_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
        }
        private async void ChWifiState_SubscribedClientsChanged(GattLocalCharacteristic sender, object args)
        {
        }
        /// <summary>
        /// Replies with the channel as one byte, 0 when GetWiFiInfo finds no connection.
        /// Convert.ToByte throws above 255, and the catch then logs the error without sending a
        /// response.
        /// </summary>
        private async void ChWifiChannel_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
            try
            {
                var deferral = args.GetDeferral();
                using (var writer = new DataWriter())
                {
                    writer.ByteOrder = ByteOrder.LittleEndian;
                    GetWiFiInfo(out _, out uint channel);
                    writer.WriteByte(Convert.ToByte(channel));
                    var request = await args.GetRequestAsync();
                    request.RespondWithValue(writer.DetachBuffer());
                }
                deferral.Complete();
            }
            catch(Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc.ToString());
            }
        }
        /// <summary>
        /// Returns true and fills both outputs only when a connected network is found. It waits for
        /// any wireless NIC that is up, then scans every WLAN interface's available list for the
        /// network flagged as connected, and takes the first BSS entry with the same SSID bytes.
        /// The centre frequency in kHz is divided by 1000 before conversion, so 2437000 becomes
        /// 2437 MHz for WlanTools.GetChannelFromFrequency.
        /// </summary>
        private bool GetWiFiInfo(out string SSID, out uint channel)
        {
            channel = 0;
            SSID = null;
            var nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (var nic in nics)
            {
                // The NIC check only decides whether a scan happens at all; the scan itself covers
                // all WLAN interfaces and is not tied to this NIC.
                if (nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up
                    && nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
                {
                    var client = new WlanClient();
                    foreach (var wlanIface in client.Interfaces)
                    {
                        var avail = wlanIface.GetAvailableNetworkList(0);
                        var bss = wlanIface.GetNetworkBssList();
                        foreach (var nw in avail)
                        {
                            if (nw.networkConnectable && ((nw.flags & Wlan.WlanAvailableNetworkFlags.Connected) > 0))
                            {
                                var bsss = new List<Wlan.WlanBssEntry>();
                                foreach(var bssnw in bss)
                                {
                                    // Structural equality compares the two SSID byte arrays
                                    // element by element, because reference equality would never
                                    // match two separately read arrays.
                                    if (System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(nw.dot11Ssid.SSID, bssnw.dot11Ssid.SSID))
                                        bsss.Add(bssnw);
                                }
                                if(bsss.Count() > 0)
                                {
                                    var dot11SSID = bsss[0].dot11Ssid;
                                    SSID = new string(System.Text.Encoding.ASCII.GetChars(dot11SSID.SSID, 0,
                                        (int)dot11SSID.SSIDLength));
                                    channel = WlanTools.GetChannelFromFrequency(bsss[0].chCenterFrequency / 1000);
                                }
                                // Stops at the first connected network even when no BSS entry
                                // matched, and in that case SSID stays null and the method returns
                                // false.
                                break;
                            }
                        }
                    }
                    // Only the first wireless NIC that is up triggers a scan, whatever its result.
                    break;
                }
            }
            return (SSID != null);
        }
        private async void ChWifiCountry_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
        }
        private async void ChWifiCountry_WriteRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattWriteRequestedEventArgs args)
        {
            var deferral = args.GetDeferral();
            deferral.Complete();
        }
        private async void ChWifiError_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
        }
        private async void ChWifiError_SubscribedClientsChanged(GattLocalCharacteristic sender, object args)
        {
        }
        private async void ChWifiIP_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
        }
        private async void ChWifiIP_SubscribedClientsChanged(GattLocalCharacteristic sender, object args)
        {
        }
        private async void ChEthernetState_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
        }
        private async void ChEthernetState_SubscribedClientsChanged(GattLocalCharacteristic sender, object args)
        {
        }
        private async void ChEthernetIP_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
        }
        private async void ChEthernetIP_SubscribedClientsChanged(GattLocalCharacteristic sender, object args)
        {
        }
        /// <summary>
        /// Resolves "localhost" through DNS on every read and returns the host name it reports,
        /// written in the writer's default string encoding.
        /// </summary>
        private async void ChFullName_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
            var deferral = args.GetDeferral();
            using (var writer = new DataWriter())
            {
                writer.ByteOrder = ByteOrder.LittleEndian;
                var hostName = System.Net.Dns.GetHostEntry("localhost").HostName;
                writer.WriteString(hostName);

                var request = await args.GetRequestAsync();
                request.RespondWithValue(writer.DetachBuffer());
            }
            deferral.Complete();
        }
        /// <summary>
        /// Accepts only a 16-byte value. Guid(byte[]) reads the raw bytes in .NET Guid byte order
        /// whatever ByteOrder the reader has, because ReadBytes copies them unchanged. A match with
        /// SSIDRecordManager.AuthKey stamps the client's device id with the current time, and
        /// writing the key again renews the 30-second window. A wrong length or a wrong key is
        /// ignored silently, and the write is still acknowledged.
        /// </summary>
        private async void ChAuthentication_WriteRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattWriteRequestedEventArgs args)
        {
            try
            {
                var deferral = args.GetDeferral();
                var request = await args.GetRequestAsync();

                byte[] valarray = new byte[request.Value.Length];
                using (var reader = DataReader.FromBuffer(request.Value))
                {
                    reader.ByteOrder = ByteOrder.BigEndian;
                    reader.ReadBytes(valarray);
                    if (valarray.Count() == 16)
                    {
                        var id = new Guid(valarray);
                        if (id == SSIDRecordManager.AuthKey)
                        {
                            // The lock guards the dictionary because GATT handlers for different
                            // clients can run at the same time.
                            lock (authenticatedClients)
                            {
                                if (authenticatedClients.ContainsKey(args.Session.DeviceId.Id)) authenticatedClients[args.Session.DeviceId.Id] = DateTime.Now;
                                else
                                {
                                    // The session-close handler is attached only when the device
                                    // id is first added, so a renewal does not subscribe it a
                                    // second time.
                                    authenticatedClients.Add(args.Session.DeviceId.Id, DateTime.Now);
                                    args.Session.SessionStatusChanged += Session_SessionStatusChanged;
                                }
                            }
                        }
                    }
                }
                if (request.Option == GattWriteOption.WriteWithResponse) request.Respond();
                deferral.Complete();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc.ToString());
            }
        }
        /// <summary>
        /// When the session closes, the handler detaches itself and removes the device's entry, so
        /// a reconnecting client must send the key again even if its 30 seconds have not run out.
        /// </summary>
        private void Session_SessionStatusChanged(GattSession sender, GattSessionStatusChangedEventArgs args)
        {
            if (args.Status == GattSessionStatus.Closed)
            {
                sender.SessionStatusChanged -= Session_SessionStatusChanged;
                lock (authenticatedClients)
                    if (authenticatedClients.ContainsKey(sender.DeviceId.Id))
                        authenticatedClients.Remove(sender.DeviceId.Id);
            }
        }
        /// <summary>
        /// Replies with a single byte: 0x55 while the client is inside its 30-second window, 0x00
        /// otherwise.
        /// </summary>
        private async void ChAuthStatus_ReadRequested(GattLocalCharacteristic sender, Windows.Devices.Bluetooth.GenericAttributeProfile.GattReadRequestedEventArgs args)
        {
            try
            {
                var deferral = args.GetDeferral();
                using (var writer = new DataWriter())
                {
                    writer.ByteOrder = ByteOrder.LittleEndian;
                    if (Authenticated(args.Session.DeviceId.Id))
                        writer.WriteByte(0x55);
                    else
                        writer.WriteByte(0x00);
                    var request = await args.GetRequestAsync();
                    request.RespondWithValue(writer.DetachBuffer());
                }
                deferral.Complete();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc.ToString());
            }
        }
        private void ChAuthStatus_SubscribedClientsChanged(GattLocalCharacteristic sender, object args)
        {
        }
        /// <summary>
        /// Maps a device id to the time of its last accepted key write. Entries leave only when the
        /// session closes; expired ones stay in the map and are rejected by Authenticated.
        /// </summary>
        Dictionary<string, DateTime> authenticatedClients = new Dictionary<string, DateTime>();
        /// <summary>
        /// True only for a known device id stamped less than 30 seconds ago. Example: a client
        /// stamped at time t is accepted at t+29.9 s and refused from t+30 s until it writes the
        /// key again.
        /// </summary>
        bool Authenticated(string clientId)
        {
            lock (authenticatedClients)
            {
                if (!authenticatedClients.ContainsKey(clientId)) return false;
                return (DateTime.Now - authenticatedClients[clientId]).TotalSeconds < 30;
            }
        }
    }
}
