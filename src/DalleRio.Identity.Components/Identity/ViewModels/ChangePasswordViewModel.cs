/*
 * Form fields for changing a password: the current one, the new one, and the new one repeated.
 */
namespace DalleRio.Identity.ViewModels
{
    public class ChangePasswordViewModel
    {
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
        public string NewPasswordConfirmation { get; set; }
    }
}
