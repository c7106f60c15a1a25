/*
 * Starts a program on the desktop of the user at the console, from a process in another session.
 * It gets the active console session's user token, duplicates it into a primary token, builds that
 * user's environment from it, and passes all of these to CreateProcessAsUser through
 * NativeMethods. A failing step stops the chain and reports the failing call with its Win32 error.
 * The finally block releases whatever handles were obtained, whether or not the launch succeeded.
 */
using System;
using System.Runtime.InteropServices;

namespace LLEAPServices
{
    /// <summary>
    /// Starts an application from the service in the session of the user at the console, as that
    /// user and not as admin, so that the user can see and use it.
    /// </summary>
    internal static class Launcher
    {
        private const uint MAXIMUM_ALLOWED = 0x02000000;
        private const uint NORMAL_PRIORITY_CLASS = 0x00000020;
        private const uint CREATE_NEW_CONSOLE = 0x00000010;
        private const uint CREATE_UNICODE_ENVIRONMENT = 0x00000400;
        /// <summary>
        /// WTSGetActiveConsoleSessionId returns this value when no session is attached to the
        /// console, for example while sessions are being switched.
        /// </summary>
        private const uint NO_SESSION = 0xFFFFFFFF;

        /// <summary>
        /// Returns true with an empty message once the process exists. The caller gets neither the
        /// process nor its handles, because they are closed before returning.
        /// </summary>
        public static bool Launch(string commandLine, out string message)
        {
            IntPtr userToken = IntPtr.Zero;
            IntPtr primaryToken = IntPtr.Zero;
            IntPtr environment = IntPtr.Zero;
            PROCESS_INFORMATION processInformation = new PROCESS_INFORMATION();

            try
            {
                uint sessionId = NativeMethods.WTSGetActiveConsoleSessionId();
                if (sessionId == NO_SESSION)
                    return Failed("WTSGetActiveConsoleSessionId", out message);

                // This succeeds only for a caller that holds SeTcbPrivilege, as a LocalSystem
                // service does. For any other caller it fails.
                if (!NativeMethods.WTSQueryUserToken(sessionId, out userToken))
                    return Failed("WTSQueryUserToken", out message);

                SECURITY_ATTRIBUTES attributes = new SECURITY_ATTRIBUTES();
                attributes.nLength = (uint)Marshal.SizeOf(attributes);

                // The token from the session is turned into a primary token, because
                // CreateProcessAsUser takes only that type.
                if (!NativeMethods.DuplicateTokenEx(userToken, MAXIMUM_ALLOWED, ref attributes, SECURITY_IMPERSONATION_LEVEL.SecurityIdentification, TOKEN_TYPE.TokenPrimary, out primaryToken))
                    return Failed("DuplicateTokenEx", out message);

                // Passing false builds the block from the user's own variables instead of copying
                // this service's environment.
                if (!NativeMethods.CreateEnvironmentBlock(out environment, primaryToken, false))
                    return Failed("CreateEnvironmentBlock", out message);

                STARTUPINFO startupInfo = new STARTUPINFO();
                startupInfo.cb = Marshal.SizeOf(startupInfo);
                startupInfo.lpDesktop = "winsta0\\default";    // The user's interactive desktop

                // CREATE_UNICODE_ENVIRONMENT is needed because CreateEnvironmentBlock yields a
                // Unicode block. The same attributes serve for both the process and the thread,
                // and no handles are inherited.
                if (!NativeMethods.CreateProcessAsUser(primaryToken, null, commandLine, ref attributes, ref attributes, false,
                    NORMAL_PRIORITY_CLASS | CREATE_NEW_CONSOLE | CREATE_UNICODE_ENVIRONMENT, environment, null, ref startupInfo, out processInformation))
                    return Failed("CreateProcessAsUser", out message);

                message = "";
                return true;
            }
            finally
            {
                // Handles are released in the reverse order of acquisition. Each one is checked
                // against zero because an early return leaves the later ones unset.
                if (processInformation.hThread != IntPtr.Zero)
                    NativeMethods.CloseHandle(processInformation.hThread);
                if (processInformation.hProcess != IntPtr.Zero)
                    NativeMethods.CloseHandle(processInformation.hProcess);
                if (environment != IntPtr.Zero)
                    NativeMethods.DestroyEnvironmentBlock(environment);
                if (primaryToken != IntPtr.Zero)
                    NativeMethods.CloseHandle(primaryToken);
                if (userToken != IntPtr.Zero)
                    NativeMethods.CloseHandle(userToken);
            }
        }

        private static bool Failed(string step, out string message)
        {
            // This must run right after the failing call, before any other call can overwrite the
            // thread's last error. It works because every import sets SetLastError.
            message = $"{step} failed with Win32 error {Marshal.GetLastWin32Error()}";
            return false;
        }
    }
}
