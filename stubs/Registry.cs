// Stand-in for the Windows registry (Microsoft.Win32.Registry and RegistryKey), compiled only off
// Windows, where the framework's own Registry throws. It reads the .reg file, in the text form that
// regedit exports, whose path the environment variable LLEAP_REGISTRY_FILE gives: [HKEY_...\key]
// sections, "name"="string" lines, @ for a key's default value, \\ and \" escaped. Key and value
// names are case-insensitive; no file means an empty registry. The file is read on every call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Win32
{
    public static class Registry
    {
        public static readonly RegistryKey LocalMachine = new RegistryKey("HKEY_LOCAL_MACHINE");
        public static readonly RegistryKey CurrentUser = new RegistryKey("HKEY_CURRENT_USER");

        /// <summary>
        /// keyName starts with its hive. An absent key gives null, an absent value defaultValue.
        /// </summary>
        public static object GetValue(string keyName, string valueName, object defaultValue)
        {
            int hiveEnd = keyName.IndexOf('\\');
            RegistryKey hive = new RegistryKey(hiveEnd < 0 ? keyName : keyName.Substring(0, hiveEnd));
            RegistryKey key = hiveEnd < 0 ? hive : hive.OpenSubKey(keyName.Substring(hiveEnd + 1));
            return key == null ? null : key.GetValue(valueName) ?? defaultValue;
        }
    }

    public sealed class RegistryKey : IDisposable
    {
        private readonly string path;

        internal RegistryKey(string path)
        {
            this.path = path;
        }

        public static RegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view)
        {
            return new RegistryKey(hKey == RegistryHive.CurrentUser ? "HKEY_CURRENT_USER" : "HKEY_LOCAL_MACHINE");
        }

        public RegistryKey OpenSubKey(string name)
        {
            string subPath = path + "\\" + name.Trim('\\');
            bool exists = Load().Keys.Any(k => k.Equals(subPath, StringComparison.OrdinalIgnoreCase)
                || k.StartsWith(subPath + "\\", StringComparison.OrdinalIgnoreCase));
            return exists ? new RegistryKey(subPath) : null;
        }

        public RegistryKey OpenSubKey(string name, RegistryKeyPermissionCheck permissionCheck)
        {
            return OpenSubKey(name);
        }

        /// <summary>
        /// A null or empty name reads the key's default value (@ in the file).
        /// </summary>
        public object GetValue(string name)
        {
            Load().TryGetValue(path, out Dictionary<string, string> values);
            string value = null;
            values?.TryGetValue(string.IsNullOrEmpty(name) ? "@" : name, out value);
            return value;
        }

        public string[] GetSubKeyNames()
        {
            return Load().Keys.Where(k => k.StartsWith(path + "\\", StringComparison.OrdinalIgnoreCase))
                .Select(k => k.Substring(path.Length + 1).Split('\\')[0])
                .Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Every key of the file, each with its string values.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> Load()
        {
            var keys = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            string file = Environment.GetEnvironmentVariable("LLEAP_REGISTRY_FILE");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return keys;
            }

            Dictionary<string, string> values = null;
            foreach (string rawLine in File.ReadAllLines(file))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string key = line.Substring(1, line.Length - 2);
                    if (!keys.TryGetValue(key, out values))
                    {
                        keys[key] = values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    }
                }
                else if (values != null && (line.StartsWith("@=\"") || line.StartsWith("\"")))
                {
                    int pos = 0;
                    string name = line[0] == '@' ? "@" : ReadQuoted(line, ref pos);
                    pos = line.IndexOf('=', pos) + 1;
                    if (pos > 0 && pos < line.Length && line[pos] == '"')
                    {
                        values[name] = ReadQuoted(line, ref pos);
                    }
                }
            }

            return keys;
        }

        /// <summary>
        /// Reads the quoted string that starts at pos, undoing \\ and \", and leaves pos after it.
        /// </summary>
        private static string ReadQuoted(string line, ref int pos)
        {
            var text = new StringBuilder();
            for (pos++; pos < line.Length && line[pos] != '"'; pos++)
            {
                if (line[pos] == '\\' && pos + 1 < line.Length)
                {
                    pos++;
                }
                text.Append(line[pos]);
            }
            pos++;
            return text.ToString();
        }
    }
}
