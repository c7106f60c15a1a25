/*
 * Exercises installation lookup and update locations against a TestMachine, which points Program
 * Files (x86) at a temporary folder and LLEAP_REGISTRY_FILE at a .reg file, then restores both on
 * dispose. The first test goes through the running program's GetInstalledApps gRPC call via the
 * shared ProgramFixture. The others call InstallationManager.Instance and the product-info class
 * directly in the test process, so they read the same environment variables. The updater test
 * deletes a file and asks again, so it relies on each lookup reading the disk afresh.
 */
using System.IO;
using System.Threading.Tasks;
using UnifiedTools;
using Xunit;
using static UnifiedTools.InstallationProductInfo.AutoUpdateLocationEnum;

namespace LLEAPServices.Tests
{
    /// <summary>
    /// Joining the Program collection gives the test its ProgramFixture, and xUnit runs the tests
    /// of one collection one at a time, which keeps two tests from changing the process-wide
    /// environment variables together.
    /// </summary>
    [Collection("Program")]
    public class UnifiedToolsTests
    {
        /// <summary>
        /// A match must end with "?rnd=" and exactly 36 hex digits or hyphens, the length of a
        /// hyphenated GUID, because each generated update URL carries such a suffix.
        /// </summary>
        private const string Rnd = @"\?rnd=[0-9a-f-]{36}$";

        private readonly ProgramFixture program;

        public UnifiedToolsTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public async Task GetInstalledAppsAnswersTheInstalledApplicationsAndTheirVersionOverGrpc()
        {
            using (var machine = new TestMachine())
            {
                // The script only starts a shell; what matters is that an executable exists for
                // each named application, and the reply must list exactly these two, in this
                // order.
                machine.Install("5.2.1.7", "#!/bin/sh\n", "PatientMonitor", "SimViewer");

                var reply = await program.Call<InstalledAppsRequest, InstalledAppsReply>("GetInstalledApps", new InstalledAppsRequest());

                Assert.Equal(new[] { LLEAP_Applications.PatientMonitor, LLEAP_Applications.SimViewer }, reply.InstalledApps);
                Assert.Equal("5.2.1.7", reply.Version);
            }

            // With Program Files (x86) pointing at an empty folder and no registry file, nothing
            // is found, and the version comes back as the empty string, since a protobuf string
            // field is never null.
            using (var machine = new TestMachine())
            {
                machine.Set("ProgramFiles(x86)", machine.Folder);
                machine.Set("LLEAP_REGISTRY_FILE", null);

                var reply = await program.Call<InstalledAppsRequest, InstalledAppsReply>("GetInstalledApps", new InstalledAppsRequest());

                Assert.Empty(reply.InstalledApps);
                Assert.Equal("", reply.Version);
            }
        }

        [Fact]
        public void AnInstallFolderWithoutAVersionIsNotInstalledAndHasAnEmptyVersion()
        {
            using var machine = new TestMachine();
            machine.Install("5.2.1.7", "#!/bin/sh\n", "InstructorApplication");
            // The executable stays in place, but the registry now has a Build value and no Version
            // value under the key, and that alone makes the application count as not installed.
            machine.Registry("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Zalrevel\\LLEAP]\r\n\"Build\"=\"5.2.1.7\"\r\n");

            var application = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.InstructorApplication);

            Assert.False(application.Installed);
            Assert.Equal("", application.Version);
        }

        [Fact]
        public void AnApplicationTakesItsUpdateLocationsFromTheUpdaterFileInItsInstallFolder()
        {
            using var machine = new TestMachine();
            // Updater.txt holds one key=value pair per CRLF-ended line: small and big version and
            // download URLs, an information URL, a title and a registry key.
            string folder = machine.Install("5.2.1.7", "#!/bin/sh\n", "InstructorApplication");
            string updates = "https://updates.example/software/release/Updates/";
            string updaterFile = machine.Write(Path.Combine(folder, "Updater.txt"),
                $"versionUrl={updates}ia_version.txt\r\ndownloadUrl={updates}ia.exe\r\nbigVersionUrl={updates}full_version.txt\r\n" +
                $"bigDownloadUrl={updates}full.exe\r\ninfoURL=https://updates.example/news.html\r\ntitle=Instructor\r\nregMain=SOFTWARE\\Zalrevel\\LLEAP\r\n");
            var application = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.InstructorApplication);

