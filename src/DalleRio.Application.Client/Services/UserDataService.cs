/*
 * Keeps one UserData per user in local storage under a key built from the user's id, so users
 * sharing a browser keep separate entries.
 */
using Blazored.LocalStorage;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Client.Services
{
    [Binding(typeof(IUserDataService), Lifetime = ServiceLifetime.Scoped)]
    public class UserDataService : IUserDataService
    {
        private readonly ILocalStorageService _localStorageService;

        public UserDataService(ILocalStorageService localStorageService)
        {
            _localStorageService = localStorageService;
        }

        public async Task<UserData> GetUserDataAsync(Guid userId)
        {
            // A missing entry gives a fresh object with both store ids null.
            return await _localStorageService.GetItemAsync<UserData>(Key(userId)) ?? new UserData();
        }

        public async Task SetUserDataAsync(Guid userId, UserData userData)
        {
            // Writes the whole object, replacing any earlier values for that user.
            await _localStorageService.SetItemAsync(Key(userId), userData);
        }

        private static string Key(Guid userId) => $"userData:{userId}";
    }
}
