/*
 * Holds the protobuf file descriptor for this service's messages and the LaunchRequest message,
 * which carries an application id, an argument string and a force-start flag. LLEAPReflection
 * decodes an embedded base64 descriptor once, in its static constructor, and
 * LaunchRequest.Descriptor looks up its own entry there by index. LaunchRequest is written with
 * WriteTo and CalculateSize, read through Parser into MergeFrom(CodedInputStream), and copied with
 * Clone or MergeFrom(LaunchRequest). Fields that hold their default value are skipped when
 * writing, merging and hashing. Unrecognized fields are kept in _unknownFields, so they survive a
 * read followed by a write.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace LLEAPServices {

  /// <summary>Holder for reflection information generated from Protos/LLEAP.proto</summary>
  public static class LLEAPReflection {

    #region Descriptor
    /// <summary>
    /// Set once by the static constructor and never reassigned afterwards, so every caller of
    /// Descriptor shares the same instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// The runtime runs this once, before the first use of any member of the class; reading
    /// LaunchRequest.Descriptor is enough to trigger it.
    /// </summary>
    static LLEAPReflection() {
      // The concatenated text is a base64 encoding of a serialized file descriptor;
      // Convert.FromBase64String throws FormatException if it is malformed, which would make the
      // type initializer fail.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJQcm90b3MvTExFQVAucHJvdG8SDWxsZWFwc2VydmljZXMaH2dvb2dsZS9w",
            "cm90b2J1Zi90aW1lc3RhbXAucHJvdG8iaAoNTGF1bmNoUmVxdWVzdBIwCgVh",
            "cHBJZBgBIAEoDjIhLmxsZWFwc2VydmljZXMuTExFQVBfQXBwbGljYXRpb25z",
            "EhEKCWFyZ3VtZW50cxgCIAEoCRISCgpmb3JjZVN0YXJ0GAMgASgIIvYBCgtM",
            "YXVuY2hSZXBseRI9CgxsYXVuY2hSZXN1bHQYASABKA4yJy5sbGVhcHNlcnZp",
            "Y2VzLkxhdW5jaFJlcGx5LkxhdW5jaFJlc3VsdBISCgplcnJNZXNzYWdlGAIg",
            "ASgJIpMBCgxMYXVuY2hSZXN1bHQSBgoCT0sQABIRCg1BUFBfTk9UX0ZPVU5E",
            "EAESIQodQVBQX0FMUkVBRFlfUlVOTklOR19VU0VfRk9SQ0UQAhIsCihBTFJF",
            "QURZX1JVTk5JTkdfQVBQX0NPVUxEX05PVF9CRV9TVE9QUEVEEAMSFwoTQVBQ",
            "X0ZBSUxFRF9UT19TVEFSVBAEIhYKFEluc3RhbGxlZEFwcHNSZXF1ZXN0Il8K",
            "Ekluc3RhbGxlZEFwcHNSZXBseRIPCgd2ZXJzaW9uGAEgASgJEjgKDWluc3Rh",
            "bGxlZEFwcHMYAiADKA4yIS5sbGVhcHNlcnZpY2VzLkxMRUFQX0FwcGxpY2F0",
            "aW9ucyIUChJSdW5uaW5nQXBwc1JlcXVlc3QiugEKEFJ1bm5pbmdBcHBzUmVw",
            "bHkSPwoLcnVubmluZ0FwcHMYASADKAsyKi5sbGVhcHNlcnZpY2VzLlJ1bm5p",
            "bmdBcHBzUmVwbHkuUnVubmluZ0FwcBplCgpSdW5uaW5nQXBwEjAKBWFwcElk",
            "GAEgASgOMiEubGxlYXBzZXJ2aWNlcy5MTEVBUF9BcHBsaWNhdGlvbnMSEQoJ",
            "YXJndW1lbnRzGAIgASgJEhIKCnJlc3BvbmRpbmcYAyABKAgiQQoYTmV0d29y",
            "a0ludGVyZmFjZXNSZXF1ZXN0EhAKCG9ubHlXaUZpGAEgASgIEhMKC29ubHlF",
            "bmFibGVkGAIgASgIIvQDChZOZXR3b3JrSW50ZXJmYWNlc1JlcGx5ElkKFW5l",
            "dHdvcmtJbnRlcmZhY2VJbmZvcxgBIAMoCzI6LmxsZWFwc2VydmljZXMuTmV0",
            "d29ya0ludGVyZmFjZXNSZXBseS5OZXR3b3JrSW50ZXJmYWNlSW5mbxpICghX",
            "aUZpSW5mbxIMCgRTU0lEGAEgASgJEh0KFXNpZ25hbFN0cmVuZ3RoUGVyY2Vu",
            "dBgCIAEoDRIPCgdjaGFubmVsGAMgASgNGrQCChROZXR3b3JrSW50ZXJmYWNl",
            "SW5mbxIcChRuZXR3b3JrSW50ZXJmYWNlR1VJRBgBIAEoCRIMCgR0eXBlGAIg",
            "ASgJEgwKBG5hbWUYAyABKAkSEwoLZGVzY3JpcHRpb24YBCABKAkSQAoId2lm",
            "aUluZm8YBSABKAsyLi5sbGVhcHNlcnZpY2VzLk5ldHdvcmtJbnRlcmZhY2Vz",
            "UmVwbHkuV2lGaUluZm8SFQoNaXNPcGVyYXRpb25hbBgGIAEoCBIfChdkaGNw",
            "U2VydmVySVB2NEFkZHJlc3NlcxgHIAMoCRIeChZkbnNTZXJ2ZXJJUHY0QWRk",
            "cmVzc2VzGAggAygJEhwKFGdhdGV3YXlJUHY0QWRkcmVzc2VzGAkgAygJEhUK",
            "DWlwdjRBZGRyZXNzZXMYCiADKAkihAEKEkNvbm5lY3RXaUZpUmVxdWVzdBIc",
            "ChRuZXR3b3JrSW50ZXJmYWNlR1VJRBgBIAEoCRIMCgRTU0lEGAIgASgJEhkK",
            "EWVuY3J5cHRlZFBhc3N3b3JkGAMgASgJEhUKDXNlY3VyaXR5VG9rZW4YBCAB",
            "KAUSEAoIdXNlck5hbWUYBSABKAkiiAIKEENvbm5lY3RXaUZpUmVwbHkSTAoR",
            "Y29ubmVjdFdpRmlSZXN1bHQYASABKA4yMS5sbGVhcHNlcnZpY2VzLkNvbm5l",
            "Y3RXaUZpUmVwbHkuQ29ubmVjdFdpRmlSZXN1bHQSEgoKZXJyTWVzc2FnZRgC",
            "IAEoCSKRAQoRQ29ubmVjdFdpRmlSZXN1bHQSGgoWQ0FMTF9PS19SRVNVTFRf",
            "VU5LTk9XThAAEhcKE0lOVEVSRkFDRV9OT1RfRk9VTkQQARISCg5TU0lEX05P",
            "VF9GT1VORBACEhcKE0NPTk5FQ1RfQ0FMTF9GQUlMRUQQAxIaChZJTlZBTElE",
            "X1NFQ1VSSVRZX1RPS0VOEAQiLgoVRGlzY29ubmVjdFdpRmlSZXF1ZXN0EhUK",
            "DXNlY3VyaXR5VG9rZW4YASABKAUi8AEKE0Rpc2Nvbm5lY3RXaUZpUmVwbHkS",
            "VQoUZGlzY29ubmVjdFdpRmlSZXN1bHQYASABKA4yNy5sbGVhcHNlcnZpY2Vz",
            "LkRpc2Nvbm5lY3RXaUZpUmVwbHkuRGlzY29ubmVjdFdpRmlSZXN1bHQSEgoK",
            "ZXJyTWVzc2FnZRgCIAEoCSJuChREaXNjb25uZWN0V2lGaVJlc3VsdBIaChZD",
            "QUxMX09LX1JFU1VMVF9VTktOT1dOEAASHgoaTk9USElOR19UT19ESVNDT05O",
            "RUNUX0ZST00QARIaChZJTlZBTElEX1NFQ1VSSVRZX1RPS0VOEAIiKQoQUmVz",
            "ZXRXaUZpUmVxdWVzdBIVCg1zZWN1cml0eVRva2VuGAEgASgFItcBCg5SZXNl",
            "dFdpRmlSZXBseRJGCg9yZXNldFdpRmlSZXN1bHQYASABKA4yLS5sbGVhcHNl",
            "cnZpY2VzLlJlc2V0V2lGaVJlcGx5LlJlc2V0V2lGaVJlc3VsdBISCgplcnJN",
            "ZXNzYWdlGAIgASgJImkKD1Jlc2V0V2lGaVJlc3VsdBIMCghSRVNFVF9PSxAA",
            "EhcKE0lOVEVSRkFDRV9OT1RfRk9VTkQQARITCg9VTktOT1dOX0ZBSUxVUkUQ",
            "AhIaChZJTlZBTElEX1NFQ1VSSVRZX1RPS0VOEAMiWgoQSVBBZGRyZXNzUmVx",
            "dWVzdBIcChRuZXR3b3JrSW50ZXJmYWNlR1VJRBgBIAEoCRIRCglpcEFkZHJl",
            "c3MYAiABKAkSFQoNc2VjdXJpdHlUb2tlbhgDIAEoBSLPAQoOSVBBZGRyZXNz",
            "UmVwbHkSRgoPaXBBZGRyZXNzUmVzdWx0GAEgASgOMi0ubGxlYXBzZXJ2aWNl",
            "cy5JUEFkZHJlc3NSZXBseS5JUEFkZHJlc3NSZXN1bHQSEgoKZXJyTWVzc2Fn",
            "ZRgCIAEoCSJhCg9JUEFkZHJlc3NSZXN1bHQSBgoCT0sQABIXChNJTlRFUkZB",
            "Q0VfTk9UX0ZPVU5EEAESEQoNQ0hBTkdFX0ZBSUxFRBACEhoKFklOVkFMSURf",
            "U0VDVVJJVFlfVE9LRU4QAyJvCgtESENQUmVxdWVzdBIcChRuZXR3b3JrSW50",
            "ZXJmYWNlR1VJRBgBIAEoCRIOCgZlbmFibGUYAiABKAgSGwoTZGVmYXVsdERI",
            "Q1BTZXJ2ZXJJUBgDIAEoCRIVCg1zZWN1cml0eVRva2VuGAQgASgFIrYBCglE",
            "SENQUmVwbHkSNwoKZGhjcFJlc3VsdBgBIAEoDjIjLmxsZWFwc2VydmljZXMu",
            "REhDUFJlcGx5LkRIQ1BSZXN1bHQSEgoKZXJyTWVzc2FnZRgCIAEoCSJcCgpE",
            "SENQUmVzdWx0EgYKAk9LEAASFwoTSU5URVJGQUNFX05PVF9GT1VORBABEhEK",
            "DUNIQU5HRV9GQUlMRUQQAhIaChZJTlZBTElEX1NFQ1VSSVRZX1RPS0VOEAMi",
            "FQoTQ29tcHV0ZXJJbmZvUmVxdWVzdCJYChFDb21wdXRlckluZm9SZXBseRIt",
            "CglyZW1vdGVOb3cYASABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "EhQKDGxvZ2dlZE9uVXNlchgCIAEoCSJyCg9TaHV0RG93blJlcXVlc3QSMQoG",
            "YXBwSWRzGAEgAygOMiEubGxlYXBzZXJ2aWNlcy5MTEVBUF9BcHBsaWNhdGlv",
            "bnMSFQoNd2hvbGVDb21wdXRlchgCIAEoCBIVCg1zZWN1cml0eVRva2VuGAMg",
            "ASgFItoBCg1TaHV0RG93blJlcGx5EkMKDnNodXREb3duUmVzdWx0GAEgASgO",
            "MisubGxlYXBzZXJ2aWNlcy5TaHV0RG93blJlcGx5LlNodXREb3duUmVzdWx0",
            "EhIKCmVyck1lc3NhZ2UYAiABKAkicAoOU2h1dERvd25SZXN1bHQSBgoCT0sQ",
            "ABIcChhBUFBMSUNBVElPTlNfTk9UX1JVTk5JTkcQARIcChhBUFBMSUNBVElP",
            "TlNfTk9UX1NUT1BQRUQQAhIaChZJTlZBTElEX1NFQ1VSSVRZX1RPS0VOEAMq",
            "cgoSTExFQVBfQXBwbGljYXRpb25zEggKBE5vbmUQABIZChVJbnN0cnVjdG9y",
            "QXBwbGljYXRpb24QARISCg5QYXRpZW50TW9uaXRvchAEEhQKEExhbmd1YWdl",
            "U2VsZWN0b3IQBxINCglTaW1WaWV3ZXIQCjKkBwoMTExFQVBOZXR3b3JrEkUK",
            "CUxhdW5jaEFwcBIcLmxsZWFwc2VydmljZXMuTGF1bmNoUmVxdWVzdBoaLmxs",
            "ZWFwc2VydmljZXMuTGF1bmNoUmVwbHkSWgoQR2V0SW5zdGFsbGVkQXBwcxIj",
            "LmxsZWFwc2VydmljZXMuSW5zdGFsbGVkQXBwc1JlcXVlc3QaIS5sbGVhcHNl",
            "cnZpY2VzLkluc3RhbGxlZEFwcHNSZXBseRJUCg5HZXRSdW5uaW5nQXBwcxIh",
            "LmxsZWFwc2VydmljZXMuUnVubmluZ0FwcHNSZXF1ZXN0Gh8ubGxlYXBzZXJ2",
            "aWNlcy5SdW5uaW5nQXBwc1JlcGx5EmYKFEdldE5ldHdvcmtJbnRlcmZhY2Vz",
            "EicubGxlYXBzZXJ2aWNlcy5OZXR3b3JrSW50ZXJmYWNlc1JlcXVlc3QaJS5s",
            "bGVhcHNlcnZpY2VzLk5ldHdvcmtJbnRlcmZhY2VzUmVwbHkSUwoNQ29ubmVj",
            "dFRvV2lGaRIhLmxsZWFwc2VydmljZXMuQ29ubmVjdFdpRmlSZXF1ZXN0Gh8u",
            "bGxlYXBzZXJ2aWNlcy5Db25uZWN0V2lGaVJlcGx5El0KEURpc29ubmVjdEZy",
            "b21XaUZpEiQubGxlYXBzZXJ2aWNlcy5EaXNjb25uZWN0V2lGaVJlcXVlc3Qa",
            "Ii5sbGVhcHNlcnZpY2VzLkRpc2Nvbm5lY3RXaUZpUmVwbHkSSwoJUmVzZXRX",
            "aUZpEh8ubGxlYXBzZXJ2aWNlcy5SZXNldFdpRmlSZXF1ZXN0Gh0ubGxlYXBz",
            "ZXJ2aWNlcy5SZXNldFdpRmlSZXBseRJOCgxTZXRJUEFkZHJlc3MSHy5sbGVh",
            "cHNlcnZpY2VzLklQQWRkcmVzc1JlcXVlc3QaHS5sbGVhcHNlcnZpY2VzLklQ",
            "QWRkcmVzc1JlcGx5Ej8KB1NldERIQ1ASGi5sbGVhcHNlcnZpY2VzLkRIQ1BS",
            "ZXF1ZXN0GhgubGxlYXBzZXJ2aWNlcy5ESENQUmVwbHkSVwoPR2V0Q29tcHV0",
            "ZXJJbmZvEiIubGxlYXBzZXJ2aWNlcy5Db21wdXRlckluZm9SZXF1ZXN0GiAu",
            "bGxlYXBzZXJ2aWNlcy5Db21wdXRlckluZm9SZXBseRJICghTaHV0RG93bhIe",
            "LmxsZWFwc2VydmljZXMuU2h1dERvd25SZXF1ZXN0GhwubGxlYXBzZXJ2aWNl",
            "cy5TaHV0RG93blJlcGx5QhCqAg1MTEVBUFNlcnZpY2VzYgZwcm90bzM="));
      // Builds the descriptor with the Timestamp descriptor as its one dependency, then binds each
      // CLR type, its parser and property names to the descriptor's messages by position, so
      // entries must stay in the same order as the messages in the data; LaunchRequest is first,
      // matching MessageTypes[0].
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::LLEAPServices.LLEAP_Applications), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.LaunchRequest), global::LLEAPServices.LaunchRequest.Parser, new[]{ "AppId", "Arguments", "ForceStart" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.LaunchReply), global::LLEAPServices.LaunchReply.Parser, new[]{ "LaunchResult", "ErrMessage" }, null, new[]{ typeof(global::LLEAPServices.LaunchReply.Types.LaunchResult) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.InstalledAppsRequest), global::LLEAPServices.InstalledAppsRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.InstalledAppsReply), global::LLEAPServices.InstalledAppsReply.Parser, new[]{ "Version", "InstalledApps" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.RunningAppsRequest), global::LLEAPServices.RunningAppsRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.RunningAppsReply), global::LLEAPServices.RunningAppsReply.Parser, new[]{ "RunningApps" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.RunningAppsReply.Types.RunningApp), global::LLEAPServices.RunningAppsReply.Types.RunningApp.Parser, new[]{ "AppId", "Arguments", "Responding" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.NetworkInterfacesRequest), global::LLEAPServices.NetworkInterfacesRequest.Parser, new[]{ "OnlyWiFi", "OnlyEnabled" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.NetworkInterfacesReply), global::LLEAPServices.NetworkInterfacesReply.Parser, new[]{ "NetworkInterfaceInfos" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.NetworkInterfacesReply.Types.WiFiInfo), global::LLEAPServices.NetworkInterfacesReply.Types.WiFiInfo.Parser, new[]{ "SSID", "SignalStrengthPercent", "Channel" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.NetworkInterfacesReply.Types.NetworkInterfaceInfo), global::LLEAPServices.NetworkInterfacesReply.Types.NetworkInterfaceInfo.Parser, new[]{ "NetworkInterfaceGUID", "Type", "Name", "Description", "WifiInfo", "IsOperational", "DhcpServerIPv4Addresses", "DnsServerIPv4Addresses", "GatewayIPv4Addresses", "Ipv4Addresses" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.ConnectWiFiRequest), global::LLEAPServices.ConnectWiFiRequest.Parser, new[]{ "NetworkInterfaceGUID", "SSID", "EncryptedPassword", "SecurityToken", "UserName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.ConnectWiFiReply), global::LLEAPServices.ConnectWiFiReply.Parser, new[]{ "ConnectWiFiResult", "ErrMessage" }, null, new[]{ typeof(global::LLEAPServices.ConnectWiFiReply.Types.ConnectWiFiResult) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.DisconnectWiFiRequest), global::LLEAPServices.DisconnectWiFiRequest.Parser, new[]{ "SecurityToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.DisconnectWiFiReply), global::LLEAPServices.DisconnectWiFiReply.Parser, new[]{ "DisconnectWiFiResult", "ErrMessage" }, null, new[]{ typeof(global::LLEAPServices.DisconnectWiFiReply.Types.DisconnectWiFiResult) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.ResetWiFiRequest), global::LLEAPServices.ResetWiFiRequest.Parser, new[]{ "SecurityToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.ResetWiFiReply), global::LLEAPServices.ResetWiFiReply.Parser, new[]{ "ResetWiFiResult", "ErrMessage" }, null, new[]{ typeof(global::LLEAPServices.ResetWiFiReply.Types.ResetWiFiResult) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.IPAddressRequest), global::LLEAPServices.IPAddressRequest.Parser, new[]{ "NetworkInterfaceGUID", "IpAddress", "SecurityToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.IPAddressReply), global::LLEAPServices.IPAddressReply.Parser, new[]{ "IpAddressResult", "ErrMessage" }, null, new[]{ typeof(global::LLEAPServices.IPAddressReply.Types.IPAddressResult) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.DHCPRequest), global::LLEAPServices.DHCPRequest.Parser, new[]{ "NetworkInterfaceGUID", "Enable", "DefaultDHCPServerIP", "SecurityToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.DHCPReply), global::LLEAPServices.DHCPReply.Parser, new[]{ "DhcpResult", "ErrMessage" }, null, new[]{ typeof(global::LLEAPServices.DHCPReply.Types.DHCPResult) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.ComputerInfoRequest), global::LLEAPServices.ComputerInfoRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.ComputerInfoReply), global::LLEAPServices.ComputerInfoReply.Parser, new[]{ "RemoteNow", "LoggedOnUser" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.ShutDownRequest), global::LLEAPServices.ShutDownRequest.Parser, new[]{ "AppIds", "WholeComputer", "SecurityToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LLEAPServices.ShutDownReply), global::LLEAPServices.ShutDownReply.Parser, new[]{ "ShutDownResult", "ErrMessage" }, null, new[]{ typeof(global::LLEAPServices.ShutDownReply.Types.ShutDownResult) }, null)
          }));
    }
    #endregion

  }
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class LaunchRequest : pb::IMessage<LaunchRequest>
  {
    /// <summary>
    /// One shared parser whose factory makes a fresh LaunchRequest for each parse, so parsed
    /// messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<LaunchRequest> _parser = new pb::MessageParser<LaunchRequest>(() => new LaunchRequest());
    /// <summary>
    /// Stays null until a field with an unrecognized tag is read or merged in; every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LaunchRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message in the file descriptor; reordering the type
      // info list in LLEAPReflection would break this lookup.
      get { return global::LLEAPServices.LLEAPReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LaunchRequest() {
    }

    /// <summary>
    /// Copy constructor behind Clone; the enum and bool are value copies and the string is
    /// immutable, so sharing it is harmless.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LaunchRequest(LaunchRequest other) : this() {
      appId_ = other.appId_;
      arguments_ = other.arguments_;
      forceStart_ = other.forceStart_;
      // The unknown field set is cloned rather than shared, so a later merge into one message's
      // unknown fields does not show up in the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LaunchRequest Clone() {
      return new LaunchRequest(this);
    }

    /// <summary>Field number for the "appId" field.</summary>
    public const int AppIdFieldNumber = 1;
    /// <summary>
    /// Defaults to None, the enum's zero value, which counts as unset: WriteTo, CalculateSize,
    /// MergeFrom and GetHashCode all skip it.
    /// </summary>
    private global::LLEAPServices.LLEAP_Applications appId_ = global::LLEAPServices.LLEAP_Applications.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::LLEAPServices.LLEAP_Applications AppId {
      get { return appId_; }
      set {
        appId_ = value;
      }
    }

    /// <summary>Field number for the "arguments" field.</summary>
    public const int ArgumentsFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string and the setter rejects null, so the field is never null and
    /// Length can be read without a null check throughout the class.
    /// </summary>
    private string arguments_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Arguments {
      get { return arguments_; }
      set {
        // Throws ArgumentNullException for null; assign an empty string to clear the field
        // instead.
        arguments_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "forceStart" field.</summary>
    public const int ForceStartFieldNumber = 3;
    private bool forceStart_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ForceStart {
      get { return forceStart_; }
      set {
        forceStart_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A value of any other type becomes null through the as cast, so the typed Equals returns
      // false for it.
      return Equals(other as LaunchRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LaunchRequest other) {
      // The null check comes before any field access so that comparing with null returns false
      // instead of throwing.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (AppId != other.AppId) return false;
      if (Arguments != other.Arguments) return false;
      if (ForceStart != other.ForceStart) return false;
      // Unknown fields take part in equality, so two messages with equal known fields but
      // different unrecognized data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, matching how Equals and WriteTo treat
      // defaults; a message with all defaults and no unknown fields hashes to 1.
      int hash = 1;
      if (AppId != global::LLEAPServices.LLEAP_Applications.None) hash ^= AppId.GetHashCode();
      if (Arguments.Length != 0) hash ^= Arguments.GetHashCode();
      if (ForceStart != false) hash ^= ForceStart.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for diagnostics; the DebuggerDisplay attribute on the class shows this
      // same text in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Proto3 rule: a field equal to its default is not written, so an all-default message
      // serializes to zero bytes.
      if (AppId != global::LLEAPServices.LLEAP_Applications.None) {
        // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint): (1 << 3) | 0
        // = 8.
        output.WriteRawTag(8);
        output.WriteEnum((int) AppId);
      }
      // Arguments is never null, so a Length check is enough to skip the empty default.
      if (Arguments.Length != 0) {
        // Tag 18 is (2 << 3) | 2, field 2 with wire type 2 (length-delimited), as used for
        // strings.
        output.WriteRawTag(18);
        output.WriteString(Arguments);
      }
      // Tag 24 is (3 << 3) | 0, field 3 as a varint; only true is written, since false is the
      // default.
      if (ForceStart != false) {
        output.WriteRawTag(24);
        output.WriteBool(ForceStart);
      }
      // Unknown fields are written after the known ones, so data from an unrecognized tag is
      // passed on unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (AppId != global::LLEAPServices.LLEAP_Applications.None) {
        // One byte for the tag plus the varint size of the enum value; for example an AppId of 1
        // costs 1 + 1 = 2 bytes, while a negative value takes ten bytes as a sign-extended varint.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) AppId);
      }
      if (Arguments.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes; for example "abc" costs 1 + (1
        // + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Arguments);
      }
      if (ForceStart != false) {
        // One tag byte and one byte for the encoded true value, so a set ForceStart always adds
        // exactly 2.
        size += 1 + 1;
      }
      // Must mirror WriteTo exactly, since callers use this size to allocate or prefix buffers
      // before writing.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LaunchRequest other) {
      // Merging a null message is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite this message, so a merge can set fields but can never
      // reset one back to None, empty or false.
      if (other.AppId != global::LLEAPServices.LLEAP_Applications.None) {
        AppId = other.AppId;
      }
      if (other.Arguments.Length != 0) {
        Arguments = other.Arguments;
      }
      if (other.ForceStart != false) {
        ForceStart = other.ForceStart;
      }
      // Unknown fields from both messages are combined rather than replaced, so neither side's
      // unrecognized data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; fields may appear in any
      // order, and a repeated field simply overwrites the earlier value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below, including a known field number arriving with an
            // unexpected wire type such as tag 10 for field 1, is kept as an unknown field rather
            // than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The raw number is cast without checking it against named members, so a value this
            // enum does not define is kept as its number and written back unchanged.
            AppId = (global::LLEAPServices.LLEAP_Applications) input.ReadEnum();
            break;
          }
          case 18: {
            // Assigned through the property, so the not-null check applies; ReadString never
            // returns null, so it does not throw here.
            Arguments = input.ReadString();
            break;
          }
          case 24: {
            ForceStart = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion


#pragma warning restore 1591, 0612, 3021
