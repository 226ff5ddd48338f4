using System.Security.Claims;

namespace DalleRio.Application.Authorization
{
    public class ApplicationClaimsPrincipal(ClaimsIdentity identity) : ClaimsPrincipal(identity)
    {
        public string UserName => FindFirst(ClaimTypes.Name)?.Value;
        public string Role => FindFirst(ClaimTypes.Role)?.Value;
    }

    public interface ICurrentClaimsPrincipal
    {
        /// <summary>
        /// The signed-in user, or null while nobody is signed in.
        /// </summary>
        ApplicationClaimsPrincipal ClaimsPrincipal { get; }
    }
}
