/*
 * Resets a password from a query-string token. The token is copied into ResetPasswordRequest
 * whenever parameters are set. ValidatePassword checks only the length. On submit,
 * ResetPasswordAsync either sends the user to the login page or shows a failure message followed
 * by every validation message.
 */
using DalleRio.Identity.Clients;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace DalleRio.Identity.Components.Login
{
    /// <summary>
    /// The page a reset link opens: the link's token and a new password reset the password, then
    /// the user signs in at /account/login.
    /// </summary>
    public class ResetPasswordBase : PasswordFieldsBase
    {
        public const int MinimumPasswordLength = 8;

        [Inject] private IIdentityApiClient IdentityApiClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        [SupplyParameterFromQuery(Name = "token")] public string Token { get; set; }

        public ResetPasswordRequest ResetPasswordRequest { get; set; } = new();

        /// <summary>
        /// Runs on every parameter update, so a changed token in the query string replaces the one
        /// in the request, and a missing token sets it to null.
        /// </summary>
        protected override void OnParametersSet() => ResetPasswordRequest.Token = Token;

        /// <summary>
        /// Returning null means valid. A null password makes the lifted comparison false, so null
        /// counts as too short; 7 characters fail and 8 pass.
        /// </summary>
        public string ValidatePassword(string password) => password?.Length >= MinimumPasswordLength
            ? null
            : L["DalleRio.Identity.Components.Login.ResetPassword.Validation.PasswordTooShort"];

        public async Task ResetPasswordAsync()
        {
            var result = await IdentityApiClient.Me.Actions.ResetPasswordAsync(ResetPasswordRequest);
            // Both the transport result and the API's own result must report success before the
            // user leaves the page.
            if (result.Success && result.Content.Success)
            {
                Navigation.NavigateTo("/account/login");
                return;
            }

            Snackbar.Add(L["DalleRio.Identity.Components.Login.ResetPassword.Failed"], Severity.Error);
            // A null ValidationErrors falls back to an empty sequence, leaving only the generic
            // message; otherwise each message of every field gets its own snackbar.
            foreach (var error in result.ValidationErrors?.Values.SelectMany(errors => errors) ?? [])
                Snackbar.Add(error, Severity.Error);
        }
    }
}
