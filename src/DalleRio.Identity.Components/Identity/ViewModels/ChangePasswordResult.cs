/*
 * Adds nothing to PinValidatedResult; it only names the change-password result.
 */
namespace DalleRio.Identity.ViewModels
{
    public class ChangePasswordResult : PinValidatedResult;
}
