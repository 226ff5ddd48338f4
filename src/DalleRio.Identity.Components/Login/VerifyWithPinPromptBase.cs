/*
 * Verifies a PIN in a modal dialog. ShowDialogAsync opens it, and HandleLoginWithPinAsync sends
 * the PIN to the authentication API. On success, the handler closes the dialog with an Ok result.
 * On failure, the dialog stays open, a snackbar shows an error, and InvalidPINVerifyAttempt is
 * set.
 */
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Identity.Clients;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using MudComponentBase = DalleRio.Application.Client.Components.Mud.MudComponentBase;

namespace DalleRio.Identity.Components.Login;

public class VerifyWithPinPromptBase : MudComponentBase
{
    /// <summary>
    /// Supplied by the dialog host when the component is shown through the dialog service; both
    /// Close and Cancel depend on it.
    /// </summary>
    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;

    [Inject]
    public IIdentityApiClient IdentityApiClient { get; set; } = null!;

    public bool InvalidPINVerifyAttempt { get; set; }

    public async Task HandleLoginWithPinAsync(PinLoginRequest pinLoginRequest)
    {
        VerifyWithPinRequest request = new VerifyWithPinRequest { Pin = pinLoginRequest.Pin };
        var response = await IdentityApiClient.Authentication.VerifyWithPinAsync(request);
        // Counts as a failure when either the HTTP call or the API's own result fails.
        if (!response.Success || !response.Content.Success)
        {
            Snackbar.Add(L["DalleRio.Identity.Components.Login.VerifyWithPinPrompt.IncorrectPinMsg"], MudBlazor.Severity.Error);
            // This class never sets the flag back to false, so it stays true after a later correct
            // PIN.
            InvalidPINVerifyAttempt = true;
        }
        else
        {
            Snackbar.Add(L["DalleRio.Identity.Components.Login.VerifyWithPinPrompt.CorrectPinMsg"], MudBlazor.Severity.Success);
            // Callers only check for an Ok result; the empty string carries no data.
            MudDialog.Close(DialogResult.Ok(string.Empty));
        }
    }

    protected void Cancel() => MudDialog.Cancel();

    /// <summary>
    /// Escape and backdrop clicks cannot close the dialog, so it ends only by a correct PIN, the
    /// close button or Cancel.
    /// </summary>
    public static async Task<DialogResult> ShowDialogAsync(IDialogService dialogService)
    {
        return await dialogService.ForComponent<VerifyWithPinPrompt>()
            .WithOption((i) => i.NoHeader, false)
            .WithOption((i) => i.CloseButton, true)
            .WithOption((i) => i.CloseOnEscapeKey, false)
            .WithOption((i) => i.BackdropClick, false)
            .ShowAsync();
    }
}
