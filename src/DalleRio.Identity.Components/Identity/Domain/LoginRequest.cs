using DalleRio.Application.Authorization;
using DalleRio.Application.Localization;

namespace DalleRio.Identity.Domain
{
    public enum ApplicationUserStatus
    {
        PasswordValid,
        MustRenewPassword
    }
}

namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class LoginRequest
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string ClientId { get; set; }
        public Guid? OrganisationId { get; set; }
    }

    public class PinLoginRequest
    {
        public string Pin { get; set; }
        public string ClientId { get; set; }
        public Guid? OrganisationId { get; set; }
    }

    public class VerifyWithPinRequest
    {
        public string Pin { get; set; }
    }

    public class ChangePasswordRequest
    {
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmNewPassword { get; set; }
        public bool IsNewPasswordValid { get; set; }
    }

    public class SendPasswordResetLinkRequest
    {
        public string Email { get; set; }
        public SupportedLanguages EmailLanguage { get; set; }
    }

    /// <summary>
    /// Token is the one the reset link carries.
    /// </summary>
    public class ResetPasswordRequest
    {
        public string Token { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmNewPassword { get; set; }
    }

    public class ActionResponse
    {
        public bool Success { get; set; }
    }

    /// <summary>
    /// One user for each organisation whose user matches the credentials.
    /// </summary>
    public class LoginResponse : ActionResponse
    {
        public List<LoginResponseUser> Users { get; set; }
    }

    public class PinLoginResponse : ActionResponse
    {
        public LoginResponseUser User { get; set; }
    }

    public class LoginResponseUser
    {
        public ApplicationUserStatus ApplicationUserStatus { get; set; }
        public ApplicationReferenceToken ReferenceToken { get; set; }
        public LoginResponseOrganisation Organisation { get; set; }
        public List<LoginResponseUserStore> Stores { get; set; }
    }

    public class LoginResponseOrganisation
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class LoginResponseUserStore
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
