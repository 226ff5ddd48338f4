/*
 * Code-behind for the email and password login page. A valid submit posts the model to the
 * email-login endpoint with the pin token from the cascading PinResult in a header. On success it
 * stores the returned reference token, republishes the authentication state and navigates to the
 * root. On a failed result it shows the localized errors in a dialog. The field-error helpers run
 * the full validator and return the message for a single property, and a toggle switches the
 * password field between hidden and shown.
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

namespace DalleRio.Identity.Components.Pages.EmailLogin
{
    public partial class EmailLoginPage
    {
        [Inject]
        protected HttpClient HttpClient { get; set; }
        [Inject]
        protected CustomAuthenticationStateProvider CustomAuthenticationStateProvider { get; set; }
        [Inject]
        protected IReferenceTokenService ReferenceTokenService { get; set; }
        [Inject]
        protected NavigationManager Navigation { get; set; }
        [Inject]
        protected IDialogService DialogService { get; set; }
        [Inject]
        protected IStringLocalizer<EmailLoginPage> Localizer { get; set; }
        /// <summary>
        /// Supplied by an ancestor component, and OnValidSubmitAsync reads PinResult.PinToken.Token
        /// directly, so the page must be rendered where a PinResult with a token is cascaded.
        /// </summary>
        [CascadingParameter]
        protected PinResult PinResult { get; set; }

        protected string PageTitle => Localizer[nameof(PageTitle)];

        protected EmailLoginViewModel _model = new EmailLoginViewModel();

        /// <summary>
        /// These three fields change together only through TogglePasswordVisibility.
        /// </summary>
        bool _passwordVisibile;
        InputType _passwordInput = InputType.Password;
        string _passwordInputIcon = Icons.Material.Filled.VisibilityOff;

        /// <summary>
        /// Changing from hidden to shown sets a Text input with the Visibility icon, and shown back
        /// to hidden restores Password with VisibilityOff.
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

        protected async Task OnValidSubmitAsync()
        {
            var request = new HttpRequestMessage(HttpMethod.Post, ApiPaths.EmailLoginExecute);
            // EmailLoginExecute is in the message handler's PathsToIgnore, so this pin-token
            // header is the only credential the request carries.
            request.Headers.Add(ApiPaths.XPinTokenHeader, PinResult.PinToken.Token);
            request.Content = JsonContent.Create(_model);
            var httpResponse = await HttpClient.SendAsync(request);

            // Only a 200 response is read; any other status leaves the page as it is without a
            // message.
            if (httpResponse.StatusCode == HttpStatusCode.OK)
            {
                var result = await httpResponse.Content.ReadFromJsonAsync<EmailLoginResult>();
                if (result.Succeeded)
                {
                    // The token is stored first, then the authentication state is read and
                    // republished so listeners update before the navigation to "/".
                    await ReferenceTokenService.SetReferenceTokenAsync(result.ReferenceToken);
                    var authState = await CustomAuthenticationStateProvider.GetAuthenticationStateAsync();
                    await CustomAuthenticationStateProvider.NotifyAuthenticationStateChanged(Task.FromResult(authState));
                    Navigation.NavigateTo("/");
                }
                else
                {
                    var parameters = new DialogParameters();
                    parameters.Add(nameof(ErrorDialog.Message), Localizer[nameof(ErrorDialog.Message)]);
                    // Each server error message is used as a localization key, so an unknown key
                    // is shown as its own text.
                    parameters.Add(nameof(ErrorDialog.Errors), result.Errors.Select(error => Localizer[error.Message]));

                    var dialog = await DialogService.ShowAsync<ErrorDialog>(Localizer[nameof(ErrorDialog.Title)], parameters);
                    // Waits until the user closes the dialog before re-rendering.
                    await dialog.Result;

                    StateHasChanged();
                }
            }
        }

        /// <summary>
        /// The email argument is ignored. The whole model is validated, and the first Email error
        /// is localized and returned, or null if there is none.
        /// </summary>
        protected string GetEmailError(string email)
        {
            var validationResult = new EmailLoginViewModelValidator(Localizer).Validate(_model);
            var error = validationResult.Errors.FirstOrDefault(error => error.PropertyName == nameof(EmailLoginViewModel.Email));
            if (error is not null)
                return Localizer[error.ErrorMessage];
            return null;
        }

        /// <summary>
        /// Works the same way as GetEmailError, but for the Password property.
        /// </summary>
        protected string GetPasswordError(string password)
        {
            var validationResult = new EmailLoginViewModelValidator(Localizer).Validate(_model);
            var error = validationResult.Errors.FirstOrDefault(error => error.PropertyName == nameof(EmailLoginViewModel.Password));
            if (error is not null)
                return Localizer[error.ErrorMessage];
            return null;
        }
    }
}
