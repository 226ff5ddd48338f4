/*
 * Changes a password behind a PIN check. OnValidSubmitAsync posts the model to the change-password
 * endpoint, with the token from the cascaded PinResult as a header. A successful result stores the
 * returned reference token, republishes the authentication state and navigates home. A failed
 * result lists localized errors in a dialog. Three toggles switch each password field between
 * hidden and plain text, and three validator methods each run the whole model and pick out their
 * field's first error.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;
using DalleRio.Identity.ViewModels;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using MudBlazor;
using System.Net;
using System.Net.Http.Json;
using DalleRio.Identity.Components.Mud.Pin;
#pragma warning disable 1591

namespace DalleRio.Identity.Components.Pages.ChangePassword
{
    public partial class ChangePasswordPage : ComponentBase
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
        protected IStringLocalizer<ChangePasswordPage> Localizer { get; set; }
        /// <summary>
        /// Must arrive with a non-null PinToken before submit, because OnValidSubmitAsync
        /// dereferences PinResult.PinToken.Token directly.
        /// </summary>
        [CascadingParameter]
        protected PinResult PinResult { get; set; }

        protected string PageTitle => Localizer[nameof(PageTitle)];

        protected ChangePasswordViewModel _model = new ChangePasswordViewModel();

        /// <summary>
        /// Each field keeps its flag, input type and icon in step: hidden means Password with
        /// VisibilityOff, and shown means Text with Visibility.
        /// </summary>
        protected bool _currentPasswordVisibile;
        protected InputType _currentPasswordInput = InputType.Password;
        protected string _currentPasswordInputIcon = Icons.Material.Filled.VisibilityOff;
        
        protected bool _newPasswordVisibile;
        protected InputType _newPasswordInput = InputType.Password;
        protected string _newPasswordInputIcon = Icons.Material.Filled.VisibilityOff;

        protected bool _passwordConfirmVisibile;
        protected InputType _passwordConfirmInput = InputType.Password;
        protected string _passwordConfirmInputIcon = Icons.Material.Filled.VisibilityOff;

        /// <summary>
        /// Flips all three values together; changing one alone would leave the icon disagreeing
        /// with the field.
        /// </summary>
        protected void ToggleCurrentPasswordVisibility()
        {
            if (_currentPasswordVisibile)
            {
                _currentPasswordVisibile = false;
                _currentPasswordInputIcon = Icons.Material.Filled.VisibilityOff;
                _currentPasswordInput = InputType.Password;
            }
            else
            {
                _currentPasswordVisibile = true;
                _currentPasswordInputIcon = Icons.Material.Filled.Visibility;
                _currentPasswordInput = InputType.Text;
            }
        }
        
        protected void ToggleNewPasswordVisibility()
        {
            if (_newPasswordVisibile)
            {
                _newPasswordVisibile = false;
                _newPasswordInputIcon = Icons.Material.Filled.VisibilityOff;
                _newPasswordInput = InputType.Password;
            }
            else
            {
                _newPasswordVisibile = true;
                _newPasswordInputIcon = Icons.Material.Filled.Visibility;
                _newPasswordInput = InputType.Text;
            }
        }

        protected void ToggleNewPasswordConfirmVisibility()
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
        /// Reads the response body only on a 200 status; any other status returns without changing
        /// the page.
        /// </summary>
        protected async Task OnValidSubmitAsync()
        {
            var request = new HttpRequestMessage(HttpMethod.Post, ApiPaths.ChangePassword);
            // A null PinResult or PinToken throws here, before any request is sent.
            request.Headers.Add(ApiPaths.XPinTokenHeader, PinResult.PinToken.Token);
            request.Content = JsonContent.Create(_model);
            var httpResponse = await HttpClient.SendAsync(request);

            if (httpResponse.StatusCode == HttpStatusCode.OK)
            {
                var result = await httpResponse.Content.ReadFromJsonAsync<ChangePasswordResult>();
                if (result.Succeeded)
                {
                    // The new reference token is stored first, so the authentication state read
                    // next comes after the token is in place.
                    await ReferenceTokenService.SetReferenceTokenAsync(result.ReferenceToken);
                    var authState = await CustomAuthenticationStateProvider.GetAuthenticationStateAsync();
                    // Hands the state just read to subscribers as an already completed task.
                    await CustomAuthenticationStateProvider.NotifyAuthenticationStateChanged(Task.FromResult(authState));
                    Navigation.NavigateTo("/");
                }
                else
                {
                    var parameters = new DialogParameters();
                    parameters.Add(nameof(ErrorDialog.Message), Localizer[nameof(ErrorDialog.Message)]);
                    // Each server message is used as a localizer key, and a key with no entry
                    // comes back as the text itself. Select is lazy, so the lookups run when the
                    // dialog enumerates the sequence.
                    parameters.Add(nameof(ErrorDialog.Errors), result.Errors.Select(error => Localizer[error.Message]));

                    var dialog = await DialogService.ShowAsync<ErrorDialog>(Localizer[nameof(ErrorDialog.Title)], parameters);
                    // Waits for the dialog to close before re-rendering the page.
                    await dialog.Result;

                    StateHasChanged();
                }
            }
        }

        /// <summary>
        /// Builds a fresh validator on every call and validates the whole _model, not the argument,
        /// so the result reflects the bound model values at that moment.
        /// </summary>
        protected string GetCurrentPasswordError(string password)
        {
            var validationResult = new ChangePasswordViewModelValidator(Localizer).Validate(_model);
            // When the rules yield several messages for CurrentPassword, only the first is shown.
            var error = validationResult.Errors.FirstOrDefault(error => error.PropertyName == nameof(ChangePasswordViewModel.CurrentPassword));
            if (error is not null)
                return Localizer[error.ErrorMessage];
            return null;
        }
        
        /// <summary>
        /// Same pattern for NewPassword: the whole model is validated and the first NewPassword
        /// message is returned, or null.
        /// </summary>
        protected string GetNewPasswordError(string password)
        {
            var validationResult = new ChangePasswordViewModelValidator(Localizer).Validate(_model);
            var error = validationResult.Errors.FirstOrDefault(error => error.PropertyName == nameof(ChangePasswordViewModel.NewPassword));
            if (error is not null)
                return Localizer[error.ErrorMessage];
            return null;
        }

        /// <summary>
        /// Same pattern for NewPasswordConfirmation. Any rule comparing it with NewPassword sees
        /// the current value, because the whole model is validated.
        /// </summary>
        protected string GetPasswordConfirmationError(string password)
        {
            var validationResult = new ChangePasswordViewModelValidator(Localizer).Validate(_model);
            var error = validationResult.Errors.FirstOrDefault(error => error.PropertyName == nameof(ChangePasswordViewModel.NewPasswordConfirmation));
            if (error is not null)
                return Localizer[error.ErrorMessage];
            return null;
        }
    }
}
