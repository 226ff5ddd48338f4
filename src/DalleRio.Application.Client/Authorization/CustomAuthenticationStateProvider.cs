/*
 * Builds the Blazor authentication state from the stored reference token. A token that exists and
 * has not expired leads to a GET of the claims path, and a successful answer becomes an
 * authenticated principal. Every call also writes the result to ClaimsPrincipal, so
 * ICurrentClaimsPrincipal reflects the most recent state query.
 */
using System.Net.Http.Json;
using System.Security.Claims;
using DalleRio.Application.Authorization;
using DalleRio.Application.Authorization.Claims;
using Microsoft.AspNetCore.Components.Authorization;

namespace DalleRio.Application.Client.Authorization
{
    /// <summary>
    /// Anonymous while no valid token is stored, so nothing here waits on a login prompt; else the
    /// user whose claims /me/claims returns. Also answers as the current claims principal.
    /// </summary>
    public class CustomAuthenticationStateProvider : AuthenticationStateProvider, ICurrentClaimsPrincipal
    {
        public const string ClaimsPath = "/me/claims";

        private readonly IReferenceTokenService _referenceTokenService;
        private readonly HttpClient _httpClient;

        public CustomAuthenticationStateProvider(IReferenceTokenService referenceTokenService, HttpClient httpClient)
        {
            _referenceTokenService = referenceTokenService;
            _httpClient = httpClient;
        }

        public ApplicationClaimsPrincipal ClaimsPrincipal { get; private set; }

        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            ApplicationClaimsPrincipal claimsPrincipal = null;
            var referenceToken = await _referenceTokenService.GetReferenceTokenAsync();
            // A missing or expired token skips the request, so the user stays anonymous and no
            // refresh is tried here.
            if (referenceToken.IsNotNull() && referenceToken.Validate().IsValid)
            {
                var response = await _httpClient.GetAsync(ClaimsPath);
                if (response.IsSuccessStatusCode)
                {
                    var claims = await response.Content.ReadFromJsonAsync<List<ApplicationClaim>>();
                    // The non-empty authentication type is what makes IsAuthenticated true on this
                    // identity.
                    claimsPrincipal = new ApplicationClaimsPrincipal(new ClaimsIdentity(claims.Select(claim => new Claim(claim.Type, claim.Value)), "ReferenceToken"));
                }
            }

            ClaimsPrincipal = claimsPrincipal;
            // An identity with no authentication type reports IsAuthenticated false, so components
            // see an anonymous user rather than null.
            return new AuthenticationState(claimsPrincipal ?? new ClaimsPrincipal(new ClaimsIdentity()));
        }

        /// <summary>
        /// Hides the protected base method to make it public, and returns the same task so the
        /// caller can await the new state.
        /// </summary>
        public new Task NotifyAuthenticationStateChanged(Task<AuthenticationState> task)
        {
            base.NotifyAuthenticationStateChanged(task);
            return task;
        }
    }
}
