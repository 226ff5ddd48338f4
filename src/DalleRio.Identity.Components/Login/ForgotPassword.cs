/*
 * Renders the forgot-password panel as a form bound to the inherited SendPasswordResetLinkRequest,
 * with texts drawn from the localizer L. The ShowInput flag picks one of two states. When true, an
 * email field and a reset button are shown. When false, only an informational text and the Back
 * button remain. Back calls CloseEventAsync and reset calls SendPasswordResetLinkAsync, both
 * inherited, so the request object, the flag and the actions all live in the base class, and this
 * type only lays them out.
 */
using System;
using System.Linq.Expressions;
using DalleRio.Application.Client;
using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Identity.Components.Login.Model;
using DalleRio.Identity.Domain.Models.Authorization;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace DalleRio.Identity.Components.Login;

public class ForgotPassword : ForgotPasswordBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The numeric arguments are Blazor sequence numbers, which the renderer uses to match
        // elements between renders. Each must stay constant for its source position, so new
        // elements need new numbers rather than renumbered ones. The form's context parameter is
        // not used in this content.
        __Blazor.DalleRio.Identity.Components.Login.ForgotPassword.TypeInference.CreateApplicationMudForm_0<SendPasswordResetLinkRequest>(__builder, 0, 1, SendPasswordResetLinkRequest, 2, false, 3, false, 4, false, 5, (context) => __builder2 =>
        {
            __builder2.OpenComponent<MudItem>(6);
            __builder2.AddAttribute(7, "xs", 12);
            __builder2.AddAttribute(8, "Class", "mb-2");
            __builder2.AddAttribute(9, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<MudText>(10);
                __builder3.AddAttribute(11, "Typo", Typo.body2);
                __builder3.AddAttribute(12, "Class", "mb-3");
                __builder3.AddAttribute(13, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.AddContent(14, L["DalleRio.Identity.Components.Login.ForgotPassword.Title"]);
                }));
                __builder3.CloseComponent();
                // The same flag is checked again for the button row. This keeps the text, the
                // email field and the reset button appearing or disappearing together.
                if (ShowInput)
                {
                    __builder3.OpenComponent<MudText>(15);
                    __builder3.AddAttribute(16, "Typo", Typo.body2);
                    __builder3.AddAttribute(17, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        __builder4.AddContent(18, L["DalleRio.Identity.Components.Login.ForgotPassword.InfoText.ResetPassword"]);
                    }));
                    __builder3.CloseComponent();
                    // Puts a line break between the info text and the email field.
                    __builder3.AddMarkupContent(19, "\n            <br>\n            ");
                    // Binds the field both ways to the request's Email. The value is passed in,
                    // and the callback writes edits back onto the same request object that the
                    // form holds. The lambda expression names Email as the field's target, so the
                    // form's validation can attach messages to it.
                    __Blazor.DalleRio.Identity.Components.Login.ForgotPassword.TypeInference.CreateMudTextField_1<string>(__builder3, 20, 21, InputType.Email, 22, L["DalleRio.Identity.Components.Login.ForgotPassword.InputPlaceholder.Email"], 23, (Expression<Func<string>>)(() => SendPasswordResetLinkRequest.Email), 24, SendPasswordResetLinkRequest.Email, 25, EventCallback.Factory.Create<string>(this, __value => SendPasswordResetLinkRequest.Email = __value));
                }
                else
                {
                    // Shown when ShowInput is false; no field is rendered, so Email keeps whatever
                    // value it last had.
                    __builder3.OpenComponent<MudText>(26);
                    __builder3.AddAttribute(27, "Typo", Typo.body2);
                    __builder3.AddAttribute(28, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        __builder4.AddContent(29, L["DalleRio.Identity.Components.Login.ForgotPassword.InfoText.SendMail"]);
                    }));
                    __builder3.CloseComponent();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(30, "\n\n    ");
            __builder2.OpenComponent<MudItem>(31);
            __builder2.AddAttribute(32, "xs", 12);
            __builder2.AddAttribute(33, "ChildContent", (RenderFragment)((__builder3) =>
            {
                // Lays out the buttons in one row spread to both ends. Each button is full width,
                // so with two buttons they share the row, and Back alone fills it.
                __builder3.OpenComponent<MudStack>(34);
                __builder3.AddAttribute(35, "Row", true);
                __builder3.AddAttribute(36, "Justify", Justify.SpaceBetween);
                __builder3.AddAttribute(37, "Style", "width:100%;");
                __builder3.AddAttribute(38, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<MudButton>(39);
                    __builder4.AddAttribute(40, "StartIcon", Icon.ChevronLeft.Solid);
                    __builder4.AddAttribute(41, "FullWidth", true);
                    __builder4.AddAttribute(42, "Color", Color.Warning);
                    __builder4.AddAttribute(43, "Variant", Variant.Outlined);
                    // Back awaits CloseEventAsync, so any closing work in the base finishes before
                    // the click handler completes.
                    __builder4.AddAttribute(44, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async (_) =>
                    {
                        await CloseEventAsync();
                    }));
                    __builder4.AddAttribute(45, "ChildContent", (RenderFragment)((__builder5) =>
                    {
                        __builder5.AddContent(46, L["DalleRio.Identity.Components.Login.ButtonText.Back"]);
                    }));
                    __builder4.CloseComponent();
                    if (ShowInput)
                    {
                        // Only rendered in the input state, so a reset can be triggered only while
                        // the email field is visible.
                        __builder4.OpenComponent<OneClickButton>(47);
                        __builder4.AddAttribute(48, "Color", Color.Info);
                        __builder4.AddAttribute(49, "Variant", Variant.Filled);
                        __builder4.AddAttribute(50, "Style", "width:100%;");
                        __builder4.AddAttribute(51, "HasTooltip", false);
                        // Uses the untyped callback overload because this button's OnClick takes
                        // object rather than MouseEventArgs.
                        __builder4.AddAttribute(52, "OnClick", EventCallback.Factory.Create(this, async (object _) =>
                        {
                            await SendPasswordResetLinkAsync();
                        }));
                        __builder4.AddAttribute(53, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(54, L["DalleRio.Identity.Components.Login.ButtonText.Reset"]);
                        }));
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        });
    }
}
