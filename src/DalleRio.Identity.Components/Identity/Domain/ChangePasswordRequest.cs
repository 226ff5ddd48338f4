/*
 * Body for checking and changing a password: current, new and confirmed passwords, plus a validity
 * flag.
 */
namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class ChangePasswordRequest
    {
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmNewPassword { get; set; }
        public bool IsNewPasswordValid { get; set; }
    }
}
