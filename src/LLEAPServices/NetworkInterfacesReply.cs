/*
 * Defines the reply that carries a list of network interface descriptions, each with optional
 * Wi-Fi details, and converts it to and from the protobuf binary wire format.
 * NetworkInterfacesReply holds a repeated list of NetworkInterfaceInfo entries, and each entry may
 * hold one WiFiInfo. Serialization, size calculation, merging, cloning and equality all pass down
 * this chain. Reading goes through each type's static Parser, which creates an empty instance and
 * fills it with MergeFrom over the input, so a field that appears again appends or merges instead
 * of starting over. Fields left at their default are not written, and unrecognised fields are kept
 * so they survive a read and rewrite.
 */
namespace LLEAPServices {
  using Google.Protobuf;

  /*
   *The response to the NetworkInterfaces request
   */
  public sealed class NetworkInterfacesReply : Google.Protobuf.IMessage<NetworkInterfacesReply> {
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not recognise. It stays null until
    /// one appears, and every method below checks for null before using it.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;
    /// <summary>
    /// The shared parser builds an empty reply through the factory stored in _parser, then fills it
    /// from the input with MergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<NetworkInterfacesReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Takes the message type at index 7 of the file descriptor. The index must keep matching
      // this message's position among the top-level messages, or reflection and JSON output would
      // describe the wrong type.
      get { return LLEAPReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }
    /// <summary>
    /// The list is created once and is never null. Because it is readonly, callers change its
    /// contents through NetworkInterfaceInfos but cannot swap the list itself; only the copy
    /// constructor assigns it again.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<NetworkInterfacesReply.Types.NetworkInterfaceInfo> networkInterfaceInfos_ = new Google.Protobuf.Collections.RepeatedField<NetworkInterfacesReply.Types.NetworkInterfaceInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkInterfacesReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkInterfacesReply(NetworkInterfacesReply other) : this() {
      // Gives the copy its own list object, so adding or removing entries on one side does not
      // change the other's list.
      networkInterfaceInfos_ = other.networkInterfaceInfos_.Clone();
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkInterfacesReply Clone() {
      // Runs the copy constructor, so the result owns separate lists and a separate unknown-field
      // set.
      return new NetworkInterfacesReply(this);
    }

