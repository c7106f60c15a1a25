/*
 * Token kinds for DuplicateTokenEx, numbered as in Win32.
 */
namespace LLEAPServices
{
    internal enum TOKEN_TYPE
    {
        TokenPrimary = 1,
        TokenImpersonation
    }
}
