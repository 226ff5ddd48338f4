/*
 * Gives the browser a stable id. The id is read as a raw string from local storage; when absent, a
 * new GUID is created and written back, so later calls and scopes return the same value.
 */
using Blazored.LocalStorage;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Client.Providers
{
    [Binding(typeof(IClientIdProvider), Lifetime = ServiceLifetime.Scoped)]
    public class ClientIdProvider : IClientIdProvider
    {
        private const string ClientIdKey = "clientId";

        private readonly ILocalStorageService _localStorageService;

        public ClientIdProvider(ILocalStorageService localStorageService)
        {
            _localStorageService = localStorageService;
        }

        public async Task<string> GetClientIdAsync()
        {
            var clientId = await _localStorageService.GetItemAsStringAsync(ClientIdKey);
            // A blank entry counts as missing and is replaced. The new value is the GUID's default
            // 36-character hyphenated form.
            if (clientId.IsNullOrWhiteSpace())
            {
                clientId = Guid.NewGuid().ToString();
                await _localStorageService.SetItemAsStringAsync(ClientIdKey, clientId);
            }

            return clientId;
        }
    }
}
