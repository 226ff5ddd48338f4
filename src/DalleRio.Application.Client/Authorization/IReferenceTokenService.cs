using DalleRio.Application.Authorization;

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
}
