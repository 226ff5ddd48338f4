/*
 * One user from a login response: password status, reference token, organisation, and the stores
 * that the login container lists for selection.
 */
using DalleRio.Application.Authorization;

namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class LoginResponseUser
    {
        public ApplicationUserStatus ApplicationUserStatus { get; set; }
        public ApplicationReferenceToken ReferenceToken { get; set; }
        public LoginResponseOrganisation Organisation { get; set; }
        public List<LoginResponseUserStore> Stores { get; set; }
    }
}
