/*
 * Describes the lleapservices.LLEAPNetwork gRPC service as eleven unary calls covering app launch
 * and listing, network interfaces, Wi-Fi, IP and DHCP settings, computer info and shutdown. Each
 * request and reply message gets a marshaller that turns it into protobuf bytes and back. Each
 * call gets a Method object that joins the service name, the call name and its two marshallers. A
 * server subclasses LLEAPNetworkBase and overrides the calls it supports; any call left alone
 * answers Unimplemented. BindService then ties those overrides to the Method objects, either into
 * a finished ServerServiceDefinition or through a binder the caller supplies.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace LLEAPServices {
  /// <summary>
  /// Network and computer level services
  /// </summary>
  public static class LLEAPNetwork
  {
    /// <summary>
    /// Full service name shared by every Method below; gRPC routes a call by the path
    /// /lleapservices.LLEAPNetwork/&lt;CallName&gt;, so client and server must use this exact
    /// string, including its lowercase package prefix.
    /// </summary>
    static readonly string __ServiceName = "lleapservices.LLEAPNetwork";

    /// <summary>
    /// Each marshaller pairs a serializer and a deserializer for one message type: outgoing
    /// messages go through ToByteArray, and incoming bytes go through the type's static
    /// Parser.ParseFrom, which throws on bytes that are not a valid message of that type.
    /// </summary>
    static readonly grpc::Marshaller<global::LLEAPServices.LaunchRequest> __Marshaller_lleapservices_LaunchRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.LaunchRequest.Parser.ParseFrom);
    /// <summary>
    /// Reply marshaller for LaunchApp; the server serializes replies and the client parses them,
    /// the reverse of the request marshaller above.
    /// </summary>
    static readonly grpc::Marshaller<global::LLEAPServices.LaunchReply> __Marshaller_lleapservices_LaunchReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.LaunchReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.InstalledAppsRequest> __Marshaller_lleapservices_InstalledAppsRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.InstalledAppsRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.InstalledAppsReply> __Marshaller_lleapservices_InstalledAppsReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.InstalledAppsReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.RunningAppsRequest> __Marshaller_lleapservices_RunningAppsRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.RunningAppsRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.RunningAppsReply> __Marshaller_lleapservices_RunningAppsReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.RunningAppsReply.Parser.ParseFrom);
    /// <summary>
    /// Request and reply marshallers come in pairs, one pair per call, in the same order as the
    /// Method fields; every Method needs one of each.
    /// </summary>
    static readonly grpc::Marshaller<global::LLEAPServices.NetworkInterfacesRequest> __Marshaller_lleapservices_NetworkInterfacesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.NetworkInterfacesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.NetworkInterfacesReply> __Marshaller_lleapservices_NetworkInterfacesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.NetworkInterfacesReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.ConnectWiFiRequest> __Marshaller_lleapservices_ConnectWiFiRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.ConnectWiFiRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.ConnectWiFiReply> __Marshaller_lleapservices_ConnectWiFiReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.ConnectWiFiReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.DisconnectWiFiRequest> __Marshaller_lleapservices_DisconnectWiFiRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.DisconnectWiFiRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.DisconnectWiFiReply> __Marshaller_lleapservices_DisconnectWiFiReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.DisconnectWiFiReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.ResetWiFiRequest> __Marshaller_lleapservices_ResetWiFiRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.ResetWiFiRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.ResetWiFiReply> __Marshaller_lleapservices_ResetWiFiReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.ResetWiFiReply.Parser.ParseFrom);
    /// <summary>
    /// IPAddressRequest and IPAddressReply serve SetIPAddress, and DHCPRequest and DHCPReply below
    /// serve SetDHCP; the message type names do not follow the call names, so match them through
    /// the Method fields rather than by name.
    /// </summary>
    static readonly grpc::Marshaller<global::LLEAPServices.IPAddressRequest> __Marshaller_lleapservices_IPAddressRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.IPAddressRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.IPAddressReply> __Marshaller_lleapservices_IPAddressReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.IPAddressReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.DHCPRequest> __Marshaller_lleapservices_DHCPRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.DHCPRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.DHCPReply> __Marshaller_lleapservices_DHCPReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.DHCPReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.ComputerInfoRequest> __Marshaller_lleapservices_ComputerInfoRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.ComputerInfoRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.ComputerInfoReply> __Marshaller_lleapservices_ComputerInfoReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.ComputerInfoReply.Parser.ParseFrom);
    /// <summary>
    /// All marshallers sit above the Method fields because static readonly fields initialize in
    /// textual order; a Method declared earlier would capture a marshaller that is still null.
    /// </summary>
    static readonly grpc::Marshaller<global::LLEAPServices.ShutDownRequest> __Marshaller_lleapservices_ShutDownRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.ShutDownRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::LLEAPServices.ShutDownReply> __Marshaller_lleapservices_ShutDownReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::LLEAPServices.ShutDownReply.Parser.ParseFrom);

    /// <summary>
    /// Unary means one request message in and one reply out, with no streaming; the Method records
    /// the service name, the call name and which marshaller handles each direction, and BindService
    /// uses it as the key for a handler.
    /// </summary>
    static readonly grpc::Method<global::LLEAPServices.LaunchRequest, global::LLEAPServices.LaunchReply> __Method_LaunchApp = new grpc::Method<global::LLEAPServices.LaunchRequest, global::LLEAPServices.LaunchReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LaunchApp",
        __Marshaller_lleapservices_LaunchRequest,
        __Marshaller_lleapservices_LaunchReply);

    /// <summary>
    /// GetInstalledApps has the same shape as LaunchApp; only the type arguments, the call name and
    /// the marshallers differ.
    /// </summary>
    static readonly grpc::Method<global::LLEAPServices.InstalledAppsRequest, global::LLEAPServices.InstalledAppsReply> __Method_GetInstalledApps = new grpc::Method<global::LLEAPServices.InstalledAppsRequest, global::LLEAPServices.InstalledAppsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetInstalledApps",
        __Marshaller_lleapservices_InstalledAppsRequest,
        __Marshaller_lleapservices_InstalledAppsReply);

    static readonly grpc::Method<global::LLEAPServices.RunningAppsRequest, global::LLEAPServices.RunningAppsReply> __Method_GetRunningApps = new grpc::Method<global::LLEAPServices.RunningAppsRequest, global::LLEAPServices.RunningAppsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningApps",
        __Marshaller_lleapservices_RunningAppsRequest,
        __Marshaller_lleapservices_RunningAppsReply);

    /// <summary>
    /// The call name string is what travels on the wire: renaming the C# field changes nothing for
    /// peers, but changing "GetNetworkInterfaces" would make existing clients get Unimplemented
    /// from the server.
    /// </summary>
    static readonly grpc::Method<global::LLEAPServices.NetworkInterfacesRequest, global::LLEAPServices.NetworkInterfacesReply> __Method_GetNetworkInterfaces = new grpc::Method<global::LLEAPServices.NetworkInterfacesRequest, global::LLEAPServices.NetworkInterfacesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNetworkInterfaces",
        __Marshaller_lleapservices_NetworkInterfacesRequest,
        __Marshaller_lleapservices_NetworkInterfacesReply);

    static readonly grpc::Method<global::LLEAPServices.ConnectWiFiRequest, global::LLEAPServices.ConnectWiFiReply> __Method_ConnectToWiFi = new grpc::Method<global::LLEAPServices.ConnectWiFiRequest, global::LLEAPServices.ConnectWiFiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ConnectToWiFi",
        __Marshaller_lleapservices_ConnectWiFiRequest,
        __Marshaller_lleapservices_ConnectWiFiReply);

    /// <summary>
    /// The wire name "DisonnectFromWiFi" matches the base-class method name and the BindService
    /// entries; both ends must use this exact spelling for the call to be routed.
    /// </summary>
    static readonly grpc::Method<global::LLEAPServices.DisconnectWiFiRequest, global::LLEAPServices.DisconnectWiFiReply> __Method_DisonnectFromWiFi = new grpc::Method<global::LLEAPServices.DisconnectWiFiRequest, global::LLEAPServices.DisconnectWiFiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisonnectFromWiFi",
        __Marshaller_lleapservices_DisconnectWiFiRequest,
        __Marshaller_lleapservices_DisconnectWiFiReply);

    static readonly grpc::Method<global::LLEAPServices.ResetWiFiRequest, global::LLEAPServices.ResetWiFiReply> __Method_ResetWiFi = new grpc::Method<global::LLEAPServices.ResetWiFiRequest, global::LLEAPServices.ResetWiFiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ResetWiFi",
        __Marshaller_lleapservices_ResetWiFiRequest,
        __Marshaller_lleapservices_ResetWiFiReply);

    /// <summary>
    /// SetIPAddress and SetDHCP are separate calls with separate message types, so a server can
    /// support one without the other by overriding only that method.
    /// </summary>
    static readonly grpc::Method<global::LLEAPServices.IPAddressRequest, global::LLEAPServices.IPAddressReply> __Method_SetIPAddress = new grpc::Method<global::LLEAPServices.IPAddressRequest, global::LLEAPServices.IPAddressReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetIPAddress",
        __Marshaller_lleapservices_IPAddressRequest,
        __Marshaller_lleapservices_IPAddressReply);

    static readonly grpc::Method<global::LLEAPServices.DHCPRequest, global::LLEAPServices.DHCPReply> __Method_SetDHCP = new grpc::Method<global::LLEAPServices.DHCPRequest, global::LLEAPServices.DHCPReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDHCP",
        __Marshaller_lleapservices_DHCPRequest,
        __Marshaller_lleapservices_DHCPReply);

    static readonly grpc::Method<global::LLEAPServices.ComputerInfoRequest, global::LLEAPServices.ComputerInfoReply> __Method_GetComputerInfo = new grpc::Method<global::LLEAPServices.ComputerInfoRequest, global::LLEAPServices.ComputerInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetComputerInfo",
        __Marshaller_lleapservices_ComputerInfoRequest,
        __Marshaller_lleapservices_ComputerInfoReply);

    /// <summary>
    /// ShutDown is the last of the eleven calls. Each Method field here has a matching virtual in
    /// LLEAPNetworkBase and one AddMethod in each BindService overload, so adding a call means
    /// changing all three places.
    /// </summary>
    static readonly grpc::Method<global::LLEAPServices.ShutDownRequest, global::LLEAPServices.ShutDownReply> __Method_ShutDown = new grpc::Method<global::LLEAPServices.ShutDownRequest, global::LLEAPServices.ShutDownReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ShutDown",
        __Marshaller_lleapservices_ShutDownRequest,
        __Marshaller_lleapservices_ShutDownReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Finds the service by position, at index 0 of the Services list in the descriptor that
      // LLEAPReflection exposes; this service must stay the first one declared there, or the
      // property returns another service's descriptor.
      get { return global::LLEAPServices.LLEAPReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of LLEAPNetwork</summary>
    [grpc::BindServiceMethod(typeof(LLEAPNetwork), "BindService")]
    public abstract class LLEAPNetworkBase
    {
      /// <summary>
      /// Every call in this base class defaults to throwing an RpcException with status
      /// Unimplemented and empty detail, and the gRPC server reports that status to the caller. A
      /// subclass overrides only the calls it handles and returns the reply in a Task.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.LaunchReply> LaunchApp(global::LLEAPServices.LaunchRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetInstalledApps and GetRunningApps take separate request types, so each override receives
      /// its own message and fills its own reply type.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.InstalledAppsReply> GetInstalledApps(global::LLEAPServices.InstalledAppsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.RunningAppsReply> GetRunningApps(global::LLEAPServices.RunningAppsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The default throws as soon as the method is called, before any Task exists, rather than
      /// returning a faulted task.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.NetworkInterfacesReply> GetNetworkInterfaces(global::LLEAPServices.NetworkInterfacesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Overrides get a ServerCallContext alongside the request, which carries that single call's
      /// deadline, cancellation token and metadata.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.ConnectWiFiReply> ConnectToWiFi(global::LLEAPServices.ConnectWiFiRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.DisconnectWiFiReply> DisonnectFromWiFi(global::LLEAPServices.DisconnectWiFiRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.ResetWiFiReply> ResetWiFi(global::LLEAPServices.ResetWiFiRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Nothing in the base class orders or links SetIPAddress and SetDHCP; each is handled on its
      /// own.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.IPAddressReply> SetIPAddress(global::LLEAPServices.IPAddressRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.DHCPReply> SetDHCP(global::LLEAPServices.DHCPRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.ComputerInfoReply> GetComputerInfo(global::LLEAPServices.ComputerInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// ShutDown keeps the same Unimplemented default as the rest until a subclass overrides it.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::LLEAPServices.ShutDownReply> ShutDown(global::LLEAPServices.ShutDownRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(LLEAPNetworkBase serviceImpl)
    {
      // Builds a fixed definition from all eleven calls. Each serviceImpl.X method group becomes a
      // delegate bound to the given instance, and because the methods are virtual the delegate
      // dispatches to the subclass override. This overload reads the methods from serviceImpl
      // directly, so it needs a non-null implementation. The result is registered with a server,
      // for example through its Services collection.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_LaunchApp, serviceImpl.LaunchApp)
          .AddMethod(__Method_GetInstalledApps, serviceImpl.GetInstalledApps)
          .AddMethod(__Method_GetRunningApps, serviceImpl.GetRunningApps)
          .AddMethod(__Method_GetNetworkInterfaces, serviceImpl.GetNetworkInterfaces)
          .AddMethod(__Method_ConnectToWiFi, serviceImpl.ConnectToWiFi)
          .AddMethod(__Method_DisonnectFromWiFi, serviceImpl.DisonnectFromWiFi)
          .AddMethod(__Method_ResetWiFi, serviceImpl.ResetWiFi)
          .AddMethod(__Method_SetIPAddress, serviceImpl.SetIPAddress)
          .AddMethod(__Method_SetDHCP, serviceImpl.SetDHCP)
          .AddMethod(__Method_GetComputerInfo, serviceImpl.GetComputerInfo)
          .AddMethod(__Method_ShutDown, serviceImpl.ShutDown).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, LLEAPNetworkBase serviceImpl)
    {
      // Unlike the builder overload, this one passes a null handler for each call when serviceImpl
      // is null, so the binder still learns all eleven method descriptions with no implementation
      // behind them. The BindServiceMethod attribute on LLEAPNetworkBase names this BindService so
      // hosting code can find it by reflection.
      serviceBinder.AddMethod(__Method_LaunchApp, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.LaunchRequest, global::LLEAPServices.LaunchReply>(serviceImpl.LaunchApp));
      // Each handler is wrapped in an explicit UnaryServerMethod delegate of the call's exact
      // request and reply types, matching the generic Method passed with it.
      serviceBinder.AddMethod(__Method_GetInstalledApps, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.InstalledAppsRequest, global::LLEAPServices.InstalledAppsReply>(serviceImpl.GetInstalledApps));
      serviceBinder.AddMethod(__Method_GetRunningApps, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.RunningAppsRequest, global::LLEAPServices.RunningAppsReply>(serviceImpl.GetRunningApps));
      serviceBinder.AddMethod(__Method_GetNetworkInterfaces, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.NetworkInterfacesRequest, global::LLEAPServices.NetworkInterfacesReply>(serviceImpl.GetNetworkInterfaces));
      serviceBinder.AddMethod(__Method_ConnectToWiFi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.ConnectWiFiRequest, global::LLEAPServices.ConnectWiFiReply>(serviceImpl.ConnectToWiFi));
      // DisonnectFromWiFi is bound under the same spelling as its Method field and its wire name.
      serviceBinder.AddMethod(__Method_DisonnectFromWiFi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.DisconnectWiFiRequest, global::LLEAPServices.DisconnectWiFiReply>(serviceImpl.DisonnectFromWiFi));
      serviceBinder.AddMethod(__Method_ResetWiFi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.ResetWiFiRequest, global::LLEAPServices.ResetWiFiReply>(serviceImpl.ResetWiFi));
      serviceBinder.AddMethod(__Method_SetIPAddress, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.IPAddressRequest, global::LLEAPServices.IPAddressReply>(serviceImpl.SetIPAddress));
      serviceBinder.AddMethod(__Method_SetDHCP, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.DHCPRequest, global::LLEAPServices.DHCPReply>(serviceImpl.SetDHCP));
      serviceBinder.AddMethod(__Method_GetComputerInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.ComputerInfoRequest, global::LLEAPServices.ComputerInfoReply>(serviceImpl.GetComputerInfo));
      // The sequence mirrors the builder overload, one entry per Method field.
      serviceBinder.AddMethod(__Method_ShutDown, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::LLEAPServices.ShutDownRequest, global::LLEAPServices.ShutDownReply>(serviceImpl.ShutDown));
    }

  }
}
#endregion
