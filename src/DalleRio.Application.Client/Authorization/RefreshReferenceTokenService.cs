/*
 * Trades a token's refresh token for a new token by posting it to the refresh path. On success the
 * returned token is saved through the reference token service, so later requests read it from
 * storage. A refused refresh returns null and leaves the stored token untouched.
 */
using System.Net.Http.Json;
using DalleRio.Application.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Client.Authorization
{
    [Binding(typeof(IRefreshReferenceTokenService), Lifetime = ServiceLifetime.Scoped)]
    public class RefreshReferenceTokenService : IRefreshReferenceTokenService
    {
        public const string RefreshTokenPath = "/me/actions/refresh-token";

        private readonly IServiceProvider _serviceProvider;
        private readonly IReferenceTokenService _referenceTokenService;

        public RefreshReferenceTokenService(IServiceProvider serviceProvider, IReferenceTokenService referenceTokenService)
        {
            _serviceProvider = serviceProvider;
            _referenceTokenService = referenceTokenService;
        }

        public async Task<ApplicationReferenceToken> RefreshReferenceTokenAsync(ApplicationReferenceToken referenceToken)
        {
            // Resolved here rather than in the constructor: the HttpClient's own message handler
            // depends on this service.
            var httpClient = _serviceProvider.GetRequiredService<HttpClient>();
            // The anonymous object serializes as a single camel-cased refreshToken property; only
            // the refresh token is sent, not the expired access token.
            var response = await httpClient.PostAsJsonAsync(RefreshTokenPath, new { referenceToken.RefreshToken });
            if (!response.IsSuccessStatusCode)
                return null;

            // The stored object and the returned object are the same, so the caller attaches
            // exactly what was saved.
            return await _referenceTokenService.SetReferenceTokenAsync(await response.Content.ReadFromJsonAsync<ApplicationReferenceToken>());
        }
    }
}
