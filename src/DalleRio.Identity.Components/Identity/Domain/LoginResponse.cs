namespace DalleRio.Identity.Domain.Models.Authorization
{
    /// <summary>
    /// One user for each organisation whose user matches the credentials.
    /// </summary>
    public class LoginResponse : ActionResponse
    {
        public List<LoginResponseUser> Users { get; set; }
    }
}