    /// <summary>Field number for the "networkInterfaceInfos" field.</summary>
    public const int NetworkInterfaceInfosFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<NetworkInterfacesReply.Types.NetworkInterfaceInfo> NetworkInterfaceInfos {
      get { return networkInterfaceInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any object that is not a NetworkInterfacesReply into null, which the
      // typed overload reports as unequal.
      return Equals(other as NetworkInterfacesReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NetworkInterfacesReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares entries pairwise in order, so the same interfaces listed in a
      // different order make two replies unequal.
      if(!networkInterfaceInfos_.Equals(other.networkInterfaceInfos_)) return false;
      // The static object.Equals handles nulls: two replies without unknown fields pass here,
      // while one with and one without unknown fields do not.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting at 1 and XOR-ing in each part keeps equal replies on equal hashes, since Equals
      // compares exactly the same list and unknown fields.
      int hash = 1;
      hash ^= networkInterfaceInfos_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging; it is not the wire format.
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Each list entry is written as its own tag 10, then a length prefix, then the entry's
      // bytes. An empty list writes nothing, and unknown fields always follow the known ones.
      networkInterfaceInfos_.WriteTo(output, _repeated_networkInterfaceInfos_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must stay in step with WriteTo, because a parent's length prefix is taken from this
      // number. For example, one entry whose body is 20 bytes adds 1 tag byte, 1 length byte and
      // 20 bytes, 22 in all.
      size += networkInterfaceInfos_.CalculateSize(_repeated_networkInterfaceInfos_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NetworkInterfacesReply other) {
      // A null source is ignored instead of throwing.
      if (other == null) {
        return;
      }
      // Entries from the other reply are appended after this reply's own. Nothing is replaced or
      // de-duplicated, so merging the same reply twice doubles the list.
      networkInterfaceInfos_.Add(other.networkInterfaceInfos_);
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the stream, or the current length limit of an enclosing message, is
      // used up, and that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not handled below, including field 1 sent with another wire type, is stored
            // in the unknown-field set instead of being dropped, and WriteTo emits it again.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Tag 10 is field 1 with wire type 2, that is 1 << 3 | 2. Each occurrence adds one more
          // entry, so entries spread through the stream are collected in the order they arrive.
          case 10: {
            networkInterfaceInfos_.AddEntriesFrom(input, _repeated_networkInterfaceInfos_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the NetworkInterfacesReply message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Wireless details for one interface: SSID text, a signal strength value and a channel
      /// number. Each is a scalar that is left off the wire when it is empty or zero.
      /// </summary>
      public sealed class WiFiInfo : Google.Protobuf.IMessage<WiFiInfo> {
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<WiFiInfo> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
          // The first nested type of the reply's descriptor. The index must follow the order in
          // which nested messages are declared in the schema.
          get { return NetworkInterfacesReply.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        ///The us-ascii ssid of the wifi (may be truncated)
        /// </summary>
        private string sSID_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WiFiInfo() {
        }

        /// <summary>Field number for the "SSID" field.</summary>
        public const int SSIDFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WiFiInfo(WiFiInfo other) : this() {
          // Strings are immutable and the numbers are value types, so plain assignment is enough
          // for them. Only the unknown-field set is cloned.
          sSID_ = other.sSID_;
          signalStrengthPercent_ = other.signalStrengthPercent_;
          channel_ = other.channel_;
          _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WiFiInfo Clone() {
          return new WiFiInfo(this);
        }

        /// <summary>
        ///The us-ascii ssid of the wifi (may be truncated)
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string SSID {
          get { return sSID_; }
          set {
            // A null value throws ArgumentNullException. The empty string is the "not set" value,
            // so clearing the SSID means assigning "".
            sSID_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "SignalStrengthPercent" field.</summary>
        public const int SignalStrengthPercentFieldNumber = 2;
        private uint signalStrengthPercent_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public uint SignalStrengthPercent {
          get { return signalStrengthPercent_; }
          set {
            // There is no range check, so any uint value is stored and later written as it is.
            signalStrengthPercent_ = value;
          }
        }

        /// <summary>Field number for the "Channel" field.</summary>
        public const int ChannelFieldNumber = 3;
        private uint channel_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public uint Channel {
          get { return channel_; }
          set {
            channel_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as WiFiInfo);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(WiFiInfo other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // String inequality here is an ordinal, case-sensitive comparison.
          if (SSID != other.SSID) return false;
          if (SignalStrengthPercent != other.SignalStrengthPercent) return false;
          if (Channel != other.Channel) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // A field at its default contributes nothing to the hash, which matches WriteTo leaving
          // such fields off the wire.
          if (SSID.Length != 0) hash ^= SSID.GetHashCode();
          if (SignalStrengthPercent != 0) hash ^= SignalStrengthPercent.GetHashCode();
          if (Channel != 0) hash ^= Channel.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
          // An empty SSID is not written, and a reader then sees the same empty default. Tag 10 is
          // field 1 with wire type 2, a length-prefixed string.
          if (SSID.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(SSID);
          }
          if (SignalStrengthPercent != 0) {
            // Tag 16 is field 2 with wire type 0 (2 << 3), so the value follows as a varint.
            output.WriteRawTag(16);
            output.WriteUInt32(SignalStrengthPercent);
          }
          if (Channel != 0) {
            // Tag 24 is field 3 (3 << 3) with wire type 0, a varint.
            output.WriteRawTag(24);
            output.WriteUInt32(Channel);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (SSID.Length != 0) {
            // Example: SSID "abc", strength 75 and channel 149 give 1+1+3=5, 1+1=2 and 1+2=3
            // bytes, since 149 needs two varint bytes. That makes 10 in all. Each tag costs 1 byte
            // because every field number here is below 16.
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(SSID);
          }
          if (SignalStrengthPercent != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeUInt32Size(SignalStrengthPercent);
          }
          if (Channel != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeUInt32Size(Channel);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(WiFiInfo other) {
          if (other == null) {
            return;
          }
          // Only non-default values overwrite, so a merge can never reset a field to empty or
          // zero. Clearing needs the setters.
          if (other.SSID.Length != 0) {
            SSID = other.SSID;
          }
          if (other.SignalStrengthPercent != 0) {
            SignalStrengthPercent = other.SignalStrengthPercent;
          }
          if (other.Channel != 0) {
            Channel = other.Channel;
          }
          _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                // If the same tag appears again, the later value overwrites the earlier one, so
                // the last one on the wire wins.
                SSID = input.ReadString();
                break;
              }
              case 16: {
                SignalStrengthPercent = input.ReadUInt32();
                break;
              }
              case 24: {
                Channel = input.ReadUInt32();
                break;
              }
            }
          }
        }

        #region Static fields private
        /// <summary>
        /// Factory used by Parser, so each parse starts from a fresh, empty instance.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<WiFiInfo> _parser = new Google.Protobuf.MessageParser<WiFiInfo>(() => new WiFiInfo());
        #endregion
      }

      /// <summary>
      /// Describes one network interface with fields 1 to 10. It holds four identifying strings, an
      /// optional WiFiInfo, an operational flag and four lists of IPv4 address strings.
      /// </summary>
      public sealed class NetworkInterfaceInfo : Google.Protobuf.IMessage<NetworkInterfaceInfo> {
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<NetworkInterfaceInfo> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
          get { return NetworkInterfacesReply.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        ///The GUID for the interface
        /// </summary>
        private string networkInterfaceGUID_ = "";
        /// <summary>
        /// These start as the empty string and their setters reject null, so the Length checks
        /// below never meet null.
        /// </summary>
        private string type_ = "";
        private string name_ = "";
        private string description_ = "";
        /// <summary>
        /// The four address lists are created once and are never null. Only the copy constructor
        /// assigns them again.
        /// </summary>
        private readonly Google.Protobuf.Collections.RepeatedField<string> dhcpServerIPv4Addresses_ = new Google.Protobuf.Collections.RepeatedField<string>();
        private readonly Google.Protobuf.Collections.RepeatedField<string> dnsServerIPv4Addresses_ = new Google.Protobuf.Collections.RepeatedField<string>();
        private readonly Google.Protobuf.Collections.RepeatedField<string> gatewayIPv4Addresses_ = new Google.Protobuf.Collections.RepeatedField<string>();
        private readonly Google.Protobuf.Collections.RepeatedField<string> ipv4Addresses_ = new Google.Protobuf.Collections.RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public NetworkInterfaceInfo() {
        }

        /// <summary>Field number for the "NetworkInterfaceGUID" field.</summary>
        public const int NetworkInterfaceGUIDFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public NetworkInterfaceInfo(NetworkInterfaceInfo other) : this() {
          networkInterfaceGUID_ = other.networkInterfaceGUID_;
          type_ = other.type_;
          name_ = other.name_;
          description_ = other.description_;
          // The WiFiInfo is copied through its own Clone, so editing the copy's Wi-Fi details
          // leaves the source unchanged. A missing WifiInfo stays null.
          wifiInfo_ = other.wifiInfo_ != null ? other.wifiInfo_.Clone() : null;
          isOperational_ = other.isOperational_;
          dhcpServerIPv4Addresses_ = other.dhcpServerIPv4Addresses_.Clone();
          dnsServerIPv4Addresses_ = other.dnsServerIPv4Addresses_.Clone();
          gatewayIPv4Addresses_ = other.gatewayIPv4Addresses_.Clone();
          ipv4Addresses_ = other.ipv4Addresses_.Clone();
          _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public NetworkInterfaceInfo Clone() {
          return new NetworkInterfaceInfo(this);
        }

        /// <summary>
        ///The GUID for the interface
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string NetworkInterfaceGUID {
          get { return networkInterfaceGUID_; }
          set {
            networkInterfaceGUID_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "Type" field.</summary>
        public const int TypeFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Type {
          get { return type_; }
          set {
            type_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "Name" field.</summary>
        public const int NameFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Name {
          get { return name_; }
          set {
            name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "Description" field.</summary>
        public const int DescriptionFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Description {
          get { return description_; }
          set {
            description_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "WifiInfo" field.</summary>
        public const int WifiInfoFieldNumber = 5;
        /// <summary>
        /// Null means there are no Wi-Fi details. That differs from an empty WiFiInfo, which is
        /// still written as tag 42 with length 0.
        /// </summary>
        private NetworkInterfacesReply.Types.WiFiInfo wifiInfo_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public NetworkInterfacesReply.Types.WiFiInfo WifiInfo {
          get { return wifiInfo_; }
          set {
            // Unlike the string setters, this one does no null check. Assigning null removes the
            // sub-message, and it is then no longer written.
            wifiInfo_ = value;
          }
        }

        /// <summary>Field number for the "IsOperational" field.</summary>
        public const int IsOperationalFieldNumber = 6;
        private bool isOperational_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsOperational {
          get { return isOperational_; }
          set {
            isOperational_ = value;
          }
        }

        /// <summary>Field number for the "DhcpServerIPv4Addresses" field.</summary>
        public const int DhcpServerIPv4AddressesFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<string> DhcpServerIPv4Addresses {
          get { return dhcpServerIPv4Addresses_; }
        }

        /// <summary>Field number for the "DnsServerIPv4Addresses" field.</summary>
        public const int DnsServerIPv4AddressesFieldNumber = 8;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<string> DnsServerIPv4Addresses {
          get { return dnsServerIPv4Addresses_; }
        }

        /// <summary>Field number for the "GatewayIPv4Addresses" field.</summary>
        public const int GatewayIPv4AddressesFieldNumber = 9;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<string> GatewayIPv4Addresses {
          get { return gatewayIPv4Addresses_; }
        }

        /// <summary>Field number for the "Ipv4Addresses" field.</summary>
        public const int Ipv4AddressesFieldNumber = 10;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<string> Ipv4Addresses {
          get { return ipv4Addresses_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as NetworkInterfaceInfo);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(NetworkInterfaceInfo other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (NetworkInterfaceGUID != other.NetworkInterfaceGUID) return false;
          if (Type != other.Type) return false;
          if (Name != other.Name) return false;
          if (Description != other.Description) return false;
          // object.Equals treats two nulls as equal and calls WiFiInfo.Equals when both are set.
          if (!object.Equals(WifiInfo, other.WifiInfo)) return false;
          if (IsOperational != other.IsOperational) return false;
          if(!dhcpServerIPv4Addresses_.Equals(other.dhcpServerIPv4Addresses_)) return false;
          if(!dnsServerIPv4Addresses_.Equals(other.dnsServerIPv4Addresses_)) return false;
          if(!gatewayIPv4Addresses_.Equals(other.gatewayIPv4Addresses_)) return false;
          if(!ipv4Addresses_.Equals(other.ipv4Addresses_)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (NetworkInterfaceGUID.Length != 0) hash ^= NetworkInterfaceGUID.GetHashCode();
          if (Type.Length != 0) hash ^= Type.GetHashCode();
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (Description.Length != 0) hash ^= Description.GetHashCode();
          // Tests the backing field for null first, because calling GetHashCode on a missing
          // WiFiInfo would throw.
          if (wifiInfo_ != null) hash ^= WifiInfo.GetHashCode();
          if (IsOperational != false) hash ^= IsOperational.GetHashCode();
          hash ^= dhcpServerIPv4Addresses_.GetHashCode();
          hash ^= dnsServerIPv4Addresses_.GetHashCode();
          hash ^= gatewayIPv4Addresses_.GetHashCode();
          hash ^= ipv4Addresses_.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
          // Known fields are written in field-number order, and each scalar is skipped while it is
          // at its default.
          if (NetworkInterfaceGUID.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(NetworkInterfaceGUID);
          }
          if (Type.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Type);
          }
          if (Name.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(Name);
          }
          if (Description.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(Description);
          }
          if (wifiInfo_ != null) {
            // Tag 42 is field 5, length-delimited. WriteMessage writes the WiFiInfo's size and
            // then its bytes, so WiFiInfo's CalculateSize and WriteTo must agree.
            output.WriteRawTag(42);
            output.WriteMessage(WifiInfo);
          }
          if (IsOperational != false) {
            // Tag 48 is field 6 as a varint. Only true is written, and it takes one byte.
            output.WriteRawTag(48);
            output.WriteBool(IsOperational);
          }
          // Each address string is written as its own entry, with tags 58, 66, 74 and 82 taken
          // from the codecs below. Strings cannot be packed, so every element repeats its tag.
          dhcpServerIPv4Addresses_.WriteTo(output, _repeated_dhcpServerIPv4Addresses_codec);
          dnsServerIPv4Addresses_.WriteTo(output, _repeated_dnsServerIPv4Addresses_codec);
          gatewayIPv4Addresses_.WriteTo(output, _repeated_gatewayIPv4Addresses_codec);
          ipv4Addresses_.WriteTo(output, _repeated_ipv4Addresses_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (NetworkInterfaceGUID.Length != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(NetworkInterfaceGUID);
          }
          if (Type.Length != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Type);
          }
          if (Name.Length != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
          }
          if (Description.Length != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Description);
          }
          if (wifiInfo_ != null) {
            // ComputeMessageSize counts the length prefix plus the body. For example, a WiFiInfo
            // of 10 bytes gives 1 + 1 + 10 = 12.
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(WifiInfo);
          }
          if (IsOperational != false) {
            // One tag byte plus one byte for the value true.
            size += 1 + 1;
          }
          size += dhcpServerIPv4Addresses_.CalculateSize(_repeated_dhcpServerIPv4Addresses_codec);
          size += dnsServerIPv4Addresses_.CalculateSize(_repeated_dnsServerIPv4Addresses_codec);
          size += gatewayIPv4Addresses_.CalculateSize(_repeated_gatewayIPv4Addresses_codec);
          size += ipv4Addresses_.CalculateSize(_repeated_ipv4Addresses_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(NetworkInterfaceInfo other) {
          if (other == null) {
            return;
          }
          if (other.NetworkInterfaceGUID.Length != 0) {
            NetworkInterfaceGUID = other.NetworkInterfaceGUID;
          }
          if (other.Type.Length != 0) {
            Type = other.Type;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.Description.Length != 0) {
            Description = other.Description;
          }
          if (other.wifiInfo_ != null) {
            // Merges into the existing WiFiInfo field by field instead of replacing it. Values the
            // target already has survive unless the source holds non-default ones.
            if (wifiInfo_ == null) {
              WifiInfo = new NetworkInterfacesReply.Types.WiFiInfo();
            }
            WifiInfo.MergeFrom(other.WifiInfo);
          }
          if (other.IsOperational != false) {
            IsOperational = other.IsOperational;
          }
          // Address lists are appended, and duplicates are kept.
          dhcpServerIPv4Addresses_.Add(other.dhcpServerIPv4Addresses_);
          dnsServerIPv4Addresses_.Add(other.dnsServerIPv4Addresses_);
          gatewayIPv4Addresses_.Add(other.gatewayIPv4Addresses_);
          ipv4Addresses_.Add(other.ipv4Addresses_);
          _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                NetworkInterfaceGUID = input.ReadString();
                break;
              }
              case 18: {
                Type = input.ReadString();
                break;
              }
              case 26: {
                Name = input.ReadString();
                break;
              }
              case 34: {
                Description = input.ReadString();
                break;
              }
              case 42: {
                // If field 5 appears more than once, each occurrence merges into the same WiFiInfo
                // instead of replacing it.
                if (wifiInfo_ == null) {
                  WifiInfo = new NetworkInterfacesReply.Types.WiFiInfo();
                }
                // ReadMessage reads the length prefix and limits WiFiInfo's MergeFrom to that many
                // bytes. Its ReadTag therefore returns 0 at the end of the sub-message, not at the
                // end of the outer stream.
                input.ReadMessage(WifiInfo);
                break;
              }
              case 48: {
                IsOperational = input.ReadBool();
                break;
              }
              case 58: {
                // Each tag 58 entry adds one address string to the end of the list.
                dhcpServerIPv4Addresses_.AddEntriesFrom(input, _repeated_dhcpServerIPv4Addresses_codec);
                break;
              }
              case 66: {
                dnsServerIPv4Addresses_.AddEntriesFrom(input, _repeated_dnsServerIPv4Addresses_codec);
                break;
              }
              case 74: {
                gatewayIPv4Addresses_.AddEntriesFrom(input, _repeated_gatewayIPv4Addresses_codec);
                break;
              }
              case 82: {
                ipv4Addresses_.AddEntriesFrom(input, _repeated_ipv4Addresses_codec);
                break;
              }
            }
          }
        }

        #region Static fields private
        private static readonly Google.Protobuf.MessageParser<NetworkInterfaceInfo> _parser = new Google.Protobuf.MessageParser<NetworkInterfaceInfo>(() => new NetworkInterfaceInfo());
        #region Codecs
        /// <summary>
        /// The number passed to ForString is the full tag, field 7 &lt;&lt; 3 | 2 = 58. It must
        /// equal the case label in MergeFrom, or entries written here would land in the unknown
        /// fields on reading.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_dhcpServerIPv4Addresses_codec
            = Google.Protobuf.FieldCodec.ForString(58);
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_dnsServerIPv4Addresses_codec
            = Google.Protobuf.FieldCodec.ForString(66);
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_gatewayIPv4Addresses_codec
            = Google.Protobuf.FieldCodec.ForString(74);
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_ipv4Addresses_codec
            = Google.Protobuf.FieldCodec.ForString(82);
        #endregion
        #endregion
      }

    }
    #endregion

    #region Static fields private
    /// <summary>
    /// Factory used by the reply's Parser; each parse starts from an empty list.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<NetworkInterfacesReply> _parser = new Google.Protobuf.MessageParser<NetworkInterfacesReply>(() => new NetworkInterfacesReply());
    /// <summary>
    /// The codec uses tag 10 and the NetworkInterfaceInfo parser. Each entry read creates a fresh
    /// NetworkInterfaceInfo and fills it from that entry's length-delimited bytes.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<NetworkInterfacesReply.Types.NetworkInterfaceInfo> _repeated_networkInterfaceInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(10, NetworkInterfacesReply.Types.NetworkInterfaceInfo.Parser);
    #endregion

  }
}
