namespace DalleRio.Application.Authorization
{
    public interface ICurrentClaimsPrincipal
    {
        /// <summary>
        /// The signed-in user, or null while nobody is signed in.
        /// </summary>
        ApplicationClaimsPrincipal ClaimsPrincipal { get; }
    }
}
