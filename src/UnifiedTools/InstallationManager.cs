namespace UnifiedTools
{
    /// <summary>
    /// The applications of the one installation under Program Files (x86), each read from the PC as
    /// it is when asked.
    /// </summary>
    public class InstallationManager
    {
        public enum InstallationEnum
        {
            InstructorApplication,
            PatientMonitor,
            LanguageSelector,
            SimViewer
        }

        private const string InstallFolder = "@Zalrevel\\LLEAP";
        private const string RegistryPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Zalrevel\\LLEAP";
        private const string VersionValue = "Version";

        public static InstallationManager Instance { get; } = new InstallationManager();

        public InstallationProductInfo GetInstallation(InstallationEnum installation)
        {
            return new UpdaterBasedInstallationProductInfo(installation.ToString(), RegistryPath, RegistryPath, VersionValue, InstallFolder, null,
                aRelativePathToExecutable: installation + ".exe");
        }
    }
}
