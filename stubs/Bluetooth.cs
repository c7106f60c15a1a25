// Stand-in for the WinRT types of Bluetooth LE (Windows.Devices.Bluetooth and its Advertisement and
// GenericAttributeProfile namespaces) and of Windows.Storage.Streams that BLEServer uses, with only
// the members that it calls. This machine has no Bluetooth radio: the default adapter supports the
// peripheral role (there is none while the environment variable LLEAP_NO_BLUETOOTH is set), and the
// stand-in also plays the phone. GattServiceProvider.Advertised lists the service providers that
// started advertising; on a characteristic, ReadAsync and WriteAsync act as a client session,
// raising ReadRequested or WriteRequested and waiting until the handler completes its deferral (a
// write that needs encryption, from a session over a plain link, is refused first), and
// Notifications holds what was notified; GattSession.Close ends a session.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public sealed class Deferral
    {
        private readonly TaskCompletionSource<bool> completed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        internal Task Completed => completed.Task;

        public void Complete()
        {
            completed.TrySetResult(true);
        }
    }
}

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothError
    {
        Success = 0
    }

    public sealed class BluetoothAdapter
    {
        /// <summary>
        /// This stub always answers true, unlike Windows, which reports what the adapter's radio
        /// supports.
        /// </summary>
        public bool IsPeripheralRoleSupported => true;

        /// <summary>
        /// Null when the PC has no Bluetooth adapter, as Windows answers.
        /// </summary>
        public static Task<BluetoothAdapter> GetDefaultAsync()
        {
            return Task.FromResult(Environment.GetEnvironmentVariable("LLEAP_NO_BLUETOOTH") == null ? new BluetoothAdapter() : null);
        }
    }

    public sealed class BluetoothDeviceId
    {
        public string Id { get; internal set; }
    }
}

namespace Windows.Devices.Bluetooth.Advertisement
{
    public sealed class BluetoothLEManufacturerData
    {
        public ushort CompanyId { get; set; }
    }

    public sealed class BluetoothLEAdvertisement
    {
        public IList<BluetoothLEManufacturerData> ManufacturerData { get; } = new List<BluetoothLEManufacturerData>();
    }

    public enum BluetoothLEAdvertisementPublisherStatus
    {
        Created = 0,
        Started = 2
    }

    public sealed class BluetoothLEAdvertisementPublisherStatusChangedEventArgs
    {
        public BluetoothLEAdvertisementPublisherStatus Status { get; internal set; }
    }

    public sealed class BluetoothLEAdvertisementPublisher
    {
        public BluetoothLEAdvertisementPublisher(BluetoothLEAdvertisement advertisement)
        {
            Advertisement = advertisement;
        }

        public BluetoothLEAdvertisement Advertisement { get; }

        public BluetoothLEAdvertisementPublisherStatus Status { get; private set; }

