namespace DalleRio.Identity.Domain.Models.Authorization
{
    /// <summary>
    /// Token is the one the reset link carries.
    /// </summary>
    public class ResetPasswordRequest
    {
        public string Token { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmNewPassword { get; set; }
    }
}
