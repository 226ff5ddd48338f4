/*
 * Checks the reset form: the e-mail must be present and well formed, with separate messages for
 * each failure, the password must be non-empty, and the confirmation must equal the password.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace DalleRio.Identity.ViewModels
{
    public class ResetPasswordViewModelValidator : AbstractValidator<ResetPasswordViewModel>
    {
        public ResetPasswordViewModelValidator(IStringLocalizer localizer)
        {
            RuleFor(model => model.Email).NotEmpty().WithMessage(localizer["Email.Required"]).EmailAddress().WithMessage(localizer["Email.Invalid"]);
            RuleFor(model => model.Password).NotEmpty().WithMessage(localizer["Password.Required"]);
            RuleFor(model => model.PasswordConfirmation).Equal(model => model.Password).WithMessage(localizer["PasswordConfirmation.Mismatch"]);
        }
    }
}
