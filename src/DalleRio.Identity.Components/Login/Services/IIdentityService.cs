/*
 * Reports whether a login has ever succeeded and stores a first-time login token.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Client;

namespace DalleRio.Identity.Components.Login.Services
{
    public interface IIdentityService
    {
        Task<bool> HasSuccesfullyLoggedInOnceAsync();

        Task SetFirstTimeLoginTokenAsync(string token);
    }
}
