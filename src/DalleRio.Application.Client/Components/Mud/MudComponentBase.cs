using DalleRio.Application.Localization.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace DalleRio.Application.Client.Components.Mud
{
    /// <summary>
    /// Base of the components: the localizer (a missing entry shows its key) and the snackbar.
    /// </summary>
    public class MudComponentBase : ComponentBase
    {
        [Inject] public IStringLocalizer<SharedResource> L { get; set; }
        [Inject] public ISnackbar Snackbar { get; set; }

        public Task StateHasChangedAsync() => InvokeAsync(StateHasChanged);
    }
}
