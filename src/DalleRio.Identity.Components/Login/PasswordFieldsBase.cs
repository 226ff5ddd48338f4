/*
 * Keeps the show-or-hide state for three password inputs. Each input has an input type and a
 * matching icon, and all three start masked. ShowPassword takes a PasswordType and replaces that
 * field's pair with what Toggle returns. Toggle turns Password into Text with the visible icon,
 * and turns anything else back into Password with the hidden icon, so repeated calls on one field
 * alternate.
 */
using MudBlazor;
using MudComponentBase = DalleRio.Application.Client.Components.Mud.MudComponentBase;

namespace DalleRio.Identity.Components.Login
{
    /// <summary>
    /// The password fields of ChangePassword and ResetPassword, each shown or hidden on its own.
    /// </summary>
    public class PasswordFieldsBase : MudComponentBase
    {
        public InputType OldPasswordInput { get; set; } = InputType.Password;
        public string OldPasswordInputIcon { get; set; } = Icons.Material.Filled.VisibilityOff;
        public InputType NewPasswordInput { get; set; } = InputType.Password;
        public string NewPasswordInputIcon { get; set; } = Icons.Material.Filled.VisibilityOff;
        public InputType ConfirmationPasswordInput { get; set; } = InputType.Password;
        public string ConfirmationPasswordInputIcon { get; set; } = Icons.Material.Filled.VisibilityOff;

        /// <summary>
        /// Each case changes only its own field's pair. A PasswordType value that matches no case
        /// leaves all three fields unchanged.
        /// </summary>
        public void ShowPassword(PasswordType passwordType)
        {
            switch (passwordType)
            {
                case PasswordType.OldPassword:
                    (OldPasswordInput, OldPasswordInputIcon) = Toggle(OldPasswordInput);
                    break;
                case PasswordType.NewPassword:
                    (NewPasswordInput, NewPasswordInputIcon) = Toggle(NewPasswordInput);
                    break;
                case PasswordType.ConfirmationPassword:
                    (ConfirmationPasswordInput, ConfirmationPasswordInputIcon) = Toggle(ConfirmationPasswordInput);
                    break;
            }
        }

        /// <summary>
        /// Returns the input type and its icon together so they cannot get out of step. For
        /// example, Password yields (Text, Visibility) and Text yields (Password, VisibilityOff).
        /// </summary>
        private static (InputType, string) Toggle(InputType input) => input == InputType.Password
            ? (InputType.Text, Icons.Material.Filled.Visibility)
            : (InputType.Password, Icons.Material.Filled.VisibilityOff);
    }
}
