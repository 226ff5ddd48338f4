namespace DalleRio.Application.Client.Services
{
    public interface IVerifyWithPinService
    {
        /// <summary>
        /// Asks the signed-in user for the PIN; true once it is right, false when cancelled.
        /// </summary>
        Task<bool> VerifyAsync();
    }
}