            Assert.True(application.InitializeAutoUpdate());

            // The Release URLs are taken from the file as written, each followed by the random
            // suffix.
            Assert.Matches("^" + updates + "ia.exe" + Rnd, application.GetUpdateDownloadURL(false, Release));
            Assert.Matches("^" + updates + "ia_version.txt" + Rnd, application.GetUpdateVersionURL(false, Release));
            Assert.Matches("^" + updates + "full.exe" + Rnd, application.GetUpdateDownloadURL(true, Release));
            // For Beta the expected URL has dev in place of release in the path, and the third
            // argument, Team7/, is inserted just before the file name.
            Assert.Matches("^https://updates.example/software/dev/Updates/full_version.txt" + Rnd, application.GetUpdateVersionURL(true, Beta));
            Assert.Matches("^https://updates.example/software/dev/Updates/Team7/ia.exe" + Rnd, application.GetUpdateDownloadURL(false, Beta, "Team7/"));
            // Dev has no location here, so both getters answer null whatever subfolder is passed.
            Assert.Null(application.GetUpdateDownloadURL(false, Dev, "anything"));
            Assert.Null(application.GetUpdateVersionURL(false, Dev));
            Assert.Equal("https://updates.example/news.html", application.GetUpdateInformationURL(Release));

            // After the file is gone, a fresh lookup of the same application can no longer
            // initialise auto-update.
            File.Delete(updaterFile);
            Assert.False(InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.InstructorApplication).InitializeAutoUpdate());
        }

        [Fact]
        public void SonoSimIsDrivenThroughTheToolThatTheRegistryNames()
        {
            using var machine = new TestMachine();
            // The folder's name holds a backslash, as the .reg file escapes it; the key and value
            // names differ in case from those that the code asks for.
            string tool = machine.Write("Sono\\Sim/controller", "#!/bin/sh\ncase \"$1\" in\n" +
                "--current-version) echo ' 3.4.5 ';;\n--download-url) echo https://download.example/sonosim.exe;;\n" +
                "--upgrade-download-size) echo 123456;;\n--upgrade) echo \"$2\" > \"$(dirname \"$0\")/upgraded\";;\n*) exit 1;;\nesac\n", executable: true);
            // Backslashes in the path are doubled because .reg string values escape them; the
            // Location value sits under HKEY_CURRENT_USER.
            machine.Registry("[HKEY_CURRENT_USER\\SOFTWARE\\sonosim\\SonoSimController]\r\n\"Location\"=\"" + tool.Replace("\\", "\\\\") + "\"\r\n");

            var sonoSim = new SonoSimInstallationProductInfo();

            Assert.True(sonoSim.Installed);
            // The script prints " 3.4.5 " with spaces, so the version is trimmed; the install path
            // is the folder holding the tool.
            Assert.Equal("3.4.5", sonoSim.Version);
            Assert.Equal(Path.GetDirectoryName(tool), sonoSim.InstallPath);
            Assert.True(sonoSim.IsDownloadSeparate());
            Assert.Equal("cmd://\"" + tool + "\" --download-url", sonoSim.GetUpdateDownloadURL(false, Release));
            Assert.Equal(123456, sonoSim.GetUpdateSize());
            // The script writes its second argument to "upgraded", and the double quote in the
            // given path is gone from the --upgrade-path value it receives.
            Assert.True(sonoSim.InstallDownloadedFile("/downloads/sono\"sim.exe", out bool success, out _));
            Assert.True(success);
            Assert.Equal("--upgrade-path=/downloads/sonosim.exe\n", File.ReadAllText(Path.Combine(sonoSim.InstallPath, "upgraded")));

            // This key has only a version value and no Location, so a new instance finds no tool
            // and reports not installed.
            machine.Registry("[HKEY_CURRENT_USER\\Software\\SonoSim\\SonoSimController]\r\n\"version\"=\"3.4.5\"\r\n");
            Assert.False(new SonoSimInstallationProductInfo().Installed);
        }
    }
}
