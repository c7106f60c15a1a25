/*
 * Describes an installed product whose folder and version come from registry values or a Program
 * Files folder. Its update URLs come from an Updater.txt file next to it plus the process command
 * line. The constructor resolves InstallPath and then Version, and sets Installed only when both
 * are found. InitializeAutoUpdate parses key=value lines into URL, title, icon, launch and
 * registry fields, appends cache-busting parameters and reads the current version from the
 * registry. The three URL getters rewrite the stored URLs for release, beta or dev locations, and
 * for release they return empty strings until InitializeAutoUpdate has found the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;



namespace UnifiedTools
{
    public class UpdaterBasedInstallationProductInfo : InstallationProductInfo
    {
        /// <summary>
        /// Download and version URLs for the normal and full updater; they are filled from
        /// Updater.txt or command-line arguments and get an rnd= suffix in InitializeAutoUpdate.
        /// </summary>
        private string updateURL = "";
        private string updateVersionURL = "";
        private string fullUpdaterURL = "";
        private string fullUpdaterVersionURL = "";
        /// <summary>
        /// Folder of Updater.txt relative to InstallPath; it is used as it stands when InstallPath
        /// is null.
        /// </summary>
        string AutoUpdaterSubPath = null;
        private string title = "";
        private string regVersion = "";
        private string regMain = "";
        private string launch = "";
        /// <summary>
        /// Parsed version used for comparison, while sCurrentVersion keeps the raw registry text
        /// before trimming.
        /// </summary>
        Version currentVersion = new Version("0.0.0.0");
        string sCurrentVersion = "";
        private string icon = "";
        private string infoURL = "";

        /// <summary>
        /// Registry locations for the install path and the version; their "@" and "#" prefixes are
        /// handled in the constructor.
        /// </summary>
        private string PathRegistryPath { get; set; }
        private string PathRegValue { get; set; }
        private string VersionRegistryPath { get; set; }
        private string VersionRegValue { get; set; }

        public UpdaterBasedInstallationProductInfo() : base()
        { }

        /// <summary>
        /// Resolves InstallPath and then Version, in that order, and always leaves SubInstallers
        /// non-null. Installed first means the install folder exists, and is then narrowed to also
        /// require a non-empty version.
        /// </summary>
        public UpdaterBasedInstallationProductInfo(string aName, string aMainRegPath, string aVersionRegPath, string aVersionRegValue, string aPathRegPath, string aPathRegValue,
            List<InstallationManager.InstallationEnum> aSubInstallers = null, string aPathToUpdaterFile = null, string aRelativePathToExecutable = null) : this()
        {
            if (aSubInstallers != null)
            {
                this.SubInstallers = aSubInstallers;
            }
            else
            {
                this.SubInstallers = new System.Collections.Generic.List<InstallationManager.InstallationEnum>();
            }
            AutoUpdaterSubPath = aPathToUpdaterFile;
            ProductName = aName;
            PathRegistryPath = aPathRegPath;
            VersionRegistryPath = aVersionRegPath;
            PathRegValue = aPathRegValue;
            VersionRegValue = aVersionRegValue;
            this.MainRegistryPath = aMainRegPath;
            this.MainExecutableRelativeInstallPath = aRelativePathToExecutable;
            try
            {
                if (PathRegistryPath != null)
                {
                    if (PathRegistryPath.StartsWith("@"))
                    {
                        // The @ is a special character that we use to look for programs installed in Program Files (x86)
                        this.InstallPath = Path.Combine(ProgramFilesx86(), PathRegistryPath.Substring(1));

                        // Falls back to the native Program Files folder when the x86 location has
                        // no such folder; for example, "@A\B" is tried as A\B under both.
                        if (!Directory.Exists(this.InstallPath))
                        {
                            this.InstallPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), PathRegistryPath.Substring(1));
                        }

                    }
                    else
                    {
                        // A registry value may hold a quoted path or a file path. Quotes are
                        // stripped, and if the result is not an existing folder its parent is
                        // used, so a quoted C:\P\app.exe becomes C:\P.
                        this.InstallPath = this.GetRegistryValue(this.PathRegistryPath, this.PathRegValue);

                        if (!string.IsNullOrEmpty(this.InstallPath) && this.InstallPath.StartsWith("\"") && this.InstallPath.EndsWith("\""))
                        {
                            this.InstallPath = this.InstallPath.Substring(1, InstallPath.Length - 2);
                        }

                        if (!string.IsNullOrEmpty(this.InstallPath) && !Directory.Exists(this.InstallPath))
                        {
                            this.InstallPath = Path.GetDirectoryName(this.InstallPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Installed requires a non-empty path that is an existing folder; an exception above
            // leaves InstallPath as it was before the failing step.
            this.Installed = !(this.InstallPath == null || this.InstallPath == "" || !Directory.Exists(this.InstallPath));

            if (this.Installed)
            {
                if (File.Exists(this.InstallPath) && !Directory.Exists(this.InstallPath))
                {
                    this.InstallPath = Path.GetDirectoryName(this.InstallPath);
                }

                // A version path starting with "#" has the form #name:value#parentKey. Every
                // subkey of parentKey under HKEY_LOCAL_MACHINE is scanned for a value called name
                // that equals value, and the first match supplies Version from VersionRegValue.
                // For example, "#DisplayName:App#HKEY_LOCAL_MACHINE\Software\X" checks each subkey
                // of Software\X for DisplayName equal to App.
                if (VersionRegistryPath.StartsWith("#"))
                {
                    try
                    {
                        string search = VersionRegistryPath.Substring(1); // Remove #

                        string key = search.Substring(0, search.IndexOf(":"));
                        search = search.Substring(key.Length + 1);

                        // A missing ":" or "#" makes IndexOf return -1 and Substring throw; the
                        // outer catch absorbs this and Version stays unset.
                        string keyValue = search.Substring(0, search.IndexOf("#"));
                        search = search.Substring(keyValue.Length + 1);

                        // We have subKeys, so we must load through those
                        if (search.StartsWith("HKEY_LOCAL_MACHINE\\"))
                        {
                            search = search.Substring("HKEY_LOCAL_MACHINE\\".Length);
                        }

                        using Microsoft.Win32.RegistryKey subKeys = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(search);

                        foreach (var subKeyName in subKeys.GetSubKeyNames())
                        {
                            using var subKey = subKeys.OpenSubKey(subKeyName);

                            try
                            {
                                // A non-string value throws on the cast and is skipped by the
                                // inner catch, so the scan moves on to the next subkey.
                                var keyCheck = subKey.GetValue(key);
                                if (keyCheck != null && ((string)keyCheck).Equals(keyValue))
                                {
                                    Version = (string)subKey.GetValue(VersionRegValue);
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    Version = this.GetRegistryValue(this.VersionRegistryPath, this.VersionRegValue);
                }

                // A found folder without a readable version is reported as not installed.
                Installed = !(Version == null || Version == "");
            }
        }

        /// <summary>
        /// Returns the 32-bit Program Files folder on a 64-bit OS. An 8-byte pointer means a 64-bit
        /// process, and PROCESSOR_ARCHITEW6432 is set only for a 32-bit process under WOW64.
        /// Otherwise the plain ProgramFiles variable is used.
        /// </summary>
        private static string ProgramFilesx86()
        {
            if (8 == IntPtr.Size
                || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        /// <summary>
        /// Returns false without changing state when no Updater.txt is found; otherwise it parses
        /// the file and returns true even if no version could be read. The folder is InstallPath
        /// joined with AutoUpdaterSubPath, or whichever of the two is non-null, or the current
        /// directory when both are null.
        /// </summary>
        public override bool InitializeAutoUpdate(bool startInConfigure = false)
        {
            string updaterFolder = 
                (this.AutoUpdaterSubPath == null || InstallPath == null) ? InstallPath : 
                Path.Combine(InstallPath, AutoUpdaterSubPath);
            if (updaterFolder == null && AutoUpdaterSubPath != null)
            {
                updaterFolder = AutoUpdaterSubPath;
            }
            if (updaterFolder == null)
            {
                updaterFolder = Directory.GetCurrentDirectory();
            }
            if (updaterFolder != null && File.Exists(Path.Combine(updaterFolder, "./Updater.txt")))
            {
                string[] data = System.IO.File.ReadAllLines(Path.Combine(updaterFolder, "./Updater.txt"));
                string[] cmdArgs = Environment.GetCommandLineArgs();

                List<string> args = new List<string>();

                // File lines come first and command-line arguments after, so for a repeated key
                // the command-line value wins, because later matches overwrite earlier ones.
                foreach (string arg in data)
                {
                    args.Add(arg);
                }

                foreach (string arg in cmdArgs)
                {
                    args.Add(arg);
                }

                foreach (string arg in args)
                {
                    // Keys match case-insensitively and the value is everything after the first
                    // "=", so "VERSIONURL=a/v.txt" sets updateVersionURL to "a/v.txt".
                    // Unrecognised lines are only traced.
                    if (arg.StartsWith("versionUrl=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.updateVersionURL = arg.Substring("versionUrl=".Length);
                    }
                    else if (arg.StartsWith("downloadUrl=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.updateURL = arg.Substring("downloadUrl=".Length);
                    }
                    else if (arg.StartsWith("bigVersionUrl=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.fullUpdaterVersionURL = arg.Substring("bigVersionUrl=".Length);
                    }
                    else if (arg.StartsWith("bigDownloadUrl=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.fullUpdaterURL = arg.Substring("bigDownloadUrl=".Length);
                    }
                    else if (arg.StartsWith("title=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        title = arg.Substring("title=".Length);
                    }
                    else if (arg.StartsWith("regVersion=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        regVersion = arg.Substring("regVersion=".Length);
                    }
                    else if (arg.StartsWith("regMain=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        regMain = arg.Substring("regMain=".Length);
                    }
                    else if (arg.StartsWith("launch=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        launch = arg.Substring("launch=".Length);
                    }
                    else if (arg.StartsWith("icon=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        icon = arg.Substring("icon=".Length);
                    }
                    else if (arg.StartsWith("infoURL=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        infoURL = arg.Substring("infoURL=".Length);
                    }

                    Trace.WriteLine(String.Format("UnifiedTools_CS InitializeAutoUpdate arg: {0}", arg));
                }

                this.Icon = icon;

                // Starting in configure mode swaps the word "minimized" in the launch command for
                // "configure".
                if (startInConfigure)
                {
                    launch = launch.Replace("minimized", "configure");
                }
                MainExecutable = launch;

                // A ProductName passed to the constructor takes priority over the file's title.
                if (this.ProductName == null)
                {
                    this.ProductName = this.title;
                }
                // regMain and regVersion stand in for each other when only one is given, and
                // regMain becomes MainRegistryPath only when none was set before.
                if (this.regVersion == "" && this.regMain != "")
                {
                    this.regVersion = this.regMain;
                }

                if (this.regMain == "" && this.regVersion != "")
                {
                    this.regMain = this.regVersion;
                }
                if (this.MainRegistryPath == null)
                {
                    this.MainRegistryPath = this.regMain;
                }

                // Each URL gets a fresh random query parameter, added with "?" or appended to an
                // existing query with "&", so caches do not return a stale file. For example, "a.txt"
                // becomes "a.txt?rnd=<guid>" and "a.txt?x=1" becomes "a.txt?x=1&rnd=<guid>".
                if (!this.updateVersionURL.Contains("?"))
                {
                    this.updateVersionURL += "?";
                }
                else
                {
                    this.updateVersionURL += "&";
                }

                this.updateVersionURL += "rnd=" + Guid.NewGuid().ToString();

                if (!this.updateURL.Contains("?"))
                {
                    this.updateURL += "?";
                }
                else
                {
                    this.updateURL += "&";
                }

                this.updateURL += "rnd=" + Guid.NewGuid().ToString();

                // An empty URL still gets the suffix and becomes "?rnd=<guid>".
                if (!this.fullUpdaterVersionURL.Contains("?"))
                {
                    this.fullUpdaterVersionURL += "?";
                }
                else
                {
                    this.fullUpdaterVersionURL += "&";
                }

                this.fullUpdaterVersionURL += "rnd=" + Guid.NewGuid().ToString();

                if (!this.fullUpdaterURL.Contains("?"))
                {
                    this.fullUpdaterURL += "?";
                }
                else
                {
                    this.fullUpdaterURL += "&";
                }

                this.fullUpdaterURL += "rnd=" + Guid.NewGuid().ToString();

                // The current version is read first from the "Version" value under regMain in
                // HKEY_LOCAL_MACHINE. A missing key or value leaves currentVersion at 0.0, which
                // triggers the fallback below.
                Microsoft.Win32.RegistryKey versionKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regMain, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);

                this.currentVersion = new Version();

                if (versionKey != null)
                {
                    try
                    {
                        string verStr = versionKey.GetValue("Version").ToString();
                        this.sCurrentVersion = verStr;

                        // Anything from "_" onward is cut off, then a version ending in "." gets a
                        // trailing 0, and leading non-digits are skipped. For example, "v1.2._beta"
                        // becomes "1.2.0".
                        if (verStr.Contains("_"))
                        {
                            verStr = verStr.Substring(0, verStr.IndexOf("_"));
                        }

                        if (verStr.Trim().EndsWith("."))
                        {
                            verStr = verStr.Trim() + "0\r\n";
                        }

                        // firstNum is -1 when the text has no digit, which makes Substring throw;
                        // the catch then keeps 0.0.
                        int firstNum = verStr.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });

                        this.currentVersion = new Version(verStr.Substring(firstNum));
                    }
                    catch (Exception ex)
                    {
                    }

                    versionKey.Close();
                }

                // The "DisplayVersion" value under regVersion is tried only when the first lookup
                // gave no version, with the same trimming. A missing key throws inside the try and
                // is absorbed. Success here also forces Installed to true.
                if (this.currentVersion == new Version())
                {
                    versionKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regVersion, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);

                    {
                        try
                        {
                            string verStr = versionKey.GetValue("DisplayVersion").ToString();
                            this.sCurrentVersion = verStr;

                            if (verStr.Contains("_"))
                            {
                                verStr = verStr.Substring(0, verStr.IndexOf("_"));
                            }

                            if (verStr.Trim().EndsWith("."))
                            {
                                verStr = verStr.Trim() + "0\r\n";
                            }

                            int firstNum = verStr.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });

                            this.currentVersion = new Version(verStr.Substring(firstNum));
                            this.Installed = true;
                        }
                        catch (Exception ex)
                        {
                        }

                        versionKey?.Close();
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Picks the full or normal download URL and rewrites it for the location. Beta swaps
        /// "/release/" for "/dev/" and, given a custom location, inserts it right after
        /// "/Updates/". Dev uses the result of Decrypt. Release and unknown values return the URL
        /// unchanged. For example, Beta with "x/" turns "h/release/Updates/a.exe" into
        /// "h/dev/Updates/x/a.exe".
        /// </summary>
        public override string GetUpdateDownloadURL(bool fullUpdate, AutoUpdateLocationEnum location, string customBetaLocation = null)
        {
            string res = null;
            if (fullUpdate)
            {
                res = fullUpdaterURL;
            }
            else
            {
                res = updateURL;
            }

            switch (location)
            {
                case AutoUpdateLocationEnum.Beta:
                    if (string.IsNullOrEmpty(customBetaLocation))
                    {
                        res = res.Replace("/release/", "/dev/");
                    }
                    else
                    {
                        res = res.Replace("/release/", "/dev/").Replace("/Updates/", "/Updates/" + customBetaLocation);
                    }
                    break;

                case AutoUpdateLocationEnum.Dev:
                    // The decrypted value must begin with the four fragments checked below, in
                    // order, and must contain a ":"; any other value gives null. The part before
                    // the colon replaces the "/Updates/" folder, and the part after it is inserted
                    // before ".exe" and ".txt".
                    var str = Decrypt(customBetaLocation);

                    if (!str.StartsWith("Up") || !str.Substring(2).StartsWith("da") || !str.Substring(4).StartsWith("te") || !str.Substring(6).StartsWith("s") || str.IndexOf(":") < 0)
                    {
                        return null;
                    }

                    var res2 = res.Replace("software", "devsoftware")
                        .Replace("/release/", "/dev/") // Change release to test folder
                        .Replace("/Updates/", "/" + str.Substring(0, str.IndexOf(":")) + "/")
                        .Replace(".exe", str.Substring(str.IndexOf(":") + 1) + ".exe")
                        .Replace(".txt", str.Substring(str.IndexOf(":") + 1) + ".txt");

                    // Get rid of "_version" part that was added by the replace above
                    if (res2.Contains("_version") && res2.Contains(".txt"))
                    {
                        // With suffix "_b", "a_version.txt" first becomes "a_version_b.txt" and
                        // then "a_b_version.txt", which keeps "_version" right before the
                        // extension.
                        res2 = res2.Replace("_version", "").Replace(".txt", "_version.txt");
                    }
                    res = res2;

                    break;
                case AutoUpdateLocationEnum.Release:
                    break;
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// Applies the same location rewriting as GetUpdateDownloadURL to the full or normal
        /// version URL.
        /// </summary>
        public override string GetUpdateVersionURL(bool fullUpdate, AutoUpdateLocationEnum location, string customBetaLocation = null)
        {
            string res = null;
            if (fullUpdate)
            {
                res = fullUpdaterVersionURL;
            }
            else
            {
                res = updateVersionURL;
            }

            switch (location)
            {
                case AutoUpdateLocationEnum.Beta:
                    if (string.IsNullOrEmpty(customBetaLocation))
                    {
                        res = res.Replace("/release/", "/dev/");
                    }
                    else
                    {
                        res = res.Replace("/release/", "/dev/").Replace("/Updates/", "/Updates/" + customBetaLocation);
                    }
                    break;

                case AutoUpdateLocationEnum.Dev:
                    // A decrypted value that fails the prefix or colon test makes the version URL
                    // null, just as for the download URL.
                    var str = Decrypt(customBetaLocation);

                    if (!str.StartsWith("Up") || !str.Substring(2).StartsWith("da") || !str.Substring(4).StartsWith("te") || !str.Substring(6).StartsWith("s") || str.IndexOf(":") < 0)
                    {
                        return null;
                    }

                    var res2 = res.Replace("software", "devsoftware")
                        .Replace("/release/", "/dev/") // Change release to test folder
                        .Replace("/Updates/", "/" + str.Substring(0, str.IndexOf(":")) + "/")
                        .Replace(".exe", str.Substring(str.IndexOf(":") + 1) + ".exe")
                        .Replace(".txt", str.Substring(str.IndexOf(":") + 1) + ".txt");

                    // Get rid of "_version" part that was added by the replace above
                    if (res2.Contains("_version") && res2.Contains(".txt"))
                    {
                        // With suffix "_b", "v_version.txt" ends as "v_b_version.txt"; a .txt URL
                        // without "_version" keeps only the inserted suffix.
                        res2 = res2.Replace("_version", "").Replace(".txt", "_version.txt");
                    }
                    res = res2;

                    break;
                case AutoUpdateLocationEnum.Release:
                    break;
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// Applies the same location rewriting to the single information URL, which has no
        /// full-update variant. Before InitializeAutoUpdate it starts from an empty string, so Beta
        /// and Release then return "".
        /// </summary>
        public override string GetUpdateInformationURL(AutoUpdateLocationEnum location, string customBetaLocation = null)
        {
            string res = infoURL;

            switch (location)
            {
                case AutoUpdateLocationEnum.Beta:
                    if (string.IsNullOrEmpty(customBetaLocation))
                    {
                        res = res.Replace("/release/", "/dev/");
                    }
                    else
                    {
                        res = res.Replace("/release/", "/dev/").Replace("/Updates/", "/Updates/" + customBetaLocation);
                    }
                    break;

                case AutoUpdateLocationEnum.Dev:
                    // As in the other getters, only a decrypted value passing the prefix and colon
                    // test gives a rewritten URL; anything else returns null.
                    var str = Decrypt(customBetaLocation);

                    if (!str.StartsWith("Up") || !str.Substring(2).StartsWith("da") || !str.Substring(4).StartsWith("te") || !str.Substring(6).StartsWith("s") || str.IndexOf(":") < 0)
                    {
                        return null;
                    }

                    var res2 = res.Replace("software", "devsoftware")
                        .Replace("/release/", "/dev/") // Change release to test folder
                        .Replace("/Updates/", "/" + str.Substring(0, str.IndexOf(":")) + "/")
                        .Replace(".exe", str.Substring(str.IndexOf(":") + 1) + ".exe")
                        .Replace(".txt", str.Substring(str.IndexOf(":") + 1) + ".txt");

                    // Get rid of "_version" part that was added by the replace above
                    if (res2.Contains("_version") && res2.Contains(".txt"))
                    {
                        res2 = res2.Replace("_version", "").Replace(".txt", "_version.txt");
                    }
                    res = res2;

                    break;
                case AutoUpdateLocationEnum.Release:
                    break;
                default:
                    break;
            }

            return res;
        }
    }
}
