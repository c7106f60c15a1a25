using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace LLEAPServices.Tests
{
    /// <summary>
    /// A temporary folder and the settings that the stand-ins read, all put back as they were on
    /// Dispose.
    /// </summary>
    public sealed class TestMachine : IDisposable
    {
        private readonly Dictionary<string, string> saved = new Dictionary<string, string>();

        public string Folder { get; } = Directory.CreateTempSubdirectory("lleap-test").FullName;

        /// <summary>
        /// The security token, computed as LLEAPService computes it.
        /// </summary>
        public static int Token => Dns.GetHostEntry("localhost").HostName.ToUpper().ToCharArray().Sum(x => x - 3);

        public void Set(string variable, string value)
        {
            if (!saved.ContainsKey(variable))
                saved[variable] = Environment.GetEnvironmentVariable(variable);
            Environment.SetEnvironmentVariable(variable, value);
        }

        /// <summary>
        /// Writes a file, executable when asked, and answers its path. A relative path is taken
        /// in Folder.
        /// </summary>
        public string Write(string path, string text, bool executable = false)
        {
            path = Path.Combine(Folder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            if (executable)
                File.SetUnixFileMode(path, File.GetUnixFileMode(path) | UnixFileMode.UserExecute | UnixFileMode.GroupExecute | UnixFileMode.OtherExecute);
            return path;
        }

        /// <summary>
        /// Points LLEAP_REGISTRY_FILE at a .reg file of that text.
        /// </summary>
        public void Registry(string regFileText)
        {
            Set("LLEAP_REGISTRY_FILE", Write("registry.reg", "Windows Registry Editor Version 5.00\r\n\r\n" + regFileText));
        }

        /// <summary>
        /// The installation that InstallationManager reads: its version in the registry and, in
        /// its folder under Program Files (x86), an executable for each application named, each
        /// running script. Answers the install folder.
        /// </summary>
        public string Install(string version, string script, params string[] applications)
        {
            Set("ProgramFiles(x86)", Folder);
            Registry("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Zalrevel\\LLEAP]\r\n\"Version\"=\"" + version + "\"\r\n");
            string installFolder = Path.Combine(Folder, "Zalrevel\\LLEAP");
            Directory.CreateDirectory(installFolder);
            foreach (string application in applications)
                Write(Path.Combine(installFolder, application + ".exe"), script, executable: true);
            return installFolder;
        }

        public void Dispose()
        {
            foreach (var setting in saved)
                Environment.SetEnvironmentVariable(setting.Key, setting.Value);
            Directory.Delete(Folder, true);
        }
    }
}
