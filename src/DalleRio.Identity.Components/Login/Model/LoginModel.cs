/*
 * Holds login credentials; its nested validator requires a non-empty password and a non-empty
 * email that also passes FluentValidation's ASP.NET Core compatible email check.
 */
using FluentValidation;
using FluentValidation.Validators;

namespace DalleRio.Identity.Components.Login.Model
{
    public class LoginModel
    {
        public string Email { get; set; }
        public string Password { get; set; }

        public class Validator:AbstractValidator<LoginModel>
        {
            public Validator()
            {
                RuleFor(i => i.Email).NotEmpty().EmailAddress(EmailValidationMode.AspNetCoreCompatible);
                RuleFor(i => i.Password).NotEmpty();
            }
        }
    }
}
