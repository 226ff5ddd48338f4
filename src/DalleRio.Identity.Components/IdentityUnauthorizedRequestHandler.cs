/*
 * Passes every call to the wrapped handler, with one exception. An unauthorized response to a
 * request for /me/claims is returned to the caller unchanged instead of going through the wrapped
 * handler's unauthorized-request handling.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;

namespace DalleRio
{
    public class IdentityUnauthorizedRequestHandler : IUnauthorizedRequestHandler
    {
        private readonly IUnauthorizedRequestHandler _unauthorizedRequestHandler;
        public IdentityUnauthorizedRequestHandler(IUnauthorizedRequestHandler unauthorizedRequestHandler)
        {
            _unauthorizedRequestHandler = unauthorizedRequestHandler;
        }

        public async Task<ApplicationReferenceToken> HandleInvalidReferenceToken(ReferenceTokenValidationResult validationResult)
        {
            return await _unauthorizedRequestHandler.HandleInvalidReferenceToken(validationResult);
        }

        public async Task<HttpResponseMessage> HandleUnauthorizedRequest(HttpResponseMessage httpResponseMessage)
        {
            // The comparison is exact and case-sensitive, so "/me/claims/" or "/Me/Claims" still
            // goes to the wrapped handler.
            if(httpResponseMessage.RequestMessage!.RequestUri!.AbsolutePath != "/me/claims")
                return await _unauthorizedRequestHandler.HandleUnauthorizedRequest(httpResponseMessage);

            return httpResponseMessage;
        }
    }
}
