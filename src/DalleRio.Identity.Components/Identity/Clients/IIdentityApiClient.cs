/*
 * Groups the authentication and current-user API clients behind one injectable service.
 */
namespace DalleRio.Identity.Clients
{
    public interface IIdentityApiClient
    {
        AuthenticationApiClient Authentication { get; }
        MeApiClient Me { get; }
    }
}
