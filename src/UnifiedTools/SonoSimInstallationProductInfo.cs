namespace UnifiedTools
{
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.Tracing;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;



    public class SonoSimInstallationProductInfo : InstallationProductInfo
    {
        /// <summary>
        /// Full key path including the hive prefix, which Registry.GetValue needs; the 64-bit
        /// lookup in the constructor strips the prefix to get a plain subkey path.
        /// </summary>
        private const string _toolRegistry = "HKEY_CURRENT_USER\\Software\\SonoSim\\SonoSimController";
        private const string _productName = "SonoSim";
        /// <summary>
        /// Win32 error code raised by Process.Start when the user cancels the elevation prompt;
        /// ExecuteTool turns it into a null result.
        /// </summary>
        private const int ERROR_CANCELLED = 1223;
        /// <summary>
        /// Guards reads of _tool while command strings are built and while the tool is logged; it
        /// is not held while the process runs.
        /// </summary>
        private readonly object _toolLock = new object();

        /// <summary>
        /// Full path of the tool executable, or null when no registry value was found;
        /// InitializeAutoUpdate reads it again after a self-update.
        /// </summary>
        private string _tool;


        /// <summary>
        /// Release-notes URL captured by InitializeAutoUpdate and returned unchanged by
        /// GetUpdateInformationURL; it stays null until then.
        /// </summary>
        string info;


        public SonoSimInstallationProductInfo()
        {
            try
            {
                this.ProductName = _productName;
                this.Icon = null;
              
                MainRegistryPath = _toolRegistry;

                try
                {
                    string value = string.Empty;

                    // The explicit 64-bit view is read first, so a 32-bit process still sees the
                    // 64-bit hive; any failure here is swallowed and the fallback below runs.
                    RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                    localKey = localKey.OpenSubKey(_toolRegistry.Replace("HKEY_CURRENT_USER\\", ""));

                    if (localKey != null)
                    {
                        value = localKey.GetValue("location") as string;
                        localKey.Close();
                        this._tool = value;
                    }
                }
                catch(Exception ex)
                {

                }

                // Fallback lookup through the default registry view; it also runs when the value
                // exists but is empty.
                if (string.IsNullOrEmpty(_tool))
                {
                    this._tool =
                       Microsoft.Win32.Registry.GetValue(_toolRegistry, "location", null) as string;
                }

                Installed = !string.IsNullOrEmpty(_tool);

                if (Installed && _tool != null)
                {
                    // The version comes from the tool's own output; a failed or suppressed run
                    // returns null, which leaves Version null while Installed stays true.
                    Version = ExecuteTool("--current-version");

                    if (Version != null)
                    {
                        Version = Version.Trim();
                    }

                    InstallPath = Path.GetDirectoryName(_tool);
                    MainExecutable = _tool;
                }
            }
            catch
            {
                // Any exception during setup leaves the product reported as not installed.
                Installed = false;
            }
        }

        /// <summary>
        /// Returns the quoted tool path followed by the arguments, so C:\t\x.exe with "--a" gives
        /// "C:\t\x.exe" in quotes followed by --a. With no arguments, or when no tool was found, it
        /// returns the bare path or null.
        /// </summary>
        public string GetToolString(string arguments = null)
        {
            if (arguments != null)
            {
                if (_tool != null)
                {
                    lock (_toolLock)
                    {
                        return "\"" + _tool + "\" " + arguments;
                    }
                }
                else
                {
                    return _tool;
                }
            }

            return _tool;
        }

        /// <summary>
        /// Runs the tool and returns its stdout lines concatenated with no separators, or null on a
        /// non-zero exit or a declined elevation prompt. Returns null without running the tool
        /// under NetworkRunner, NetworkSelector or /showproductinstall. An elevated run uses the
        /// shell "runas" verb, so no output is captured and the result is "" on success.
        /// </summary>
        protected string ExecuteTool(string arguments, bool elevate = false)
        {
            if (_tool == null)
            {
                return null;
            }

            // Processes whose command line names NetworkRunner or NetworkSelector never launch the
            // tool.
            if(Environment.CommandLine.Contains("NetworkRunner") || Environment.CommandLine.Contains("NetworkSelector"))
            {
                return null;
            }

            try
            {
                lock (_toolLock)
                {
                    if (StaticLogCallback != null)
                    {
                        StaticLogCallback("ExecuteTool " + arguments);
                    }

                    if (Environment.CommandLine != null)
                    {
                        if (Environment.CommandLine.Contains("/showproductinstall"))
                        {
                            if (StaticLogCallback != null)
                            {
                                StaticLogCallback("Don't call sonosim during MDT");
                            }
                            return null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }

            // cmd.exe is started from sysnative, so a 32-bit process reaches the 64-bit command
            // processor instead of being redirected to the 32-bit one.
            string processWrapper = Environment.ExpandEnvironmentVariables("%windir%") + "\\sysnative\\cmd.exe";

            ProcessStartInfo startInfo =
            new ProcessStartInfo(processWrapper);

            // The tool path is quoted so that a path with spaces stays a single token for cmd /C.
            startInfo.Arguments = "/C \"" + _tool + "\" " + arguments;
            startInfo.WorkingDirectory = this.InstallPath;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;

            // ShellExecute cannot be combined with redirected output, so the cmd wrapper and the
            // redirection are dropped and the tool itself is started.
            if (elevate)
            {
                startInfo.FileName = _tool;
                startInfo.Arguments = arguments;
                if (OperatingSystem.IsWindows())
                    startInfo.Verb = "runas";     // Elevation is Windows' own; elsewhere .NET refuses every verb but "open"
                startInfo.UseShellExecute = true;
                startInfo.RedirectStandardOutput = false;
                startInfo.CreateNoWindow = false;
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
            }

            string res = "";
            Process itemProcess;

            try
            {
                itemProcess = Process.Start(startInfo);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == ERROR_CANCELLED)
            {
                // The user declined the elevation prompt
                return null;
            }

            using (itemProcess)
            {
                if (elevate)
                {
                    itemProcess.WaitForExit();
                }
                else
                {
                    // Output is read to the end before waiting, so a full pipe buffer cannot stall
                    // the child. Lines are joined with no separator, so output "1.2" then "3"
                    // becomes "1.23".
                    while (!itemProcess.StandardOutput.EndOfStream)
                    {
                        res += itemProcess.StandardOutput.ReadLine();
                    }

                    itemProcess.WaitForExit();
                }

                if (itemProcess.ExitCode != 0)
                {
                    return null;
                }

                return res;
            }
        }

        /// <summary>
        /// Tries a plain self-update first and, if that returns null, retries it elevated. The tool
        /// path is then read again from the registry, so later calls use whatever value the update
        /// left there. The release-notes URL is cached for GetUpdateInformationURL. Returns true
        /// whenever the tool file exists, whatever the update results.
        /// </summary>
        public override bool InitializeAutoUpdate(bool startInConfigure = false)
        {
            if (File.Exists(_tool))
            {
                var res = ExecuteTool("--self-update");

                if (res == null)
                {
                    res = ExecuteTool("--self-update", true);
                }

                this._tool = Microsoft.Win32.Registry.GetValue(_toolRegistry, "location", null) as string;

                info = ExecuteTool("--release-notes-url");

                return true;
            }

            return false;
        }

        public override string GetUpdateDownloadURL(bool fullUpdate, UnifiedTools.InstallationProductInfo.AutoUpdateLocationEnum location, string customBetaLocation = null)
        {
            // Full updates are not offered here; callers get null.
            if (fullUpdate)
            {
                return null;
            }

            try
            {
                string res = ExecuteTool("--download-url");

                if (res != null)
                {
                    if (res.StartsWith("http"))
                    {
                        return "cmd://\"" + _tool + "\" --download-url";
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return "http://upgrade.sonosim.com/Software/";
        }

        public override string GetUpdateVersionURL(bool fullUpdate, UnifiedTools.InstallationProductInfo.AutoUpdateLocationEnum location, string customBetaLocation = null)
        {
            if (fullUpdate)
            {
                return null;
            }

            // Under /showproductinstall an empty string is returned without running the tool,
            // matching the same check in ExecuteTool.
            if (Environment.CommandLine != null)
            {
                if (Environment.CommandLine.Contains("/showproductinstall"))
                {
                    if (StaticLogCallback != null)
                    {
                        StaticLogCallback("GetUpdateVersionURL: Don't call sonosim during MDT");
                    }
                    return "";
                }
            }

            // Without a tool path there is nothing to encode, so the result is empty.
            if (_tool == null)
            {
                return "";
            }

            lock (_toolLock)
            {
                return "cmd://\"" + _tool + "\" --latest-version";
            }
        }

        public override string GetUpdateInformationURL(UnifiedTools.InstallationProductInfo.AutoUpdateLocationEnum location, string customBetaLocation = null)
        {
            return info;
        }

        public override bool InstallDownloadedFile(string targetFile, out bool success, out string error)
        {
            // Quotes are stripped from the target path before it is wrapped in quotes, so a"b
            // becomes --upgrade-path=ab. The upgrade always runs elevated, so success only means a
            // zero exit code (ExecuteTool returns ""). The method itself always returns true with
            // no error text.
            string res = ExecuteTool("--upgrade \"--upgrade-path=" + targetFile?.Replace("\"", "") + "\"", true);
            success = (res != null);
            error = null;
            return true;
        }

        public override bool IsDownloadSeparate()
        {
            try
            {
                // A separate download is reported only when the tool prints something beginning
                // with "http"; null output or an exception gives false.
                string res = ExecuteTool("--download-url");

                if (res != null)
                {
                    if (res.StartsWith("http"))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return false;
        }

        public long GetUpdateSize()
        {
            try
            {
                // A null result or non-numeric output makes Int64.Parse throw, which is mapped to
                // 0, so 0 covers both a zero size and a failed query.
                return Int64.Parse(ExecuteTool("--upgrade-download-size"));
            }
            catch
            {
                return 0;
            }
        }

        public string GetCaseLegendsURL()
        {
            try
            {
                // Returns null when the tool fails or is suppressed; "" comes back only for
                // exceptions escaping ExecuteTool, such as one from Process.Start.
                return ExecuteTool("--case-legend-url");
            }
            catch
            {
                return "";
            }
        }
    }
}
