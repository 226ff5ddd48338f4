using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Identity.Clients
{
    /// <summary>
    /// The identity API over the HttpClient that carries the reference token.
    /// </summary>
    [Binding(typeof(IIdentityApiClient), Lifetime = ServiceLifetime.Scoped)]
    public class IdentityApiClient : IIdentityApiClient
    {
        public IdentityApiClient(HttpClient httpClient)
        {
            Authentication = new(httpClient);
            Me = new(httpClient);
        }

        public AuthenticationApiClient Authentication { get; }
        public MeApiClient Me { get; }
    }
}
