/*
 * Starts Program.Main once, on a background thread, for every test in the Program collection.
 * Before that it puts the stubs folder first on PATH, points windir into it and gives the program
 * console input that never ends. The constructor waits until port 15029 accepts TCP connections.
 * Call then sends unary gRPC requests to lleapservices.LLEAPNetwork over one shared channel.
 * Parallel test runs are off for the assembly, since all tests share this one program and the
 * process's environment variables.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using Grpc.Net.Client;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LLEAPServices.Tests
{
    /// <summary>
    /// The service started once for all the tests, as Program.Main starts it, with the stand-ins of
    /// stubs/ on PATH and windir pointing at stubs/windir. The other settings that the stand-ins
    /// read are set by each test.
    /// </summary>
    public sealed class ProgramFixture
    {
        /// <summary>
        /// Five levels up from the test build output (the bin, configuration and framework folders
        /// of the project under tests) is the folder that holds stubs.
        /// </summary>
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs"));

        private readonly CallInvoker invoker;

        public ProgramFixture()
        {
            Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("windir", Path.Combine(Stubs, "windir"));
            Console.SetIn(new NeverEndingReader());
            new Thread(() => Program.Main(new string[0])) { IsBackground = true }.Start();

            // Up to 101 connection attempts, 200 ms apart (about 20 s); once attempt reaches 100
            // the filter stops catching, and the SocketException fails the fixture.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (new TcpClient("localhost", 15029))
                        break;
                }
                catch (SocketException) when (attempt < 100)
                {
                    Thread.Sleep(200);
                }
            }

            invoker = GrpcChannel.ForAddress("http://localhost:15029").CreateCallInvoker();
        }

        /// <summary>
        /// A unary call of the service lleapservices.LLEAPNetwork over the network.
        /// </summary>
        public async Task<TReply> Call<TRequest, TReply>(string method, TRequest request)
            where TRequest : class, IMessage<TRequest>, new()
            where TReply : class, IMessage<TReply>, new()
        {
            // The method descriptor is built at run time with protobuf marshallers, so any message
            // pair can be called by method name without a generated client.
            var call = new Method<TRequest, TReply>(MethodType.Unary, "lleapservices.LLEAPNetwork", method,
                Marshallers.Create(r => r.ToByteArray(), b => new MessageParser<TRequest>(() => new TRequest()).ParseFrom(b)),
                Marshallers.Create(r => r.ToByteArray(), b => new MessageParser<TReply>(() => new TReply()).ParseFrom(b)));
            return await invoker.AsyncUnaryCall(call, null, new CallOptions(deadline: DateTime.UtcNow.AddSeconds(30)), request);
        }

        private sealed class NeverEndingReader : TextReader
        {
            public override string ReadLine()
            {
                // Blocks for good, so a console ReadLine never reports the end of input.
                Thread.Sleep(Timeout.Infinite);
                return null;
            }
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
