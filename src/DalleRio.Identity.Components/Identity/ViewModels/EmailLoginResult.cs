/*
 * Adds nothing to PinValidatedResult; it only names the e-mail login result.
 */
namespace DalleRio.Identity.ViewModels
{
    public class EmailLoginResult : PinValidatedResult;
}
