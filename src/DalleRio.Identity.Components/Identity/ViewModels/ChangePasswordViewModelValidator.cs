/*
 * Checks the change-password form with FluentValidation: the current and new passwords must be
 * non-empty, and the confirmation must equal the new password, so a blank confirmation fails once
 * a new password is typed; each failure carries its own message.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace DalleRio.Identity.ViewModels
{
    public class ChangePasswordViewModelValidator : AbstractValidator<ChangePasswordViewModel>
    {
        public ChangePasswordViewModelValidator(IStringLocalizer localizer)
        {
            RuleFor(model => model.CurrentPassword).NotEmpty().WithMessage(localizer["CurrentPassword.Required"]);
            RuleFor(model => model.NewPassword).NotEmpty().WithMessage(localizer["NewPassword.Required"]);
            RuleFor(model => model.NewPasswordConfirmation).Equal(model => model.NewPassword).WithMessage(localizer["NewPasswordConfirmation.Mismatch"]);
        }
    }
}
