/*
 * Drives a forgot-password panel. The user types an email into SendPasswordResetLinkRequest, and
 * SendPasswordResetLinkAsync asks the identity API to send a reset link in EmailLanguageType.
 * ShowInput starts true and turns false once a send begins. Each state is reported to the parent
 * through ChangeTitleStatusEvent so the parent can switch its title.
 */
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Application.Localization;
using DalleRio.Identity.Clients;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace DalleRio.Identity.Components.Login;

public class ForgotPasswordBase : MudComponentBase
{
    [Parameter] public EventCallback CloseBtnEvent { get; set; }
    [Parameter] public EventCallback<bool> ChangeTitleStatusEvent { get; set; }
    [Parameter] public SupportedLanguages EmailLanguageType { get; set; } = SupportedLanguages.Bs;

    public SendPasswordResetLinkRequest SendPasswordResetLinkRequest { get; set; } = new();
    [Inject] private IIdentityApiClient IdentityApiClient { get; set; }
    public bool ShowInput { get; set; } = true;

    /// <summary>
    /// Before closing, the parent gets the current ShowInput, so the title matches whether a link
    /// was sent.
    /// </summary>
    public async Task CloseEventAsync()
    {
        await ChangeTitleStatusEvent.InvokeAsync(ShowInput);
        await CloseBtnEvent.InvokeAsync();
        await StateHasChangedAsync();
    }

    /// <summary>
    /// A blank or whitespace email does nothing. Otherwise the parent is told to hide the input
    /// before the API call is awaited, and the panel re-renders afterwards.
    /// </summary>
    public async Task SendPasswordResetLinkAsync()
    {
        if (SendPasswordResetLinkRequest.Email != string.Empty &&
            SendPasswordResetLinkRequest.Email.IsNotNullOrWhiteSpace())
        {
            ShowInput = false;
            SendPasswordResetLinkRequest.EmailLanguage = EmailLanguageType;
            await ChangeTitleStatusEvent.InvokeAsync(ShowInput);
            await IdentityApiClient.Me.Actions.SendPasswordResetLinkAsync(SendPasswordResetLinkRequest);
            await StateHasChangedAsync();
        }
    }
}
