/*
 * Sits in an HttpClient's handler chain and combines the token storage, refresh and unauthorized
 * services. Each request reads the token fresh from storage, so a token saved by login or refresh
 * applies from the next request on.
 */
using System.Net;
using System.Net.Http.Headers;
using DalleRio.Application.Client.Authorization;

namespace DalleRio.Application.Clients
{
    /// <summary>
    /// Sends the stored reference token with each request that should carry it. An expired token
    /// is refreshed, or else handed to the unauthorized handler, and the request goes on with the
    /// token that comes back. A 401 answer goes to the unauthorized handler.
    /// </summary>
    public class ReferenceTokenAuthorizationMessageHandler : DelegatingHandler
    {
        public const string Scheme = "Bearer";

        private readonly IEnumerable<IDefaultHeaderProvider> _headerProviders;
        private readonly IRefreshReferenceTokenService _refreshReferenceTokenService;
        private readonly IReferenceTokenService _referenceTokenService;
        private readonly IUnauthorizedRequestHandler _unauthorizedRequestHandler;

        public ReferenceTokenAuthorizationMessageHandler(IEnumerable<IDefaultHeaderProvider> headerProviders, IRefreshReferenceTokenService refreshReferenceTokenService, IReferenceTokenService referenceTokenService, IUnauthorizedRequestHandler unauthorizedRequestHandler)
        {
            _headerProviders = headerProviders;
            _refreshReferenceTokenService = refreshReferenceTokenService;
            _referenceTokenService = referenceTokenService;
            _unauthorizedRequestHandler = unauthorizedRequestHandler;
        }

        /// <summary>
        /// Subclasses override this to send some requests without a token; default headers are
        /// still added to those requests.
        /// </summary>
        protected virtual bool ShouldAttachReferenceToken(HttpRequestMessage request) => true;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            foreach (var headerProvider in _headerProviders)
                headerProvider.AddHeaders(request.Headers);

            if (ShouldAttachReferenceToken(request))
            {
                var referenceToken = await _referenceTokenService.GetReferenceTokenAsync();
                var validationResult = referenceToken?.Validate();
                // A missing token gives a null result, which this pattern skips, so there is no
                // refresh, no prompt and no header. Example: a token with ExpiresAt 10:00 checked
                // at 10:05 is invalid, so refresh runs, and only if refresh returns null does the
                // unauthorized handler supply a token.
                if (validationResult is { IsValid: false })
                {
                    referenceToken = await _refreshReferenceTokenService.RefreshReferenceTokenAsync(referenceToken)
                                     ?? await _unauthorizedRequestHandler.HandleInvalidReferenceToken(validationResult);
                }

                // Both recovery paths may give null, and the request then goes out without an
                // Authorization header.
                if (referenceToken.IsNotNull())
                    request.Headers.Authorization = new AuthenticationHeaderValue(Scheme, referenceToken.Token);
            }

            var response = await base.SendAsync(request, cancellationToken);
            // For a 401, the handler's returned response replaces the original for the caller;
            // other statuses pass through unchanged.
            return response.StatusCode == HttpStatusCode.Unauthorized
                ? await _unauthorizedRequestHandler.HandleUnauthorizedRequest(response)
                : response;
        }
    }
}
