/*
 * Defines protocol buffer messages for WiFi control: a connect request with interface, SSID,
 * encrypted password, security token and user name; disconnect and reset requests that carry only
 * a security token; and connect and disconnect replies that pair a result enum with an error text.
 * Each class converts between its properties and the protobuf binary format. WriteTo emits only
 * fields that differ from their defaults, CalculateSize predicts the same byte count, and
 * MergeFrom(CodedInputStream) decodes tags back into properties. Tags the reader does not
 * recognise are kept in a per-instance UnknownFieldSet and written out again, so such data passes
 * through unchanged. Equality, hashing and cloning cover the same fields plus that unknown-field
 * set.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace LLEAPServices {

  /// <summary>
  ///  Connect to WiFi
  /// </summary>
  public sealed class ConnectWiFiRequest : pb::IMessage<ConnectWiFiRequest> {
    /// <summary>
    /// A single shared parser whose factory yields an empty message. Parsing starts from that
    /// instance and fills it through MergeFrom(CodedInputStream), so every field missing from the
    /// input keeps its default.
    /// </summary>
    private static readonly pb::MessageParser<ConnectWiFiRequest> _parser = new pb::MessageParser<ConnectWiFiRequest>(() => new ConnectWiFiRequest());
    /// <summary>
    /// Stays null until a tag outside the five known ones is read or merged in. Every use either
    /// checks for null or goes through an UnknownFieldSet static helper or the static
    /// object.Equals.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Field numbers used to build wire tags. A tag is the field number shifted left three bits
    /// plus the wire type, so field 1 as a length-delimited string gives (1 &lt;&lt; 3) | 2 = 10,
    /// the value tested in WriteTo and MergeFrom.
    /// </summary>
    public const int NetworkInterfaceGUIDFieldNumber = 1;

    public const int SSIDFieldNumber = 2;

    public const int EncryptedPasswordFieldNumber = 3;

    /// <summary>
    /// Field 4 is a varint (wire type 0), so its tag is (4 &lt;&lt; 3) | 0 = 32 and breaks the 10,
    /// 18, 26, 42 pattern of the string fields.
    /// </summary>
    public const int SecurityTokenFieldNumber = 4;
    /// <summary>
    /// Starts at zero, and zero is also the value that is never written. After a round trip, a
    /// token of 0 cannot be told apart from a token that was never set.
    /// </summary>
    private int securityToken_;

    public const int UserNameFieldNumber = 5;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<ConnectWiFiRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Returns entry 8 of the message list held by LLEAPReflection.Descriptor. The index must
      // keep pointing at this message's own description, because reflection-based code such as
      // JsonFormatter reads field names and types from it.
      get { return global::LLEAPServices.LLEAPReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit IMessage member that forwards to the static Descriptor, so code holding only the
      // interface sees the same description.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConnectWiFiRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConnectWiFiRequest(ConnectWiFiRequest other) : this() {
      // Strings are immutable, so copying the references gives an independent copy. Only the
      // unknown-field set is cloned, so the two instances never share that mutable object.
      networkInterfaceGUID_ = other.networkInterfaceGUID_;
      sSID_ = other.sSID_;
      encryptedPassword_ = other.encryptedPassword_;
      securityToken_ = other.securityToken_;
      userName_ = other.userName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConnectWiFiRequest Clone() {
      // Goes through the copy constructor, so later changes to either message leave the other
      // untouched.
      return new ConnectWiFiRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int SecurityToken {
      get { return securityToken_; }
      set {
        // Any int is accepted, negatives included. See CalculateSize for why a negative value
        // costs ten bytes on the wire.
        securityToken_ = value;
      }
    }

    /// <summary>
    /// The string backing fields start as empty rather than null. Together with the CheckNotNull
    /// setters, this keeps every string non-null, which the unguarded Length checks throughout the
    /// class rely on.
    /// </summary>
    private string networkInterfaceGUID_ = "";
    private string sSID_ = "";
    private string encryptedPassword_ = "";
    private string userName_ = "";

    /// <summary>
    /// The interface GUID for the WiFi network interface.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string NetworkInterfaceGUID {
      get { return networkInterfaceGUID_; }
      set {
        // CheckNotNull throws ArgumentNullException for null. To clear the field, a caller assigns
        // the empty string, which is then omitted from the wire.
        networkInterfaceGUID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// The SSID of the WiFi network to connect to
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string SSID {
      get { return sSID_; }
      set {
        sSID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public string EncryptedPassword {
      get { return encryptedPassword_; }
      set {
        encryptedPassword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public string UserName {
      get { return userName_; }
      set {
        userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      // The as cast turns any argument of another type into null, and the typed overload answers
      // null with false.
      return Equals(other as ConnectWiFiRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(ConnectWiFiRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares ordinally and case-sensitively, so SSIDs "Lab" and "lab" make two
      // messages unequal.
      if (NetworkInterfaceGUID != other.NetworkInterfaceGUID) return false;
      if (SSID != other.SSID) return false;
      if (EncryptedPassword != other.EncryptedPassword) return false;
      if (SecurityToken != other.SecurityToken) return false;
      if (UserName != other.UserName) return false;
      // The static object.Equals is true when both sets are null and false when only one is. Two
      // messages with identical known fields still differ if only one carried unrecognised data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. A message with all fields at
      // their defaults and no unknown fields therefore hashes to exactly 1.
      int hash = 1;
      if (NetworkInterfaceGUID.Length != 0) hash ^= NetworkInterfaceGUID.GetHashCode();
      if (SSID.Length != 0) hash ^= SSID.GetHashCode();
      if (EncryptedPassword.Length != 0) hash ^= EncryptedPassword.GetHashCode();
      if (SecurityToken != 0) hash ^= SecurityToken.GetHashCode();
      if (UserName.Length != 0) hash ^= UserName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      // Returns the JsonFormatter diagnostic text, which lists non-default fields by name.
      // EncryptedPassword and SecurityToken appear in it when set.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in ascending field-number order and only when non-default. An all-default
      // message with no unknown fields writes zero bytes.
      if (NetworkInterfaceGUID.Length != 0) {
        // WriteRawTag emits the precomputed tag byte. WriteString then writes a varint length
        // followed by the UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(NetworkInterfaceGUID);
      }
      if (SSID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(SSID);
      }
      if (EncryptedPassword.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(EncryptedPassword);
      }
      if (SecurityToken != 0) {
        // Tag 32 marks field 4 as a varint. WriteInt32 sign-extends negative values to 64 bits,
        // which is why they take ten bytes.
        output.WriteRawTag(32);
        output.WriteInt32(SecurityToken);
      }
      if (UserName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(UserName);
      }
      // Unknown fields are appended after the known ones, so data this class does not understand
      // survives being read and written again.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      // Mirrors WriteTo field by field. Every known tag fits in one byte, hence the constant 1
      // added before each value's own size.
      int size = 0;
      if (NetworkInterfaceGUID.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. A 36-character ASCII
        // string costs 1 + 36, so with the tag byte this adds 38.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NetworkInterfaceGUID);
      }
      if (SSID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SSID);
      }
      if (EncryptedPassword.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EncryptedPassword);
      }
      if (SecurityToken != 0) {
        // A token of 300 encodes as a two-byte varint and adds 1 + 2 = 3. A token of -1 adds 1 +
        // 10 = 11 because negatives are sign-extended.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SecurityToken);
      }
      if (UserName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(ConnectWiFiRequest other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a merge can never clear a field. A source
      // with an empty SSID leaves this message's SSID as it was.
      if (other.NetworkInterfaceGUID.Length != 0) {
        NetworkInterfaceGUID = other.NetworkInterfaceGUID;
      }
      if (other.SSID.Length != 0) {
        SSID = other.SSID;
      }
      if (other.EncryptedPassword.Length != 0) {
        EncryptedPassword = other.EncryptedPassword;
      }
      if (other.SecurityToken != 0) {
        SecurityToken = other.SecurityToken;
      }
      if (other.UserName.Length != 0) {
        UserName = other.UserName;
      }
      // The helper returns the combined set, which may be a newly created object, so its result
      // must be assigned back.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. Fields may arrive in any order, and a repeated tag overwrites the earlier value, so
      // the last one wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is stored in _unknownFields instead of causing an error.
            // That includes a known field number arriving with an unexpected wire type, such as
            // field 1 as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            NetworkInterfaceGUID = input.ReadString();
            break;
          }
          case 18: {
            SSID = input.ReadString();
            break;
          }
          case 26: {
            EncryptedPassword = input.ReadString();
            break;
          }
          case 32: {
            // ReadInt32 reads a varint and keeps its low 32 bits, so the ten-byte form written for
            // a negative token decodes back to the same negative number.
            SecurityToken = input.ReadInt32();
            break;
          }
          case 42: {
            UserName = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Answer to a connect request: a ConnectWiFiResult code plus an error text, each left off the
  /// wire when at its default.
  /// </summary>
  public sealed class ConnectWiFiReply : pb::IMessage<ConnectWiFiReply> {
    private static readonly pb::MessageParser<ConnectWiFiReply> _parser = new pb::MessageParser<ConnectWiFiReply>(() => new ConnectWiFiReply());
    private pb::UnknownFieldSet _unknownFields;

    public const int ConnectWiFiResultFieldNumber = 1;
    /// <summary>
    /// Starts at CallOkResultUnknown, the enum's zero member. Because it is the default it is never
    /// written, so a receiver that finds no field 1 reads this same value.
    /// </summary>
    private global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult connectWiFiResult_ = global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult.CallOkResultUnknown;

    public const int ErrMessageFieldNumber = 2;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<ConnectWiFiReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 9 of the same message list. The five classes here use indexes 8 through 12 in the
      // order they are declared.
      get { return global::LLEAPServices.LLEAPReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConnectWiFiReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConnectWiFiReply(ConnectWiFiReply other) : this() {
      // The enum is a value type and the string is immutable, so only the unknown-field set needs
      // cloning.
      connectWiFiResult_ = other.connectWiFiResult_;
      errMessage_ = other.errMessage_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConnectWiFiReply Clone() {
      return new ConnectWiFiReply(this);
    }

    /// <summary>
    /// Result of calling the method
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult ConnectWiFiResult {
      get { return connectWiFiResult_; }
      set {
        // No range check is made: any int cast to the enum is stored and later written, even one
        // matching no declared member.
        connectWiFiResult_ = value;
      }
    }

    private string errMessage_ = "";

    /// <summary>
    /// Failure message if failed to connect
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ErrMessage {
      get { return errMessage_; }
      set {
        // Null is rejected as in the request classes, so ErrMessage is always a non-null string.
        errMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as ConnectWiFiReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(ConnectWiFiReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Enum values compare by their underlying integer.
      if (ConnectWiFiResult != other.ConnectWiFiResult) return false;
      if (ErrMessage != other.ErrMessage) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // The default result is left out of the hash, in step with WriteTo and CalculateSize, which
      // also treat it as absent.
      if (ConnectWiFiResult != global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult.CallOkResultUnknown) hash ^= ConnectWiFiResult.GetHashCode();
      if (ErrMessage.Length != 0) hash ^= ErrMessage.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ConnectWiFiResult != global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult.CallOkResultUnknown) {
        // Tag 8 is field 1 as a varint. WriteEnum writes the plain integer, so an undeclared
        // number such as 7 goes out unchanged.
        output.WriteRawTag(8);
        output.WriteEnum((int) ConnectWiFiResult);
      }
      if (ErrMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrMessage);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (ConnectWiFiResult != global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult.CallOkResultUnknown) {
        // ComputeEnumSize sizes the value as an int32 varint. InvalidSecurityToken (4) takes one
        // byte, so this adds 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ConnectWiFiResult);
      }
      if (ErrMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrMessage);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(ConnectWiFiReply other) {
      if (other == null) {
        return;
      }
      // A source whose result is CallOkResultUnknown never overwrites, so such a merge keeps the
      // current result.
      if (other.ConnectWiFiResult != global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult.CallOkResultUnknown) {
        ConnectWiFiResult = other.ConnectWiFiResult;
      }
      if (other.ErrMessage.Length != 0) {
        ErrMessage = other.ErrMessage;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // ReadEnum returns the raw int, and the cast keeps it even when no declared member
            // matches. A switch over the result can therefore meet a value none of its named cases
            // covers.
            ConnectWiFiResult = (global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult) input.ReadEnum();
            break;
          }
          case 18: {
            ErrMessage = input.ReadString();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ConnectWiFiReply message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static class Types {
      /// <summary>
      /// Wire values of the connect result. Zero is also what an unset or omitted field reads as; 1
      /// to 4 are the other codes a reply can carry.
      /// </summary>
      public enum ConnectWiFiResult {
        [pbr::OriginalName("CALL_OK_RESULT_UNKNOWN")] CallOkResultUnknown = 0,
        [pbr::OriginalName("INTERFACE_NOT_FOUND")] InterfaceNotFound = 1,
        [pbr::OriginalName("SSID_NOT_FOUND")] SsidNotFound = 2,
        [pbr::OriginalName("CONNECT_CALL_FAILED")] ConnectCallFailed = 3,
        [pbr::OriginalName("INVALID_SECURITY_TOKEN")] InvalidSecurityToken = 4,
      }

    }
    #endregion
  }

  /// <summary>
  ///  Disconnect from current WiFi
  /// </summary>
  public sealed class DisconnectWiFiRequest : pb::IMessage<DisconnectWiFiRequest> {
    /// <summary>
    /// Carries only field 1, the security token, so tag 8 (field 1, varint) is its single known
    /// tag.
    /// </summary>
    private static readonly pb::MessageParser<DisconnectWiFiRequest> _parser = new pb::MessageParser<DisconnectWiFiRequest>(() => new DisconnectWiFiRequest());
    private pb::UnknownFieldSet _unknownFields;

    public const int SecurityTokenFieldNumber = 1;
    private int securityToken_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<DisconnectWiFiRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 10 of the message list; it must stay aligned with this message's description.
      get { return global::LLEAPServices.LLEAPReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public DisconnectWiFiRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public DisconnectWiFiRequest(DisconnectWiFiRequest other) : this() {
      // A copy needs only the token and a cloned unknown-field set.
      securityToken_ = other.securityToken_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public DisconnectWiFiRequest Clone() {
      return new DisconnectWiFiRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int SecurityToken {
      get { return securityToken_; }
      set {
        securityToken_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as DisconnectWiFiRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(DisconnectWiFiRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SecurityToken != other.SecurityToken) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // An empty request with no unknown fields hashes to 1.
      if (SecurityToken != 0) hash ^= SecurityToken.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // With a zero token and no unknown fields nothing is written, so the encoded message is zero
      // bytes long.
      if (SecurityToken != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(SecurityToken);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (SecurityToken != 0) {
        // A token of 5 adds 1 + 1 = 2 bytes; a negative token adds 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SecurityToken);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(DisconnectWiFiRequest other) {
      if (other == null) {
        return;
      }
      // A zero token in the source never replaces a non-zero token here.
      if (other.SecurityToken != 0) {
        SecurityToken = other.SecurityToken;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Decoded the same way as the connect request's token, so negative values round-trip
            // intact.
            SecurityToken = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Answer to a disconnect request, with the same layout as ConnectWiFiReply but its own result
  /// enum.
  /// </summary>
  public sealed class DisconnectWiFiReply : pb::IMessage<DisconnectWiFiReply> {
    private static readonly pb::MessageParser<DisconnectWiFiReply> _parser = new pb::MessageParser<DisconnectWiFiReply>(() => new DisconnectWiFiReply());
    private pb::UnknownFieldSet _unknownFields;

    public const int DisconnectWiFiResultFieldNumber = 1;
    /// <summary>
    /// Defaults to CallOkResultUnknown, which is omitted from the wire and skipped in the hash.
    /// </summary>
    private global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult disconnectWiFiResult_ = global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult.CallOkResultUnknown;

    public const int ErrMessageFieldNumber = 2;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<DisconnectWiFiReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 11 of the message list.
      get { return global::LLEAPServices.LLEAPReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public DisconnectWiFiReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public DisconnectWiFiReply(DisconnectWiFiReply other) : this() {
      disconnectWiFiResult_ = other.disconnectWiFiResult_;
      errMessage_ = other.errMessage_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public DisconnectWiFiReply Clone() {
      return new DisconnectWiFiReply(this);
    }

    /// <summary>
    /// Result of calling the method
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult DisconnectWiFiResult {
      get { return disconnectWiFiResult_; }
      set {
        // Accepts any enum value without checking it against the declared members.
        disconnectWiFiResult_ = value;
      }
    }

    private string errMessage_ = "";

    /// <summary>
    /// Failure message if failed to disconnect
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ErrMessage {
      get { return errMessage_; }
      set {
        errMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as DisconnectWiFiReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(DisconnectWiFiReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DisconnectWiFiResult != other.DisconnectWiFiResult) return false;
      if (ErrMessage != other.ErrMessage) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      if (DisconnectWiFiResult != global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult.CallOkResultUnknown) hash ^= DisconnectWiFiResult.GetHashCode();
      if (ErrMessage.Length != 0) hash ^= ErrMessage.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Field 1 is written only for non-default results. InvalidSecurityToken is 2 here but 4 in
      // ConnectWiFiResult, so the two enums do not map onto each other by number.
      if (DisconnectWiFiResult != global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult.CallOkResultUnknown) {
        output.WriteRawTag(8);
        output.WriteEnum((int) DisconnectWiFiResult);
      }
      if (ErrMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrMessage);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (DisconnectWiFiResult != global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult.CallOkResultUnknown) {
        // NothingToDisconnectFrom (1) adds 1 + 1 = 2 bytes; the default result adds nothing.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DisconnectWiFiResult);
      }
      if (ErrMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrMessage);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(DisconnectWiFiReply other) {
      if (other == null) {
        return;
      }
      // As in the connect reply, a zero result in the source leaves the current result unchanged.
      if (other.DisconnectWiFiResult != global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult.CallOkResultUnknown) {
        DisconnectWiFiResult = other.DisconnectWiFiResult;
      }
      if (other.ErrMessage.Length != 0) {
        ErrMessage = other.ErrMessage;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The cast keeps undeclared integers, just as in ConnectWiFiReply.
            DisconnectWiFiResult = (global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult) input.ReadEnum();
            break;
          }
          case 18: {
            ErrMessage = input.ReadString();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the DisconnectWiFiReply message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static class Types {
      /// <summary>
      /// Codes 0 to 2. Zero doubles as the value an absent field decodes to.
      /// </summary>
      public enum DisconnectWiFiResult {
        [pbr::OriginalName("CALL_OK_RESULT_UNKNOWN")] CallOkResultUnknown = 0,
        [pbr::OriginalName("NOTHING_TO_DISCONNECT_FROM")] NothingToDisconnectFrom = 1,
        [pbr::OriginalName("INVALID_SECURITY_TOKEN")] InvalidSecurityToken = 2,
      }

    }
    #endregion
  }

  /// <summary>
  ///  Reset WiFi
  /// </summary>
  public sealed class ResetWiFiRequest : pb::IMessage<ResetWiFiRequest> {
    /// <summary>
    /// Same shape as DisconnectWiFiRequest: one int security token at field 1, with wire tag 8.
    /// </summary>
    private static readonly pb::MessageParser<ResetWiFiRequest> _parser = new pb::MessageParser<ResetWiFiRequest>(() => new ResetWiFiRequest());
    private pb::UnknownFieldSet _unknownFields;

    public const int SecurityTokenFieldNumber = 1;
    private int securityToken_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<ResetWiFiRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 12, the highest of the five indexes used here.
      get { return global::LLEAPServices.LLEAPReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ResetWiFiRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ResetWiFiRequest(ResetWiFiRequest other) : this() {
      // The token is copied by value and the unknown fields are cloned, so the copy is
      // independent.
      securityToken_ = other.securityToken_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ResetWiFiRequest Clone() {
      return new ResetWiFiRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int SecurityToken {
      get { return securityToken_; }
      set {
        // Any int is stored, including zero, which then disappears from the encoded form.
        securityToken_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as ResetWiFiRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(ResetWiFiRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SecurityToken != other.SecurityToken) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Only a non-zero token changes the hash from its starting value of 1.
      if (SecurityToken != 0) hash ^= SecurityToken.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Written only when non-zero, so a reset with token 0 and no unknown fields encodes as zero
      // bytes.
      if (SecurityToken != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(SecurityToken);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (SecurityToken != 0) {
        // A token of -5 adds 1 + 10 = 11 bytes because negative int32 values are sign-extended to
        // ten-byte varints.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SecurityToken);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(ResetWiFiRequest other) {
      if (other == null) {
        return;
      }
      // Merging a zero token keeps whatever token this message already holds.
      if (other.SecurityToken != 0) {
        SecurityToken = other.SecurityToken;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept and later re-emitted by WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // A repeated field 1 tag overwrites the earlier token, so the last one wins.
            SecurityToken = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
