/*
 * E-mail login body; OrganisationId is nullable, so the organisation can be left unset.
 */
namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class LoginRequest
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string ClientId { get; set; }
        public Guid? OrganisationId { get; set; }
    }
}
