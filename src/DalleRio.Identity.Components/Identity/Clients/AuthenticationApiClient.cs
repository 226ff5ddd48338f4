/*
 * Posts each authentication request body to a fixed relative path on the injected HttpClient and
 * hands back the ApiResult that PostApiResultAsync produces.
 */
using DalleRio.Application.Clients;
using DalleRio.Identity.Domain.Models.Authorization;

namespace DalleRio.Identity.Clients
{
    public class AuthenticationApiClient
    {
        /// <summary>
        /// IdentityApiClient hands this same instance to MeApiClient as well, so both post through
        /// one client.
        /// </summary>
        private readonly HttpClient _httpClient;

        public AuthenticationApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public Task<ApiResult<LoginResponse>> LoginAsync(LoginRequest request) => _httpClient.PostApiResultAsync<LoginResponse>("/auth/email", request);

        public Task<ApiResult<PinLoginResponse>> PinLoginAsync(PinLoginRequest request) => _httpClient.PostApiResultAsync<PinLoginResponse>("/auth/pin", request);

        public Task<ApiResult<ActionResponse>> VerifyWithPinAsync(VerifyWithPinRequest request) => _httpClient.PostApiResultAsync<ActionResponse>("/auth/verify-pin", request);
    }
}
