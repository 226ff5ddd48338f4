/*
 * Reads and writes the reference token as JSON in the browser's local storage under one fixed key,
 * which the handler, the state provider and the refresh service all go through.
 */
using Blazored.LocalStorage;
using DalleRio.Application.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Client.Authorization
{
    /// <summary>
    /// Keeps the reference token in the browser's local storage.
    /// </summary>
    [Binding(typeof(IReferenceTokenService), Lifetime = ServiceLifetime.Scoped)]
    public class ReferenceTokenService : IReferenceTokenService
    {
        private const string ReferenceTokenKey = "referenceToken";

        private readonly ILocalStorageService _localStorageService;

        public ReferenceTokenService(ILocalStorageService localStorageService)
        {
            _localStorageService = localStorageService;
        }

        public async Task<ApplicationReferenceToken> GetReferenceTokenAsync()
        {
            return await _localStorageService.GetItemAsync<ApplicationReferenceToken>(ReferenceTokenKey);
        }

        public async Task<ApplicationReferenceToken> SetReferenceTokenAsync(ApplicationReferenceToken referenceToken)
        {
            // Null removes the entry rather than storing a null, so a later read finds no token.
            // The argument is returned so callers can chain, as the refresh service does.
            if (referenceToken.IsNull())
                await _localStorageService.RemoveItemAsync(ReferenceTokenKey);
            else
                await _localStorageService.SetItemAsync(ReferenceTokenKey, referenceToken);

            return referenceToken;
        }
    }
}
