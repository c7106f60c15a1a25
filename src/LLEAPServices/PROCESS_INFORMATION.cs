/*
 * Sequential-layout mirror of the Win32 PROCESS_INFORMATION structure: process and thread handles
 * plus their numeric ids.
 */
using System;
using System.Runtime.InteropServices;

namespace LLEAPServices
{
    //From Kernel32.dll
    [StructLayout(LayoutKind.Sequential)]
    internal struct PROCESS_INFORMATION
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public uint dwProcessId;
        public uint dwThreadId;
    }
}
