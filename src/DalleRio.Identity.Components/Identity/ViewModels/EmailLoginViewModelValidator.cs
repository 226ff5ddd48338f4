/*
 * Requires an e-mail, checks its format and requires a password; a missing address and a badly
 * formed one get separate messages.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace DalleRio.Identity.ViewModels
{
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
}
