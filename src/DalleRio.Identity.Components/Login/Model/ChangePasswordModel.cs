/*
 * Holds the three password fields of a change-password form, with a nested FluentValidation
 * validator that requires all three and checks that the new password and its confirmation are
 * equal.
 */
using FluentValidation;

namespace DalleRio.Identity.Components.Login.Model
{
    public class ChangePasswordModel
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmNewPassword { get; set; }

        public class Validator :AbstractValidator<ChangePasswordModel>
        {
            public Validator()
            {
                RuleFor(i => i.OldPassword).NotEmpty();
                RuleFor(i => i.NewPassword).NotEmpty();
                RuleFor(i => i.ConfirmNewPassword).NotEmpty();

                // Equality is checked from both sides so the mismatch message appears on each of
                // the two fields.
                RuleFor(i => i.ConfirmNewPassword).Must((model, confirmNewPassword) => model.NewPassword == confirmNewPassword).WithMessage("Passwords must match");
                RuleFor(i => i.NewPassword).Must((model, newPassword) => model.ConfirmNewPassword == newPassword).WithMessage("Passwords must match");
            }
        }
    }
}
