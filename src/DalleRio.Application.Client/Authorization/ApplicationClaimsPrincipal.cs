/*
 * A ClaimsPrincipal over one identity whose UserName and Role read the first Name and Role claims,
 * or null when a claim is missing.
 */
using System.Security.Claims;

namespace DalleRio.Application.Authorization
{
    public class ApplicationClaimsPrincipal : ClaimsPrincipal
    {
        public ApplicationClaimsPrincipal(ClaimsIdentity identity) : base(identity)
        {
        }

        public string UserName => FindFirst(ClaimTypes.Name)?.Value;
        public string Role => FindFirst(ClaimTypes.Role)?.Value;
    }
}
