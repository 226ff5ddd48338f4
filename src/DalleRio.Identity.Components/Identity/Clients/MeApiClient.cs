/*
 * Fetches the current user's claims from /me/claims and exposes the password actions through
 * Actions, which the constructor builds on the same HttpClient.
 */
using DalleRio.Application.Authorization.Claims;
using DalleRio.Application.Clients;

namespace DalleRio.Identity.Clients
{
    public class MeApiClient
    {
        private readonly HttpClient _httpClient;

        public MeApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
            Actions = new(httpClient);
        }

        public MeActionsApiClient Actions { get; }

        public Task<ApiResult<List<ApplicationClaim>>> GetClaimAsync() => _httpClient.GetApiResultAsync<List<ApplicationClaim>>("/me/claims");
    }
}
