/*
 * Win32 impersonation levels, numbered 0 to 3 in declared order.
 */
namespace LLEAPServices
{
    internal enum SECURITY_IMPERSONATION_LEVEL
    {
        SecurityAnonymous,
        SecurityIdentification,
        SecurityImpersonation,
        SecurityDelegation
    }
}
