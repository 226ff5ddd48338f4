using DalleRio.Application.Authorization;
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace DalleRio.Identity.ViewModels
{
    public class EmailLoginViewModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }

    public class ResetPasswordViewModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string PasswordConfirmation { get; set; }
    }

    public class ChangePasswordViewModel
    {
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
        public string NewPasswordConfirmation { get; set; }
    }

    /// <summary>
    /// The messages are localizer keys.
    /// </summary>
    public class EmailLoginViewModelValidator : AbstractValidator<EmailLoginViewModel>
    {
        public EmailLoginViewModelValidator(IStringLocalizer localizer)
        {
            RuleFor(model => model.Email).NotEmpty().WithMessage(localizer["Email.Required"]).EmailAddress().WithMessage(localizer["Email.Invalid"]);
            RuleFor(model => model.Password).NotEmpty().WithMessage(localizer["Password.Required"]);
        }
    }

    public class ResetPasswordViewModelValidator : AbstractValidator<ResetPasswordViewModel>
    {
        public ResetPasswordViewModelValidator(IStringLocalizer localizer)
        {
            RuleFor(model => model.Email).NotEmpty().WithMessage(localizer["Email.Required"]).EmailAddress().WithMessage(localizer["Email.Invalid"]);
            RuleFor(model => model.Password).NotEmpty().WithMessage(localizer["Password.Required"]);
            RuleFor(model => model.PasswordConfirmation).Equal(model => model.Password).WithMessage(localizer["PasswordConfirmation.Mismatch"]);
        }
    }

    public class ChangePasswordViewModelValidator : AbstractValidator<ChangePasswordViewModel>
    {
        public ChangePasswordViewModelValidator(IStringLocalizer localizer)
        {
            RuleFor(model => model.CurrentPassword).NotEmpty().WithMessage(localizer["CurrentPassword.Required"]);
            RuleFor(model => model.NewPassword).NotEmpty().WithMessage(localizer["NewPassword.Required"]);
            RuleFor(model => model.NewPasswordConfirmation).Equal(model => model.NewPassword).WithMessage(localizer["NewPasswordConfirmation.Mismatch"]);
        }
    }

    /// <summary>
    /// A PIN-validated page's answer: the new reference token when it succeeded, else the errors
    /// (their messages are localizer keys).
    /// </summary>
    public class PinValidatedResult
    {
        public bool Succeeded { get; set; }
        public ApplicationReferenceToken ReferenceToken { get; set; }
        public List<PinValidatedResultError> Errors { get; set; } = [];
    }

    public class PinValidatedResultError
    {
        public string Message { get; set; }
    }

    public class EmailLoginResult : PinValidatedResult;

    public class ResetPasswordResult : PinValidatedResult;

    public class ChangePasswordResult : PinValidatedResult;
}
