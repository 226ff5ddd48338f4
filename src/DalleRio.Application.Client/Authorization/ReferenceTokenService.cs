using System.Net.Http.Json;
using Blazored.LocalStorage;
using DalleRio.Application.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Client.Authorization
{
    public interface IReferenceTokenService
    {
        /// <summary>
        /// The stored token, or null when none is stored.
        /// </summary>
        Task<ApplicationReferenceToken> GetReferenceTokenAsync();

        /// <summary>
        /// Stores the token; null forgets it. Returns what is stored.
        /// </summary>
        Task<ApplicationReferenceToken> SetReferenceTokenAsync(ApplicationReferenceToken referenceToken);
    }

    public interface IRefreshReferenceTokenService
    {
        /// <summary>
        /// Asks the API for a new token in place of an expired one; null when it refuses.
        /// </summary>
        Task<ApplicationReferenceToken> RefreshReferenceTokenAsync(ApplicationReferenceToken referenceToken);
    }

    public interface IUnauthorizedRequestHandler
    {
        Task<ApplicationReferenceToken> HandleInvalidReferenceToken(ReferenceTokenValidationResult validationResult);

        Task<HttpResponseMessage> HandleUnauthorizedRequest(HttpResponseMessage httpResponseMessage);
    }

    /// <summary>
    /// Keeps the reference token in the browser's local storage.
    /// </summary>
    [Binding(typeof(IReferenceTokenService), Lifetime = ServiceLifetime.Scoped)]
    public class ReferenceTokenService(ILocalStorageService localStorageService) : IReferenceTokenService
    {
        private const string ReferenceTokenKey = "referenceToken";

        public async Task<ApplicationReferenceToken> GetReferenceTokenAsync()
        {
            return await localStorageService.GetItemAsync<ApplicationReferenceToken>(ReferenceTokenKey);
        }

        public async Task<ApplicationReferenceToken> SetReferenceTokenAsync(ApplicationReferenceToken referenceToken)
        {
            if (referenceToken.IsNull())
                await localStorageService.RemoveItemAsync(ReferenceTokenKey);
            else
                await localStorageService.SetItemAsync(ReferenceTokenKey, referenceToken);

            return referenceToken;
        }
    }

    [Binding(typeof(IRefreshReferenceTokenService), Lifetime = ServiceLifetime.Scoped)]
    public class RefreshReferenceTokenService(IServiceProvider serviceProvider, IReferenceTokenService referenceTokenService) : IRefreshReferenceTokenService
    {
        public const string RefreshTokenPath = "/me/actions/refresh-token";

        public async Task<ApplicationReferenceToken> RefreshReferenceTokenAsync(ApplicationReferenceToken referenceToken)
        {
            // Resolved here rather than in the constructor: the HttpClient's own message handler
            // depends on this service.
            var httpClient = serviceProvider.GetRequiredService<HttpClient>();
            var response = await httpClient.PostAsJsonAsync(RefreshTokenPath, new { referenceToken.RefreshToken });
            if (!response.IsSuccessStatusCode)
                return null;

            return await referenceTokenService.SetReferenceTokenAsync(await response.Content.ReadFromJsonAsync<ApplicationReferenceToken>());
        }
    }
}
