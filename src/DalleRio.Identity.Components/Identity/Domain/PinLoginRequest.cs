/*
 * PIN login body; the organisation is optional, as in LoginRequest.
 */
namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class PinLoginRequest
    {
        public string Pin { get; set; }
        public string ClientId { get; set; }
        public Guid? OrganisationId { get; set; }
    }
}
