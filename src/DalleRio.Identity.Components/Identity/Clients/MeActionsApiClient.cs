/*
 * Posts the current user's password actions to fixed /me/actions paths on the injected HttpClient;
 * each call is answered by an ActionResponse inside an ApiResult.
 */
using DalleRio.Application.Clients;
using DalleRio.Identity.Domain.Models.Authorization;

namespace DalleRio.Identity.Clients
{
    public class MeActionsApiClient
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// MeApiClient builds this with the HttpClient it received itself.
        /// </summary>
        public MeActionsApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public Task<ApiResult<ActionResponse>> SendPasswordResetLinkAsync(SendPasswordResetLinkRequest request) => _httpClient.PostApiResultAsync<ActionResponse>("/me/actions/send-password-reset-link", request);

        /// <summary>
        /// Takes the same ChangePasswordRequest as ChangePasswordAsync, so one model can be checked
        /// on this path and then sent for the change.
        /// </summary>
        public Task<ApiResult<ActionResponse>> ValidatePasswordAsync(ChangePasswordRequest request) => _httpClient.PostApiResultAsync<ActionResponse>("/me/actions/validate-password", request);

        public Task<ApiResult<ActionResponse>> ChangePasswordAsync(ChangePasswordRequest request) => _httpClient.PostApiResultAsync<ActionResponse>("/me/actions/change-password", request);

        public Task<ApiResult<ActionResponse>> ResetPasswordAsync(ResetPasswordRequest request) => _httpClient.PostApiResultAsync<ActionResponse>("/me/actions/reset-password", request);
    }
}
