using DalleRio.Application.Authorization.Claims;
using DalleRio.Application.Clients;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Identity.Clients
{
    public interface IIdentityApiClient
    {
        AuthenticationApiClient Authentication { get; }
        MeApiClient Me { get; }
    }

    /// <summary>
    /// The identity API over the HttpClient that carries the reference token.
    /// </summary>
    [Binding(typeof(IIdentityApiClient), Lifetime = ServiceLifetime.Scoped)]
    public class IdentityApiClient(HttpClient httpClient) : IIdentityApiClient
    {
        public AuthenticationApiClient Authentication { get; } = new(httpClient);
        public MeApiClient Me { get; } = new(httpClient);
    }

    public class AuthenticationApiClient(HttpClient httpClient)
    {
        public Task<ApiResult<LoginResponse>> LoginAsync(LoginRequest request) => httpClient.PostApiResultAsync<LoginResponse>("/auth/email", request);

        public Task<ApiResult<PinLoginResponse>> PinLoginAsync(PinLoginRequest request) => httpClient.PostApiResultAsync<PinLoginResponse>("/auth/pin", request);

        public Task<ApiResult<ActionResponse>> VerifyWithPinAsync(VerifyWithPinRequest request) => httpClient.PostApiResultAsync<ActionResponse>("/auth/verify-pin", request);
    }

    public class MeApiClient(HttpClient httpClient)
    {
        public MeActionsApiClient Actions { get; } = new(httpClient);

        public Task<ApiResult<List<ApplicationClaim>>> GetClaimAsync() => httpClient.GetApiResultAsync<List<ApplicationClaim>>("/me/claims");
    }

    public class MeActionsApiClient(HttpClient httpClient)
    {
        public Task<ApiResult<ActionResponse>> SendPasswordResetLinkAsync(SendPasswordResetLinkRequest request) => httpClient.PostApiResultAsync<ActionResponse>("/me/actions/send-password-reset-link", request);

        public Task<ApiResult<ActionResponse>> ValidatePasswordAsync(ChangePasswordRequest request) => httpClient.PostApiResultAsync<ActionResponse>("/me/actions/validate-password", request);

        public Task<ApiResult<ActionResponse>> ChangePasswordAsync(ChangePasswordRequest request) => httpClient.PostApiResultAsync<ActionResponse>("/me/actions/change-password", request);

        public Task<ApiResult<ActionResponse>> ResetPasswordAsync(ResetPasswordRequest request) => httpClient.PostApiResultAsync<ActionResponse>("/me/actions/reset-password", request);
    }
}
