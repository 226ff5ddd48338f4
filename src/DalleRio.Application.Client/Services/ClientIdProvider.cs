using Blazored.LocalStorage;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Client.Providers
{
    public interface IClientIdProvider
    {
        /// <summary>
        /// This browser's id, made on first use and kept in local storage.
        /// </summary>
        Task<string> GetClientIdAsync();
    }

    [Binding(typeof(IClientIdProvider), Lifetime = ServiceLifetime.Scoped)]
    public class ClientIdProvider(ILocalStorageService localStorageService) : IClientIdProvider
    {
        private const string ClientIdKey = "clientId";

        public async Task<string> GetClientIdAsync()
        {
            var clientId = await localStorageService.GetItemAsStringAsync(ClientIdKey);
            if (clientId.IsNullOrWhiteSpace())
            {
                clientId = Guid.NewGuid().ToString();
                await localStorageService.SetItemAsStringAsync(ClientIdKey, clientId);
            }

            return clientId;
        }
    }
}
