using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Application.Client.Components.Mud.Form;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace DalleRio.Identity.Components.Login
{
    /// <summary>
    /// The password change form: the parent checks the new password (OnValidatePassword, when the
    /// new or confirmation field loses focus) and changes it (OnChangePassword).
    /// </summary>
    public class ChangePasswordBase : PasswordFieldsBase
    {
        [Parameter] public EventCallback<ChangePasswordRequest> OnChangePassword { get; set; }
        [Parameter] public EventCallback<ChangePasswordRequest> OnValidatePassword { get; set; }
        [Parameter] public bool HasInvalidAttempt { get; set; }
        [Parameter] public List<string> ErrorsList { get; set; }
        [Parameter] public RenderFragment InvalidAttempt { get; set; }

        public ChangePasswordRequest Model { get; set; } = new();
        protected ApplicationMudForm<ChangePasswordRequest> MudForm { get; set; }
        protected OneClickButton ChangePasswordButton { get; set; }

        public async Task HandleSubmit() => await MudForm.SubmitAsync();

        public async Task HandleChangePassword() => await OnChangePassword.InvokeAsync(Model);

        public async Task OnNewPasswordBlur(FocusEventArgs focusEventArgs) => await OnValidatePassword.InvokeAsync(Model);

        public Task OnOldPasswordKeyDown(KeyboardEventArgs keyboardEventArgs) => OnEnterAsync(keyboardEventArgs);

        public Task OnNewPasswordKeyDown(KeyboardEventArgs keyboardEventArgs) => OnEnterAsync(keyboardEventArgs);

        public Task OnConfirmPasswordKeyDown(KeyboardEventArgs keyboardEventArgs) => OnEnterAsync(keyboardEventArgs);

        /// <summary>
        /// Enter goes through the button, as in EmailLogin, so it obeys the button's CanClick.
        /// </summary>
        private async Task OnEnterAsync(KeyboardEventArgs keyboardEventArgs)
        {
            if (keyboardEventArgs.Key == "Enter")
                await ChangePasswordButton.InvokeOnClick();
        }
    }
}
