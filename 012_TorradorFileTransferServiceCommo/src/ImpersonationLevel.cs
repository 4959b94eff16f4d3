/*
 * Values 0 to 3 follow the Windows impersonation levels, from anonymous up to delegation.
 */
namespace Torrador.FileTransfer.Service.Common
{
    public enum ImpersonationLevel
    {
        SecurityAnonymous = 0,
        SecurityIdentification = 1,
        SecurityImpersonation = 2,
        SecurityDelegation = 3
    }
}