        public event TypedEventHandler<BluetoothLEAdvertisementPublisher, BluetoothLEAdvertisementPublisherStatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// Start never fails here and goes straight to Started, raising StatusChanged before it
        /// returns. In Windows, the publisher passes through Waiting and may end in Aborted, and
        /// the event is raised later.
        /// </summary>
        public void Start()
        {
            Status = BluetoothLEAdvertisementPublisherStatus.Started;
            StatusChanged?.Invoke(this, new BluetoothLEAdvertisementPublisherStatusChangedEventArgs { Status = Status });
        }
    }
}

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    [Flags]
    public enum GattCharacteristicProperties : uint
    {
        None = 0,
        Read = 0x2,
        Write = 0x8,
        Notify = 0x10
    }

    public enum GattProtectionLevel
    {
        Plain = 0,
        EncryptionRequired = 2
    }

    public enum GattWriteOption
    {
        WriteWithResponse = 0,
        WriteWithoutResponse = 1
    }

    public enum GattSessionStatus
    {
        Closed = 0,
        Active = 1
    }

    public sealed class GattServiceProviderAdvertisingParameters
    {
        public bool IsDiscoverable { get; set; }
        public bool IsConnectable { get; set; }
    }

    public sealed class GattServiceProviderResult
    {
        public BluetoothError Error { get; internal set; }
        public GattServiceProvider ServiceProvider { get; internal set; }
    }

    public sealed class GattServiceProvider
    {
        private static readonly List<GattServiceProvider> advertised = new List<GattServiceProvider>();

        /// <summary>
        /// The service providers that started advertising, in that order.
        /// </summary>
        public static IReadOnlyList<GattServiceProvider> Advertised
        {
            get { lock (advertised) return advertised.ToList(); }
        }

        public GattLocalService Service { get; private set; }

        public GattServiceProviderAdvertisingParameters AdvertisingParameters { get; private set; }

        /// <summary>
        /// This stub always succeeds, whereas Windows can answer with an error such as a radio that
        /// is not available.
        /// </summary>
        public static Task<GattServiceProviderResult> CreateAsync(Guid serviceUuid)
        {
            var provider = new GattServiceProvider { Service = new GattLocalService(serviceUuid) };
            return Task.FromResult(new GattServiceProviderResult { Error = BluetoothError.Success, ServiceProvider = provider });
        }

        public void StartAdvertising(GattServiceProviderAdvertisingParameters parameters)
        {
            AdvertisingParameters = parameters;
            lock (advertised)
                advertised.Add(this);
        }
    }

    public sealed class GattLocalService
    {
        private readonly List<GattLocalCharacteristic> characteristics = new List<GattLocalCharacteristic>();

        internal GattLocalService(Guid uuid)
        {
            Uuid = uuid;
        }

        public Guid Uuid { get; }

        public IReadOnlyList<GattLocalCharacteristic> Characteristics => characteristics;

        public Task<GattLocalCharacteristicResult> CreateCharacteristicAsync(Guid characteristicUuid, GattLocalCharacteristicParameters parameters)
        {
            var characteristic = new GattLocalCharacteristic(characteristicUuid, parameters);
            characteristics.Add(characteristic);
            return Task.FromResult(new GattLocalCharacteristicResult { Error = BluetoothError.Success, Characteristic = characteristic });
        }
    }

    public sealed class GattLocalCharacteristicParameters
    {
        public GattCharacteristicProperties CharacteristicProperties { get; set; }
        public GattProtectionLevel ReadProtectionLevel { get; set; }
        public GattProtectionLevel WriteProtectionLevel { get; set; }
        public string UserDescription { get; set; }
    }

    public sealed class GattLocalCharacteristicResult
    {
        public BluetoothError Error { get; internal set; }
        public GattLocalCharacteristic Characteristic { get; internal set; }
    }

    public sealed class GattLocalCharacteristic
    {
        private readonly List<byte[]> notifications = new List<byte[]>();

        /// <summary>
        /// ReadProtectionLevel is not kept, so this stub never refuses a read from an unencrypted
        /// session, unlike Windows, which enforces it.
        /// </summary>
        internal GattLocalCharacteristic(Guid uuid, GattLocalCharacteristicParameters parameters)
        {
            Uuid = uuid;
            CharacteristicProperties = parameters.CharacteristicProperties;
            WriteProtectionLevel = parameters.WriteProtectionLevel;
            UserDescription = parameters.UserDescription;
        }

        public Guid Uuid { get; }
        public GattCharacteristicProperties CharacteristicProperties { get; }
        public GattProtectionLevel WriteProtectionLevel { get; }
        public string UserDescription { get; }

        public event TypedEventHandler<GattLocalCharacteristic, GattReadRequestedEventArgs> ReadRequested;
        public event TypedEventHandler<GattLocalCharacteristic, GattWriteRequestedEventArgs> WriteRequested;
        /// <summary>
        /// This stub never raises the event, unlike Windows, which raises it when a client
        /// subscribes or unsubscribes.
        /// </summary>
        public event TypedEventHandler<GattLocalCharacteristic, object> SubscribedClientsChanged;

        /// <summary>
        /// Every value notified so far, oldest first.
        /// </summary>
        public IReadOnlyList<byte[]> Notifications
        {
            get { lock (notifications) return notifications.ToList(); }
        }

        /// <summary>
        /// This stub records the value whether or not any client has subscribed and returns no
        /// per-client results, unlike Windows. It accepts only buffers made by this stub's
        /// DataWriter.
        /// </summary>
        public Task NotifyValueAsync(IBuffer value)
        {
            lock (notifications)
                notifications.Add(((ByteBuffer)value).Bytes);
            return Task.CompletedTask;
        }

        /// <summary>
        /// A client's read: the value that the ReadRequested handler responded with, or null.
        /// </summary>
        public async Task<byte[]> ReadAsync(GattSession session)
        {
            var args = new GattReadRequestedEventArgs(session);
            ReadRequested?.Invoke(this, args);
            await args.Done();
            return args.Request.Value;
        }

        /// <summary>
        /// A client's write: true when the WriteRequested handler responded. Over a plain link, a
        /// write that needs encryption is refused without raising WriteRequested, as Windows refuses it.
        /// </summary>
        public async Task<bool> WriteAsync(GattSession session, byte[] value, GattWriteOption option = GattWriteOption.WriteWithResponse)
        {
            if (WriteProtectionLevel == GattProtectionLevel.EncryptionRequired && !session.Encrypted)
                return false;

            var args = new GattWriteRequestedEventArgs(session, new GattWriteRequest(new ByteBuffer(value), option));
            WriteRequested?.Invoke(this, args);
            await args.Done();
            return args.Request.Responded;
        }
    }

    public sealed class GattSession
    {
        /// <summary>
        /// A phone's session, over an encrypted link (a paired phone) unless told otherwise.
        /// </summary>
        public GattSession(string deviceId, bool encrypted = true)
        {
            DeviceId = new BluetoothDeviceId { Id = deviceId };
            Encrypted = encrypted;
        }

        public BluetoothDeviceId DeviceId { get; }

        internal bool Encrypted { get; }

        public event TypedEventHandler<GattSession, GattSessionStatusChangedEventArgs> SessionStatusChanged;

        /// <summary>
        /// The client goes away.
        /// </summary>
        public void Close()
        {
            SessionStatusChanged?.Invoke(this, new GattSessionStatusChangedEventArgs { Status = GattSessionStatus.Closed });
        }
    }

    public sealed class GattSessionStatusChangedEventArgs
    {
        public GattSessionStatus Status { get; internal set; }
    }

    /// <summary>
    /// A request is done when the handler's deferral completes, or when the handler returns
    /// without taking one; a client gives up after five seconds, as a real one times out.
    /// </summary>
    public abstract class GattRequestedEventArgs
    {
        private Deferral deferral;

        internal GattRequestedEventArgs(GattSession session)
        {
            Session = session;
        }

        public GattSession Session { get; }

        public Deferral GetDeferral()
        {
            return deferral = new Deferral();
        }

        internal Task Done()
        {
            return deferral == null ? Task.CompletedTask : Task.WhenAny(deferral.Completed, Task.Delay(5000));
        }
    }

    public sealed class GattReadRequestedEventArgs : GattRequestedEventArgs
    {
        internal GattReadRequestedEventArgs(GattSession session) : base(session)
        {
        }

        internal GattReadRequest Request { get; } = new GattReadRequest();

        public Task<GattReadRequest> GetRequestAsync()
        {
            return Task.FromResult(Request);
        }
    }

    public sealed class GattReadRequest
    {
        internal byte[] Value { get; private set; }

        public void RespondWithValue(IBuffer value)
        {
            Value = ((ByteBuffer)value).Bytes;
        }
    }

    public sealed class GattWriteRequestedEventArgs : GattRequestedEventArgs
    {
        internal GattWriteRequestedEventArgs(GattSession session, GattWriteRequest request) : base(session)
        {
            Request = request;
        }

        internal GattWriteRequest Request { get; }

        public Task<GattWriteRequest> GetRequestAsync()
        {
            return Task.FromResult(Request);
        }
    }

    public sealed class GattWriteRequest
    {
        internal GattWriteRequest(IBuffer value, GattWriteOption option)
        {
            Value = value;
            Option = option;
        }

        public IBuffer Value { get; }
        public GattWriteOption Option { get; }
        internal bool Responded { get; private set; }

        public void Respond()
        {
            Responded = true;
        }
    }
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal sealed class ByteBuffer : IBuffer
    {
        public ByteBuffer(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; }
        public uint Length => (uint)Bytes.Length;
    }

    public enum ByteOrder
    {
        LittleEndian = 0,
        BigEndian = 1
    }

    /// <summary>
    /// Strings are written and read as UTF-8.
    /// </summary>
    public sealed class DataWriter : IDisposable
    {
        private readonly List<byte> bytes = new List<byte>();

        public ByteOrder ByteOrder { get; set; }

        public void WriteByte(byte value)
        {
            bytes.Add(value);
        }

        public uint WriteString(string value)
        {
            byte[] encoded = Encoding.UTF8.GetBytes(value);
            bytes.AddRange(encoded);
            return (uint)encoded.Length;
        }

        public IBuffer DetachBuffer()
        {
            var buffer = new ByteBuffer(bytes.ToArray());
            bytes.Clear();
            return buffer;
        }

        public void Dispose()
        {
        }
    }

    public sealed class DataReader : IDisposable
    {
        private readonly byte[] bytes;
        private int position;

        private DataReader(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public ByteOrder ByteOrder { get; set; }

        public uint UnconsumedBufferLength => (uint)(bytes.Length - position);

        public static DataReader FromBuffer(IBuffer buffer)
        {
            return new DataReader(((ByteBuffer)buffer).Bytes);
        }

        public byte ReadByte()
        {
            if (position >= bytes.Length)
                throw new InvalidOperationException("The buffer has no more data");
            return bytes[position++];
        }

        public void ReadBytes(byte[] value)
        {
            if (value.Length > UnconsumedBufferLength)
                throw new InvalidOperationException("The buffer has no more data");
            Array.Copy(bytes, position, value, 0, value.Length);
            position += value.Length;
        }

        /// <summary>
        /// codeUnitCount UTF-8 code units, which are bytes.
        /// </summary>
        public string ReadString(uint codeUnitCount)
        {
            if (codeUnitCount > UnconsumedBufferLength)
                throw new InvalidOperationException("The buffer has no more data");
            string value = Encoding.UTF8.GetString(bytes, position, (int)codeUnitCount);
            position += (int)codeUnitCount;
            return value;
        }

        public void Dispose()
        {
        }
    }
}
