/*
 * Reacts to failed authorization on HTTP calls. An invalid reference token hands control to the
 * bridge's callback, then returns whatever token the reference token service holds afterwards; an
 * unauthorized response sends the user to login only when no reference token exists, and the
 * response is passed back unchanged.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DalleRio.Identity.Components.Login.Services
{
    [Binding(typeof(IUnauthorizedRequestHandler), Lifetime = ServiceLifetime.Scoped)]
    public class UnauthorizedRequestHandler : IUnauthorizedRequestHandler
    {
        private readonly NavigationManager _navigationManager;
        private readonly IReferenceTokenService _referenceTokenService;
        private readonly IIdentityModalBridge _identityModalBridge;

        public UnauthorizedRequestHandler(NavigationManager navigationManager, IReferenceTokenService referenceTokenService, IIdentityModalBridge identityModalBridge)
        {
            _navigationManager = navigationManager;
            _referenceTokenService = referenceTokenService;
            _identityModalBridge = identityModalBridge;
        }

        public async Task<ApplicationReferenceToken> HandleInvalidReferenceToken(ReferenceTokenValidationResult validationResult)
        {
            // The bridge callback must be set before this runs, since it is invoked without a null
            // check.
            await _identityModalBridge.HandleInvalidReferenceToken!();

            return await _referenceTokenService.GetReferenceTokenAsync();
        }

        public async Task<HttpResponseMessage> HandleUnauthorizedRequest(HttpResponseMessage httpResponseMessage)
        {
            if ((await _referenceTokenService.GetReferenceTokenAsync()).IsNull())
            {
                // forceLoad false keeps this a client-side navigation and replace false adds a
                // history entry.
                _navigationManager.NavigateTo("/account/login", false, false);
            }

            return httpResponseMessage;
        }
    }
}
