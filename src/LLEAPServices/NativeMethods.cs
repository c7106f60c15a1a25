/*
 * Declares the Win32 entry points that Launcher calls in sequence to start a process as the
 * console user. Every import sets SetLastError, so a failure's code can be read afterwards with
 * Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;

namespace LLEAPServices
{
    /// <summary>
    /// The Win32 calls that start a process in the session of the user at the console.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool DuplicateTokenEx(IntPtr existingToken, uint desiredAccess, ref SECURITY_ATTRIBUTES tokenAttributes,
            SECURITY_IMPERSONATION_LEVEL impersonationLevel, TOKEN_TYPE tokenType, out IntPtr newToken);

        [DllImport("userenv.dll", SetLastError = true)]
        public static extern bool CreateEnvironmentBlock(out IntPtr environment, IntPtr token, bool inherit);

        [DllImport("userenv.dll", SetLastError = true)]
        public static extern bool DestroyEnvironmentBlock(IntPtr environment);

        /// <summary>
        /// CharSet.Unicode binds this to CreateProcessAsUserW, so the strings, including the string
        /// fields of STARTUPINFO, are passed as UTF-16.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine, ref SECURITY_ATTRIBUTES processAttributes,
            ref SECURITY_ATTRIBUTES threadAttributes, bool inheritHandles, uint creationFlags, IntPtr environment, string currentDirectory,
            ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation);

        /// <summary>
        /// Used for the tokens and for the process and thread handles. The environment block is
        /// freed with DestroyEnvironmentBlock instead.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);
    }
}
