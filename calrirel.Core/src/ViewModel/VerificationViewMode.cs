/*
 * Verification screen state: entering a mobile number or entering the received code.
 */
namespace calrirel.Core.ViewModel
{
    public enum VerificationViewMode
    {
        SubmitMobileNumber,
        SubmitVerificationCode,
    }
}
