/*
 * Sequential-layout mirror of the Win32 SECURITY_ATTRIBUTES structure; by Win32 convention,
 * nLength holds the structure's size in bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace LLEAPServices
{
    //From Kernel32.dll
    [StructLayout(LayoutKind.Sequential)]
    internal struct SECURITY_ATTRIBUTES
    {
        public uint nLength;
        public IntPtr lpSecurityDescriptor;
        public bool bInheritHandle;
    }
}
