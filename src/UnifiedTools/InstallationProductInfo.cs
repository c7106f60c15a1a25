using System;
using System.Collections.Generic;

namespace UnifiedTools
{
    /// <summary>
    /// An installable product: where it is installed, its version, how it is started and where its
    /// updates are found.
    /// </summary>
    public abstract class InstallationProductInfo
    {
        public enum AutoUpdateLocationEnum
        {
            Release,
            Beta,
            Dev
        }

        public static Action<string> StaticLogCallback;

        private string version = "";

        public string ProductName { get; set; }
        public string Icon { get; set; }
        public string MainRegistryPath { get; set; }
        public bool Installed { get; set; }

        /// <summary>
        /// Empty, never null, when no version is known.
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value ?? ""; }
        }

        public string InstallPath { get; set; }
        public string MainExecutable { get; set; }
        public string MainExecutableRelativeInstallPath { get; set; }
        public List<InstallationManager.InstallationEnum> SubInstallers { get; set; }

        public abstract bool InitializeAutoUpdate(bool startInConfigure = false);

        public abstract string GetUpdateDownloadURL(bool fullUpdate, AutoUpdateLocationEnum location, string customBetaLocation = null);

        public abstract string GetUpdateVersionURL(bool fullUpdate, AutoUpdateLocationEnum location, string customBetaLocation = null);

        public abstract string GetUpdateInformationURL(AutoUpdateLocationEnum location, string customBetaLocation = null);

        /// <summary>
        /// The product does not install a downloaded file itself.
        /// </summary>
        public virtual bool InstallDownloadedFile(string targetFile, out bool success, out string error)
        {
            success = false;
            error = null;
            return false;
        }

        /// <summary>
        /// The product's download is not separate from its update.
        /// </summary>
        public virtual bool IsDownloadSeparate()
        {
            return false;
        }

        /// <summary>
        /// keyPath starts with its hive, e.g. "HKEY_LOCAL_MACHINE\\SOFTWARE\\X". An absent key or
        /// value gives null.
        /// </summary>
        public string GetRegistryValue(string keyPath, string valueName)
        {
            return Microsoft.Win32.Registry.GetValue(keyPath, valueName, null) as string;
        }

        /// <summary>
        /// The Dev update location is kept hidden from readers on purpose, and nothing here decodes
        /// it: the answer is always empty, so the Dev channel gives no location.
        /// </summary>
        protected static string Decrypt(string data)
        {
            return "";
        }
    }
}
