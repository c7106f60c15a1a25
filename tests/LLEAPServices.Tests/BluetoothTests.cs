/*
 * Drives the program's Bluetooth LE services as a phone would, through GATT sessions. A session
 * signs in by writing the auth key to the 000001B1 characteristic. It then writes commands to the
 * 0000040C control point and reads each reply from that characteristic's newest notification. The
 * tests check that a sign-in belongs to one encrypted session and that the control point changes
 * SSIDRecordManager's records only for a signed-in phone. They also check that WiFi control joins
 * a stored network through the simulated WLAN, and how records shift on insert and delete. The
 * records are static and shared, so Dispose empties them after each test.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DaltaRix.Wlan;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Xunit;

namespace LLEAPServices.Tests
{
    /// <summary>
    /// The Bluetooth LE server that the program created, driven as a phone drives it.
    /// </summary>
    [Collection("Program")]
    public class BluetoothTests : IDisposable
    {
        /// <summary>
        /// The fixture is taken but not kept; the tests reach the program only through the static
        /// Bluetooth and record classes.
        /// </summary>
        public BluetoothTests(ProgramFixture program)
        {
        }

        public void Dispose()
        {
            // Deleting record 1 moves the rest up one slot, so repeating it until the count is
            // zero clears every record a test left, and none leaks into the next test.
            while (SSIDRecordManager.GetRecords().Count > 0)
                SSIDRecordManager.DeleteRecord(1);
        }

        /// <summary>
        /// The advertised characteristic of that UUID prefix; the program creates them after gRPC starts.
        /// </summary>
        private static GattLocalCharacteristic Characteristic(string prefix)
        {
            // Eight hex digits of prefix plus this 24-digit suffix make the 32 digits of a GUID
            // without dashes: "000001B1" gives 000001b1-d746-4092-84e7-dad34863fe4a.
            var uuid = Guid.Parse(prefix + "D746409284E7DAD34863FE4A");
            // Checks up to 101 times, 100 ms apart (about 10 s), and gives null if the
            // characteristic never appears, so a caller fails instead of hanging.
            for (int attempt = 0; ; attempt++)
            {
                var found = GattServiceProvider.Advertised.SelectMany(p => p.Service.Characteristics).FirstOrDefault(c => c.Uuid == uuid);
                if (found != null || attempt == 100)
                    return found;
                Thread.Sleep(100);
            }
        }

        private static async Task<GattSession> SignedIn()
        {
            var phone = new GattSession(Guid.NewGuid().ToString());
            // Asserting the write's result makes every test that signs in fail here if the key is
            // refused.
            Assert.True(await Characteristic("000001B1").WriteAsync(phone, SSIDRecordManager.AuthKey.ToByteArray()));
            return phone;
        }

        /// <summary>
        /// Writes to the SSID record control point and answers what it notified.
        /// </summary>
        private static async Task<byte[]> Command(GattSession phone, byte command, byte record, string text = "")
        {
            // The payload is the command byte, the record number, then the text's UTF-8 bytes; the
            // reply is read from the notifications once the awaited write has finished.
            var controlPoint = Characteristic("0000040C");
            await controlPoint.WriteAsync(phone, new[] { command, record }.Concat(Encoding.UTF8.GetBytes(text)).ToArray());
            return controlPoint.Notifications.Last();
        }

        /// <summary>
        /// A password as the phone sends it, which SSIDRecordManager.Unscramble reverses.
        /// </summary>
        private static string Scrambled(string password)
        {
            // Byte i of the password is XORed with byte i % length of the host name, so with a
            // 9-byte host name, password byte 9 uses host byte 0 again.
            byte[] host = Encoding.UTF8.GetBytes(Dns.GetHostEntry("localhost").HostName);
            return Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(password).Select((b, i) => (byte)(b ^ host[i % host.Length])).ToArray());
        }

        [Fact]
        public async Task TheKeyLetsThatSessionInUntilItCloses()
        {
            var status = Characteristic("000001B2");
            var phone = await SignedIn();
            var wrongKey = new GattSession(Guid.NewGuid().ToString());
            await Characteristic("000001B1").WriteAsync(wrongKey, Guid.NewGuid().ToByteArray());
            // The right key, but over an unencrypted link: the write is refused.
            var plainLink = new GattSession(Guid.NewGuid().ToString(), encrypted: false);
            Assert.False(await Characteristic("000001B1").WriteAsync(plainLink, SSIDRecordManager.AuthKey.ToByteArray()));

            // Only the session that wrote the right key over an encrypted link reads 0x55; a fresh
            // session, the plain link and the wrong key all read 0x00.
            Assert.Equal(new byte[] { 0x55 }, await status.ReadAsync(phone));
            Assert.Equal(new byte[] { 0x00 }, await status.ReadAsync(plainLink));
            Assert.Equal(new byte[] { 0x00 }, await status.ReadAsync(new GattSession(Guid.NewGuid().ToString())));
            Assert.Equal(new byte[] { 0x00 }, await status.ReadAsync(wrongKey));
            phone.Close();
            // After Close, a new session with the same device id reads 0x00, so the sign-in
            // follows the session, not the device.
            Assert.Equal(new byte[] { 0x00 }, await status.ReadAsync(new GattSession(phone.DeviceId.Id)));
        }

        [Fact]
        public async Task TheControlPointKeepsRecordsForASignedInPhoneOnly()
        {
            var phone = await SignedIn();

            // Each reply here is 0x80, the command and the record number; commands 0x01, 0x02 and
            // 0x03 set the SSID, user name and password, the password arriving scrambled and
            // stored in clear.
            Assert.Equal(new byte[] { 0x80, 0x01, 1 }, await Command(phone, 0x01, 1, "LabNet"));
            Assert.Equal(new byte[] { 0x80, 0x02, 1 }, await Command(phone, 0x02, 1, "nurse"));
            Assert.Equal(new byte[] { 0x80, 0x03, 1 }, await Command(phone, 0x03, 1, Scrambled("correct-horse-battery")));
            var record = SSIDRecordManager.GetRecord(1);
            Assert.Equal(("LabNet", "nurse", "correct-horse-battery"), (record.SSID, record.UserName, record.PW));
            Assert.Equal(new byte[] { 0x80, 0x0A, 0x80 }, await Command(phone, 0x0A, 0));
            // The write to the control point is itself acknowledged, besides the notification.
            Assert.True(await Characteristic("0000040C").WriteAsync(phone, new byte[] { 0x0A, 0 }));
            // A password is not taken over a plain link, even from a signed-in phone
            Assert.False(await Characteristic("0000040C").WriteAsync(new GattSession(phone.DeviceId.Id, encrypted: false), new byte[] { 0x03, 1 }.Concat(Encoding.UTF8.GetBytes(Scrambled("overheard"))).ToArray()));
            Assert.Equal("correct-horse-battery", SSIDRecordManager.GetRecord(1).PW);
            // These two replies lead with 0x81: command 0x07 on record 1, then a delete (0x04)
            // from a session that never signed in, after which the very same record object is
            // still in place.
            Assert.Equal(new byte[] { 0x81, 0x07, 1 }, await Command(phone, 0x07, 1));
            Assert.Equal(new byte[] { 0x81, 0x04, 1 }, await Command(new GattSession(Guid.NewGuid().ToString()), 0x04, 1));
            Assert.Same(record, SSIDRecordManager.GetRecord(1));

            // The signed-in delete takes effect, and as record 1 was the only one, it is gone.
            Assert.Equal(new byte[] { 0x80, 0x04, 1 }, await Command(phone, 0x04, 1));
            Assert.Null(SSIDRecordManager.GetRecord(1));
        }

        [Fact]
        public async Task WiFiControlJoinsTheNetworkOfAStoredRecord()
        {
            using var machine = new TestMachine();
            // One network in range whose key is the password stored below, so the simulated join
            // can succeed.
            machine.Set("LLEAP_WLAN_NETWORKS", machine.Write("networks.txt", "LabNet,RSNA_PSK,CCMP,correct-horse-battery,2437,-60\n"));
            var phone = await SignedIn();
            var control = Characteristic("0000040D");
            var state = Characteristic("00000403");
            await Command(phone, 0x01, 1, "LabNet");
            await Command(phone, 0x03, 1, Scrambled("correct-horse-battery"));

            // Writing 1 to the WiFi control characteristic asks for the join of the stored
            // record's network.
            bool responded = await control.WriteAsync(phone, new byte[] { 1 });
            var wlan = new WlanClient().Interfaces[0];
            var ssid = wlan.CurrentConnection.wlanAssociationAttributes.dot11Ssid;
            // The WLAN stub keeps the joined network for the whole process, so it is left at once,
            // before any assertion can throw and leave it joined for later tests.
            wlan.Disconnect();
            Assert.True(responded);
            Assert.Equal(new byte[] { 0x0B }, state.Notifications.Last());
            Assert.Equal("LabNet", Encoding.UTF8.GetString(ssid.SSID, 0, (int)ssid.SSIDLength));

            // Writing 2 brings state 0x04; a session that never signed in then writes 1, the state
            // stays 0x04 and no network is joined, so CurrentConnection throws.
            await control.WriteAsync(phone, new byte[] { 2 });
            Assert.Equal(new byte[] { 0x04 }, state.Notifications.Last());
            await control.WriteAsync(new GattSession(Guid.NewGuid().ToString()), new byte[] { 1 });
            Assert.Equal(new byte[] { 0x04 }, state.Notifications.Last());
            Assert.Throws<InvalidOperationException>(() => wlan.CurrentConnection);
        }

        [Fact]
        public async Task DeviceNameAndWiFiChannelAreRead()
        {
            var phone = new GattSession(Guid.NewGuid().ToString());

            // Both characteristics are read by a session that never signed in.
            Assert.Equal(Encoding.UTF8.GetBytes(Dns.GetHostEntry("localhost").HostName), await Characteristic("000001E1").ReadAsync(phone));
            Assert.Equal(new byte[] { 0 }, await Characteristic("00000405").ReadAsync(phone));
        }

        [Fact]
        public async Task WithoutABluetoothAdapterCreateAdvertisesNothing()
        {
            // Waiting for the program's own services first keeps the advertised count from
            // changing during the test.
            Characteristic("000001B2");     // The program's own server is done
            int advertised = GattServiceProvider.Advertised.Count;
            using var machine = new TestMachine();
            machine.Set("LLEAP_NO_BLUETOOTH", "1");

            // With LLEAP_NO_BLUETOOTH set, Create adds no advertised service.
            await new BLEServer().Create();

            Assert.Equal(advertised, GattServiceProvider.Advertised.Count);
        }

        [Fact]
        public void RecordsSlideDownOnInsertAndUpOnDelete()
        {
            // Inserting at a slot pushes later records down: [A], then [B, A], then C at slot 2
            // gives [B, C, A]; deleting slot 1 leaves [C, A].
            SSIDRecordManager.AddSSID(1, "A");
            SSIDRecordManager.AddSSID(1, "B");
            SSIDRecordManager.AddSSID(2, "C");
            Assert.Equal(new[] { "B", "C", "A" }, SSIDRecordManager.GetRecords().Select(r => r.SSID));

            SSIDRecordManager.DeleteRecord(1);
            Assert.Equal(new[] { "C", "A" }, SSIDRecordManager.GetRecords().Select(r => r.SSID));
            // Slot 3 lies past the two remaining records, so setting its password fails, and
            // adding at slot 33 fails too.
            Assert.False(SSIDRecordManager.SetPW(3, "x"));
            Assert.False(SSIDRecordManager.AddSSID(33, "D"));
        }
    }
}
