/*
 * Calls the running program on port 15029. GetComputerInfo over gRPC must report the current user
 * and a UTC time within a minute of the test's clock. A plain HTTP/2 request to the root must get
 * the hint for clients that are not gRPC.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace LLEAPServices.Tests
{
    [Collection("Program")]
    public class ComputerInfoTests
    {
        private readonly ProgramFixture program;

        public ComputerInfoTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public async Task GetComputerInfoAnswersTheUserAndTheTimeOverGrpc()
        {
            var reply = await program.Call<ComputerInfoRequest, ComputerInfoReply>("GetComputerInfo", new ComputerInfoRequest());

            Assert.Equal(Environment.UserName, reply.LoggedOnUser);
            Assert.InRange(reply.RemoteNow.ToDateTime(), DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
        }

        [Fact]
        public async Task TheRootAnswersThePlainTextHint()
        {
            // An exact HTTP/2 policy makes HttpClient speak HTTP/2 over plain TCP from the start
            // instead of HTTP/1.1.
            using var client = new HttpClient { DefaultRequestVersion = HttpVersion.Version20, DefaultVersionPolicy = HttpVersionPolicy.RequestVersionExact };

            string hint = await client.GetStringAsync("http://localhost:15029/");

            Assert.StartsWith("Communication with gRPC endpoints must be made through a gRPC client.", hint);
        }
    }
}
