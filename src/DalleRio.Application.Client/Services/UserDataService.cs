using Blazored.LocalStorage;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Client.Services
{
    /// <summary>
    /// What this browser remembers for a user: the store chosen last and the default store.
    /// </summary>
    public class UserData
    {
        public Guid? DefaultStoreId { get; set; }
        public Guid? SelectedStoreId { get; set; }
    }

    public interface IUserDataService
    {
        /// <summary>
        /// The user's data, empty when nothing is stored for the user yet.
        /// </summary>
        Task<UserData> GetUserDataAsync(Guid userId);

        Task SetUserDataAsync(Guid userId, UserData userData);
    }

    [Binding(typeof(IUserDataService), Lifetime = ServiceLifetime.Scoped)]
    public class UserDataService(ILocalStorageService localStorageService) : IUserDataService
    {
        public async Task<UserData> GetUserDataAsync(Guid userId)
        {
            return await localStorageService.GetItemAsync<UserData>(Key(userId)) ?? new UserData();
        }

        public async Task SetUserDataAsync(Guid userId, UserData userData)
        {
            await localStorageService.SetItemAsync(Key(userId), userData);
        }

        private static string Key(Guid userId) => $"userData:{userId}";
    }

    public interface IVerifyWithPinService
    {
        /// <summary>
        /// Asks the signed-in user for the PIN; true once it is right, false when cancelled.
        /// </summary>
        Task<bool> VerifyAsync();
    }
}
