using DalleRio.Application.Authorization;

namespace DalleRio.Application.Client.Authorization
{
    public interface IRefreshReferenceTokenService
    {
        /// <summary>
        /// Asks the API for a new token in place of an expired one; null when it refuses.
        /// </summary>
        Task<ApplicationReferenceToken> RefreshReferenceTokenAsync(ApplicationReferenceToken referenceToken);
    }
}
