// Stand-in for the Win32 calls of src/LLEAPServices/NativeMethods.cs (the same class and signatures),
// which the build compiles in its place off Windows. The session and token calls succeed.
// CreateProcessAsUser splits the command line as Windows does and starts the program with the rest
// as its arguments, through a link named after the program less ".exe", since Windows names a
// process that way and Process.GetProcessesByName relies on it. The child gets its Windows command
// line in the environment variable LLEAP_COMMANDLINE, which the wmic stand-in reports.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace LLEAPServices
{
    internal static class NativeMethods
    {
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;
        private const int ERROR_BAD_EXE_FORMAT = 193;
        private const int EACCES = 13;
        private static readonly IntPtr someHandle = new IntPtr(1);

        public static uint WTSGetActiveConsoleSessionId()
        {
            return 1;
        }

        public static bool WTSQueryUserToken(uint sessionId, out IntPtr token)
        {
            token = someHandle;
            return true;
        }

        public static bool DuplicateTokenEx(IntPtr existingToken, uint desiredAccess, ref SECURITY_ATTRIBUTES tokenAttributes,
            SECURITY_IMPERSONATION_LEVEL impersonationLevel, TOKEN_TYPE tokenType, out IntPtr newToken)
        {
            newToken = someHandle;
            return true;
        }

        public static bool CreateEnvironmentBlock(out IntPtr environment, IntPtr token, bool inherit)
        {
            environment = someHandle;
            return true;
        }

        public static bool DestroyEnvironmentBlock(IntPtr environment)
        {
            return true;
        }

        public static bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine, ref SECURITY_ATTRIBUTES processAttributes,
            ref SECURITY_ATTRIBUTES threadAttributes, bool inheritHandles, uint creationFlags, IntPtr environment, string currentDirectory,
            ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation)
        {
            processInformation = new PROCESS_INFORMATION();
            string line = commandLine.TrimStart();
            string program = null;
            string arguments = "";

            if (line.StartsWith("\""))
            {
                int end = line.IndexOf('"', 1);
                program = end < 0 ? line.Substring(1) : line.Substring(1, end - 1);
                arguments = end < 0 ? "" : line.Substring(end + 1);
            }
            else
            {
                // The first prefix that ends at a space, or the whole line, and names a file
                for (int end = line.IndexOf(' '); program == null; end = line.IndexOf(' ', end + 1))
                {
                    string prefix = end < 0 ? line : line.Substring(0, end);
                    if (File.Exists(prefix))
                    {
                        program = prefix;
                        arguments = end < 0 ? "" : line.Substring(end + 1);
                    }
                    if (end < 0)
                        break;
                }
            }

            if (program == null || !File.Exists(program))
            {
                Marshal.SetLastPInvokeError(ERROR_FILE_NOT_FOUND);
                return false;
            }

            string linkFolder = Path.Combine(Path.GetTempPath(), "lleap-launcher");
            Directory.CreateDirectory(linkFolder);
            string link = Path.Combine(linkFolder, Path.GetFileNameWithoutExtension(program));
            File.Delete(link);
            File.CreateSymbolicLink(link, Path.GetFullPath(program));

            ProcessStartInfo startInfo = new ProcessStartInfo(link, arguments.Trim()) { UseShellExecute = false };
            startInfo.Environment["LLEAP_COMMANDLINE"] = commandLine;
            Process process;
            try
            {
                process = Process.Start(startInfo);
            }
            catch (Win32Exception e)
            {
                // A file that may not be run, or is no program, as Windows answers them
                Marshal.SetLastPInvokeError(e.NativeErrorCode == EACCES ? ERROR_ACCESS_DENIED : ERROR_BAD_EXE_FORMAT);
                return false;
            }

            processInformation.dwProcessId = (uint)process.Id;
            processInformation.hProcess = someHandle;
            return true;
        }

        public static bool CloseHandle(IntPtr handle)
        {
            return true;
        }
    }
}
