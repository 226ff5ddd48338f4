/*
 * Called by the token message handler in two cases: when a token can't be refreshed it supplies a
 * replacement token or null, and on a 401 it supplies the response to return instead.
 */
using DalleRio.Application.Authorization;

namespace DalleRio.Application.Client.Authorization
{
    public interface IUnauthorizedRequestHandler
    {
        Task<ApplicationReferenceToken> HandleInvalidReferenceToken(ReferenceTokenValidationResult validationResult);

        Task<HttpResponseMessage> HandleUnauthorizedRequest(HttpResponseMessage httpResponseMessage);
    }
}
