/*
 * Reset form fields: an e-mail, a new password, and that password repeated for confirmation.
 */
namespace DalleRio.Identity.ViewModels
{
    public class ResetPasswordViewModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string PasswordConfirmation { get; set; }
    }
}
