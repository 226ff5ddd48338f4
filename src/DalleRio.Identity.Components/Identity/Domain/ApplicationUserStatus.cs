/*
 * Tells whether a logged-in user's password is valid or must be renewed.
 */
namespace DalleRio.Identity.Domain
{
    public enum ApplicationUserStatus
    {
        PasswordValid,
        MustRenewPassword
    }
}
