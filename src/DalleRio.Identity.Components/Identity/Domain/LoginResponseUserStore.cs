/*
 * A store's identifier and name, shown as one option when a store is chosen.
 */
namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class LoginResponseUserStore
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
