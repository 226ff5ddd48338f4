/*
 * Attaches the stored reference token to outgoing HTTP requests, except requests whose path is
 * listed in PathsToIgnore. It hands the header providers and both token services to the base
 * handler. It wraps the supplied unauthorized-request handler in
 * IdentityUnauthorizedRequestHandler so that the /me/claims exception applies.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;
using DalleRio.Application.Clients;
using DalleRio.Identity.Components;
using Microsoft.AspNetCore.Components;

namespace DalleRio
{
    [Binding(typeof(IdentityReferenceTokenAuthorizationMessageHandler))]
    public class IdentityReferenceTokenAuthorizationMessageHandler : ReferenceTokenAuthorizationMessageHandler
    {
        /// <summary>
        /// Each entry is matched by exact, case-sensitive string equality against the request's
        /// AbsolutePath. A query string does not affect the match, but a trailing slash or
        /// different casing does.
        /// </summary>
        public static readonly IEnumerable<string> PathsToIgnore = new List<string>()
        {
            "/auth/email",
            "/auth/pin",
            "/me/actions/refresh-token",
            ApiPaths.PinToken,
            ApiPaths.EmailLoginExecute,
            ApiPaths.ResetPassword,
            ApiPaths.ChangePassword
        };
        public IdentityReferenceTokenAuthorizationMessageHandler(IEnumerable<IDefaultHeaderProvider> headerProviders, IReferenceTokenService referenceTokenService, IRefreshReferenceTokenService refreshReferenceTokenService, IUnauthorizedRequestHandler unauthorizedRequestHandler) : base(headerProviders, refreshReferenceTokenService, referenceTokenService, new IdentityUnauthorizedRequestHandler(unauthorizedRequestHandler))
        {
        }

        protected override bool ShouldAttachReferenceToken(HttpRequestMessage request)
        {
            // Example: a POST to "/auth/pin?x=1" has AbsolutePath "/auth/pin", which is in the
            // list, so this returns false and no token is attached.
            return PathsToIgnore.Contains(request.RequestUri!.AbsolutePath) == false;
        }
    }
}
