/*
 * The success flag from ActionResponse plus the single user that a PIN login returns.
 */
namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class PinLoginResponse : ActionResponse
    {
        public LoginResponseUser User { get; set; }
    }
}
