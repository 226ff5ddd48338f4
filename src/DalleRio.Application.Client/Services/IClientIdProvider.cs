namespace DalleRio.Application.Client.Providers
{
    public interface IClientIdProvider
    {
        /// <summary>
        /// This browser's id, made on first use and kept in local storage.
        /// </summary>
        Task<string> GetClientIdAsync();
    }
}
