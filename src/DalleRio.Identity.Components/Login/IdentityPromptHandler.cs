/*
 * Opens a login modal whenever the identity bridge reports an invalid reference token. Each time
 * parameters are set, it registers its handler on the shared IIdentityModalBridge. Task holds the
 * open modal's result, so reports that overlap share one prompt.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Identity.Components.Login.Services;
using Microsoft.AspNetCore.Components;

namespace DalleRio.Identity.Components.Login;

public class IdentityPromptHandler : ComponentBase
{
    [Inject] IModalService ModalService { get; set; } = default!;
    [Inject] private IIdentityModalBridge IdentityModalBridge { get; set; }

    public Task<ModalResult> Task { get; private set; }

    protected override void OnParametersSet()
    {
        IdentityModalBridge.HandleInvalidReferenceToken = HandleInvalidReferenceTokenModal;
    }

    private async Task HandleInvalidReferenceTokenModal()
    {
        // When a prompt is already open, later calls wait for it to close and open none of their
        // own.
        if (Task.IsNotNull())
        {
            await Task;
            return;
        }

        var modalParams = new ModalOptions{HideHeader = true, DisableBackgroundCancel = true, HideCloseButton = false};

        Task = ModalService.Show<LoginPrompt>(string.Empty, modalParams).Result;
        await Task;
        // Clearing the task after the modal closes lets the next invalid-token report open a new
        // prompt.
        Task = null;
    }
}
