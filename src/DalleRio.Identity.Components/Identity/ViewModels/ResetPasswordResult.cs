/*
 * Adds nothing to PinValidatedResult; it only names the password reset result.
 */
namespace DalleRio.Identity.ViewModels
{
    public class ResetPasswordResult : PinValidatedResult;
}
