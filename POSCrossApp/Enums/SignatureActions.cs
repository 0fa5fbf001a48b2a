/*
 * Two values: RaiseAllMembers is 0 and the default, and ResetNoSignatureOrTimeoutCount is 1.
 */
namespace POSCrossApp.Enums
{
    public enum SignatureActions
    {
        RaiseAllMembers,
        ResetNoSignatureOrTimeoutCount
    }
}
