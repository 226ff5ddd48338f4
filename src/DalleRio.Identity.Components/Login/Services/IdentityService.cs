/*
 * Tracks whether this browser has completed a login before, by storing a token string in local
 * storage under the key ftl. The answer is cached per service instance: setting the token marks it
 * true at once, and otherwise the first check reads local storage once and reuses the result.
 */
using DalleRio.Application;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using Blazored.LocalStorage;

namespace DalleRio.Identity.Components.Login.Services
{
    [Binding(typeof(IIdentityService), Lifetime = ServiceLifetime.Scoped)]
    public class IdentityService : IIdentityService
    {
        private const string FirstTimeLoginTokenKey = "ftl";
        
        private readonly ILocalStorageService _localStorageService;
        private bool? _hasLoggedInSuccesfullyOnce;

        public IdentityService(ILocalStorageService localStorageService)
        {
            _localStorageService = localStorageService;
        }

        public async Task SetFirstTimeLoginTokenAsync(string token)
        {
            _hasLoggedInSuccesfullyOnce = true;

            await _localStorageService.SetItemAsStringAsync(FirstTimeLoginTokenKey,token);
        }

        public async Task<bool> HasSuccesfullyLoggedInOnceAsync()
        {
            if (!_hasLoggedInSuccesfullyOnce.HasValue)
            {
                var result = await _localStorageService.GetItemAsStringAsync(FirstTimeLoginTokenKey);

                // A null, empty or whitespace stored value counts as never having logged in.
                _hasLoggedInSuccesfullyOnce = !result.IsNullOrWhiteSpace();
            }

            return _hasLoggedInSuccesfullyOnce.Value;
        }
    }
}
