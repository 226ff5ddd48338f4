/*
 * Dialog body for PIN verification: a localized title and a PinLogin component whose events and
 * flags are tied to members of VerifyWithPinPromptBase. PinLogin reports a PIN entry through
 * HandleLoginWithPinAsync and a cancel through Cancel, and it reads InvalidPINVerifyAttempt to
 * show a failed attempt. VerifyWithPinService calls the base's ShowDialogAsync and counts every
 * result except a canceled one as verified.
 */
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Application.Client.Services;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace DalleRio.Identity.Components.Login
{
    public class VerifyWithPinPrompt : VerifyWithPinPromptBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::MudBlazor.MudDialog>(0);
            __builder.AddAttribute(1, "Class", "dallerio-dialog");
            __builder.AddAttribute(2, "TitleContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::MudBlazor.MudText>(3);
                __builder2.AddAttribute(4, "Typo", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.h6));
                __builder2.AddAttribute(5, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddContent(6, base.L["DalleRio.Identity.Components.Login.VerifyWithPinPrompt.DialogTitle"]);
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.AddAttribute(7, "DialogContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::DalleRio.Identity.Components.Login.PinLogin>(8);
                // Creating the callback with this as receiver makes the dialog rerender after
                // HandleLoginWithPinAsync finishes, which is how a changed InvalidPINVerifyAttempt
                // reaches PinLogin through HasInvalidLoginAttempt.
                __builder2.AddAttribute(9, "OnLoginWithPin", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::DalleRio.Identity.Domain.Models.Authorization.PinLoginRequest>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DalleRio.Identity.Domain.Models.Authorization.PinLoginRequest>(this, HandleLoginWithPinAsync)));
                __builder2.AddAttribute(10, "HasInvalidLoginAttempt", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(InvalidPINVerifyAttempt));
                __builder2.AddAttribute(11, "ShowConfirmButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                // Cancel is the only wiring for backing out, so whatever it does with the dialog
                // decides whether VerifyWithPinService sees a canceled result.
                __builder2.AddAttribute(12, "CancelEvent", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Cancel)));
                __builder2.AddAttribute(13, "ShowSnackBarMessages", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
