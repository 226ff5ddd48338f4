/*
 * Lists the steps a login container moves through, from initialization to store selection.
 */
namespace DalleRio.Identity.Components.Login
{
    public enum LoginContainerStep
    {
        Initializing,
        Pin,
        Email,
        RenewPassword,
        SelectOrganisation,
        SelectStore,
        ForgotPassword
    }
}
