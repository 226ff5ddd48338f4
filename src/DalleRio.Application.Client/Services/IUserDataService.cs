namespace DalleRio.Application.Client.Services
{
    public interface IUserDataService
    {
        /// <summary>
        /// The user's data, empty when nothing is stored for the user yet.
        /// </summary>
        Task<UserData> GetUserDataAsync(Guid userId);

        Task SetUserDataAsync(Guid userId, UserData userData);
    }
}
