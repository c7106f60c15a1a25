/*
 * Checks LaunchApp and GetRunningApps over gRPC against an InstructorApplication.exe that is a
 * shell script installed in a per-test machine folder. Each run of the script appends its process
 * id and arguments to the file "ran" and then blocks. Ran waits for such lines to appear, and
 * Running turns a line back into a live process or null. Dispose kills every process listed in
 * "ran" before disposing the machine.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using LaunchResult = LLEAPServices.LaunchReply.Types.LaunchResult;

namespace LLEAPServices.Tests
{
    [Collection("Program")]
    public sealed class LaunchTests : IDisposable
    {
        private readonly ProgramFixture program;
        private readonly TestMachine machine = new TestMachine();
        /// <summary>
        /// Path of the log the script appends to; the script also makes its FIFOs beside it, named
        /// "ran" followed by the process id.
        /// </summary>
        private readonly string ran;

        public LaunchTests(ProgramFixture program)
        {
            this.program = program;
            ran = Path.Combine(machine.Folder, "ran");
        }

        /// <summary>
        /// An application that writes a line of its process id and arguments to the file "ran", then
        /// waits on a FIFO: a shell with no child process, so that it keeps its own process name.
        /// </summary>
        private string Script => $"#!/bin/sh\necho $$ \"$@\" >> '{ran}'\nmkfifo '{ran}'$$ && exec 3<> '{ran}'$$ && read x <&3\n";

        /// <summary>
        /// The lines of "ran" once it holds that many, waiting up to 10 s.
        /// </summary>
        private string[] Ran(int lines)
        {
            // Polls up to 100 times, 100 ms apart, then reads whatever is there, which throws if
            // the file was never written.
            for (int i = 0; i < 100 && (!File.Exists(ran) || File.ReadAllLines(ran).Length < lines); i++)
                Thread.Sleep(100);
            return File.ReadAllLines(ran);
        }

        private static Process Running(string ranLine)
        {
            try
            {
                // The first space-separated field is the pid written by echo $$; GetProcessById
                // throws ArgumentException when no such process exists, and an exited process also
                // gives null.
                Process process = Process.GetProcessById(int.Parse(ranLine.Split(' ')[0]));
                return process.HasExited ? null : process;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private Task<LaunchReply> Launch(LLEAP_Applications app, bool force = false) =>
            program.Call<LaunchRequest, LaunchReply>("LaunchApp", new LaunchRequest { AppId = app, Arguments = "-x y", ForceStart = force });

        [Fact]
        public async Task LaunchAppStartsTheApplicationWithItsArgumentsAndRestartsItOnlyWhenForced()
        {
            machine.Install("1.0", Script, "InstructorApplication");

            Assert.Equal(LaunchResult.Ok, (await Launch(LLEAP_Applications.InstructorApplication)).LaunchResult);
            string first = Ran(1).Single();
            Assert.EndsWith(" -x y", first);
            Assert.Equal(LaunchResult.AppNotFound, (await Launch(LLEAP_Applications.None)).LaunchResult);
            // A second launch without force, while the first is still running, is refused.
            Assert.Equal(LaunchResult.AppAlreadyRunningUseForce, (await Launch(LLEAP_Applications.InstructorApplication)).LaunchResult);

            // Forced, the running copy is ended and a new one started; the next lines check this
            // through the two pids.
            Assert.Equal(LaunchResult.Ok, (await Launch(LLEAP_Applications.InstructorApplication, force: true)).LaunchResult);
            string second = Ran(2)[1];
            Assert.EndsWith(" -x y", second);
            Assert.Null(Running(first));
            Assert.NotNull(Running(second));

            // Clearing ProgramFiles(x86) makes the installed application unfindable.
            machine.Set("ProgramFiles(x86)", null);
            Assert.Equal(LaunchResult.AppNotFound, (await Launch(LLEAP_Applications.InstructorApplication)).LaunchResult);
        }

        [Fact]
        public async Task GetRunningAppsAnswersTheLaunchedApplicationWithItsArguments()
        {
            machine.Install("1.0", Script, "InstructorApplication");
            Assert.Empty((await program.Call<RunningAppsRequest, RunningAppsReply>("GetRunningApps", new RunningAppsRequest())).RunningApps);

            await Launch(LLEAP_Applications.InstructorApplication);
            // Waits until the script has written its line, so the process is running before
            // GetRunningApps is asked.
            Ran(1);

            var app = Assert.Single((await program.Call<RunningAppsRequest, RunningAppsReply>("GetRunningApps", new RunningAppsRequest())).RunningApps);
            Assert.Equal(LLEAP_Applications.InstructorApplication, app.AppId);
            Assert.Equal("-x y", app.Arguments);
            Assert.True(app.Responding);
        }

        [Fact]
        public async Task LaunchAppOfAnApplicationThatCannotRunAnswersTheFailedStepAndItsWin32Error()
        {
            string folder = machine.Install("1.0", Script, "InstructorApplication");
            // Read-only with no execute bit, so starting it fails; 5 is the Win32 access-denied
            // error.
            File.SetUnixFileMode(Path.Combine(folder, "InstructorApplication.exe"), UnixFileMode.UserRead);

            var reply = await Launch(LLEAP_Applications.InstructorApplication);

            Assert.Equal(LaunchResult.AppFailedToStart, reply.LaunchResult);
            Assert.EndsWith("CreateProcessAsUser failed with Win32 error 5", reply.ErrMessage);
        }

        /// <summary>
        /// Ends every application that the test started, before the machine goes.
        /// </summary>
        public void Dispose()
        {
            if (File.Exists(ran))
                foreach (Process process in File.ReadAllLines(ran).Select(Running).Where(p => p != null))
                {
                    // Kill(true) ends the whole process tree, and waiting makes sure it is gone
                    // before machine.Dispose runs.
                    process.Kill(true);
                    process.WaitForExit();
                }
            machine.Dispose();
        }
    }
}
