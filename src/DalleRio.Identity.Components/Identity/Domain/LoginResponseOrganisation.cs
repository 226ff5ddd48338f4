/*
 * Identifier and display name of an organisation in a login response.
 */
namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class LoginResponseOrganisation
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
