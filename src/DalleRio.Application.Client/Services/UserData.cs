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
}
