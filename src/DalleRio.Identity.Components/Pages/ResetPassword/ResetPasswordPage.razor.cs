/*
 * Sets a new password behind a PIN check. OnValidSubmitAsync posts the model to the reset
 * endpoint, with the cascaded PIN token as a header. Success stores the returned reference token,
 * refreshes the authentication state and navigates home. A failed result shows localized errors in
 * a dialog and then re-renders. Two toggles show or hide the password fields, and three validator
 * methods each run the full model and return their field's first message.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;
using DalleRio.Identity.Components.Mud.Pin;
using DalleRio.Identity.ViewModels;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MudBlazor;
using System.Net;
using System.Net.Http.Json;
#pragma warning disable 1591

namespace DalleRio.Identity.Components.Pages.ResetPassword
{
    public partial class ResetPasswordPage : ComponentBase
    {
        [Inject]
        protected HttpClient HttpClient { get; set; }
        [Inject]
        protected CustomAuthenticationStateProvider CustomAuthenticationStateProvider { get; set; }
        [Inject]
        protected IReferenceTokenService ReferenceTokenService { get; set; }
        [Inject]
        protected IDialogService DialogService { get; set; }
        [Inject]
        protected NavigationManager Navigation { get; set; }
        [Inject]
        protected IStringLocalizer<ResetPasswordPage> Localizer { get; set; }
        /// <summary>
        /// Needs a non-null PinToken by submit time, since its Token is read without a check.
        /// </summary>
        [CascadingParameter]
        protected PinResult PinResult { get; set; }
        protected string PageTitle => Localizer[nameof(PageTitle)];

        protected ResetPasswordViewModel _model = new ResetPasswordViewModel();

        /// <summary>
        /// The flag, input type and icon change together: hidden means Password with VisibilityOff,
        /// and shown means Text with Visibility.
        /// </summary>
        bool _passwordVisibile;
        InputType _passwordInput = InputType.Password;
        string _passwordInputIcon = Icons.Material.Filled.VisibilityOff;

        bool _passwordConfirmVisibile;
        InputType _passwordConfirmInput = InputType.Password;
        string _passwordConfirmInputIcon = Icons.Material.Filled.VisibilityOff;

        /// <summary>
        /// Each call flips the password field between hidden and shown, updating all three values
        /// at once.
        /// </summary>
        void TogglePasswordVisibility()
        {
            if (_passwordVisibile)
            {
                _passwordVisibile = false;
                _passwordInputIcon = Icons.Material.Filled.VisibilityOff;
                _passwordInput = InputType.Password;
            }
            else
            {
                _passwordVisibile = true;
                _passwordInputIcon = Icons.Material.Filled.Visibility;
                _passwordInput = InputType.Text;
            }
        }

        /// <summary>
        /// Same flip for the confirmation field, which keeps its own state apart from the password
        /// field.
        /// </summary>
        void TogglePasswordConfirmVisibility()
        {
            if (_passwordConfirmVisibile)
            {
                _passwordConfirmVisibile = false;
                _passwordConfirmInputIcon = Icons.Material.Filled.VisibilityOff;
                _passwordConfirmInput = InputType.Password;
            }
            else
            {
                _passwordConfirmVisibile = true;
                _passwordConfirmInputIcon = Icons.Material.Filled.Visibility;
                _passwordConfirmInput = InputType.Text;
            }
        }

        /// <summary>
        /// Only a 200 response is read; any other status returns with no change to the page.
        /// </summary>
        protected async Task OnValidSubmitAsync()
        {
            var request = new HttpRequestMessage(HttpMethod.Post, ApiPaths.ResetPassword);
            // A null PinResult or PinToken throws here, before the request is sent.
            request.Headers.Add(ApiPaths.XPinTokenHeader, PinResult.PinToken.Token);
            request.Content = JsonContent.Create(_model);
            var httpResponse = await HttpClient.SendAsync(request);

            if (httpResponse.StatusCode == HttpStatusCode.OK)
            {
                var result = await httpResponse.Content.ReadFromJsonAsync<ResetPasswordResult>();
                if (result.Succeeded)
                {
                    // Stored before the state is read, so the refreshed authentication state
                    // follows the new reference token.
                    await ReferenceTokenService.SetReferenceTokenAsync(result.ReferenceToken);
                    var authState = await CustomAuthenticationStateProvider.GetAuthenticationStateAsync();
                    await CustomAuthenticationStateProvider.NotifyAuthenticationStateChanged(Task.FromResult(authState));
                    Navigation.NavigateTo("/");
                }
                else
                {
                    var parameters = new DialogParameters();
                    parameters.Add(nameof(ErrorDialog.Message), Localizer[nameof(ErrorDialog.Message)]);
                    // Server messages serve as localizer keys, and unknown keys come back as the
                    // text itself. The lazy Select runs when the dialog reads the errors.
                    parameters.Add(nameof(ErrorDialog.Errors), result.Errors.Select(error => Localizer[error.Message]));

                    var dialog = await DialogService.ShowAsync<ErrorDialog>(Localizer[nameof(ErrorDialog.Title)], parameters);
                    await dialog.Result;

                    // Runs only after the dialog has closed, so the page redraws with whatever
                    // changed meanwhile.
                    StateHasChanged();
                }
            }
        }

        /// <summary>
        /// A new validator checks the whole _model on each call; the first Email message is
        /// localized again as a key, and null means valid.
        /// </summary>
        protected string GetEmailError(string email)
        {
            var validationResult = new ResetPasswordViewModelValidator(Localizer).Validate(_model);
            var error = validationResult.Errors.FirstOrDefault(error => error.PropertyName == nameof(ResetPasswordViewModel.Email));
            if (error is not null)
                return Localizer[error.ErrorMessage];
            return null;
        }

        /// <summary>
        /// Same pattern for Password: the first of possibly several messages is returned, or null.
        /// </summary>
        protected string GetPasswordError(string password)
        {
            var validationResult = new ResetPasswordViewModelValidator(Localizer).Validate(_model);
            var error = validationResult.Errors.FirstOrDefault(error => error.PropertyName == nameof(ResetPasswordViewModel.Password));
            if (error is not null)
                return Localizer[error.ErrorMessage];
            return null;
        }

        /// <summary>
        /// Same pattern for PasswordConfirmation. Any rule comparing it with Password uses the
        /// current model values.
        /// </summary>
        protected string GetPasswordConfirmationError(string password)
        {
            var validationResult = new ResetPasswordViewModelValidator(Localizer).Validate(_model);
            var error = validationResult.Errors.FirstOrDefault(error => error.PropertyName == nameof(ResetPasswordViewModel.PasswordConfirmation));
            if (error is not null)
                return Localizer[error.ErrorMessage];
            return null;
        }
    }
}
