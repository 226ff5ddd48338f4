/*
 * Picks which of the three password fields ShowPassword toggles.
 */
namespace DalleRio.Identity.Components.Login
{
    public enum PasswordType
    {
        OldPassword,
        NewPassword,
        ConfirmationPassword
    }
}
