/*
 * Renders the e-mail login form: an ApplicationMudForm bound to Model, holding e-mail and password
 * fields, a login button that is enabled only when both fields hold text, an optional failure
 * fragment and a forgot-password button. The fields write straight into Model through their
 * ValueChanged callbacks. Both the form's callback and the button's OnClick go to
 * HandleLoginWithEmail. LoginContainer supplies the failure flag and the fragment, so the parent
 * decides what appears under the button after a failed attempt.
 */
using System;
using System.Linq.Expressions;
using Blazored.LocalStorage;
using DalleRio.Application.Client;
using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Identity.Components.Login.Model;
using DalleRio.Identity.Domain.Models;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace DalleRio.Identity.Components.Login;

/// <summary>
/// Only markup lives here; Model, the handlers and the failure parameters it uses are all
/// inherited.
/// </summary>
public class EmailLogin : EmailLoginBase
{
    /// <summary>
    /// The integer arguments are the renderer's sequence numbers. Each must stay unique and
    /// unchanged for its position, because the renderer compares them between renders; new content
    /// takes new numbers instead of shifting the old ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The form receives Model, HandleLoginWithEmail as its event callback, three false
        // arguments, and child content made of four full-width grid items.
        __Blazor.DalleRio.Identity.Components.Login.EmailLogin.TypeInference.CreateApplicationMudForm_0<LoginModel>(__builder, 0, 1, Model, 2, EventCallback.Factory.Create(this, HandleLoginWithEmail), 3, false, 4, false, 5, false, 6, (context) => __builder2 =>
        {
            __builder2.OpenComponent<MudItem>(7);
            __builder2.AddAttribute(8, "xs", 12);
            __builder2.AddAttribute(9, "Class", "mb-2");
            __builder2.AddAttribute(10, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<MudTextField<string>>(11);
                __builder3.AddAttribute(12, "Label", L["DalleRio.Identity.Components.Login.EmailLogin.InputLabel.Email"]);
                __builder3.AddAttribute(13, "Class", "mb-3");
                __builder3.AddAttribute(14, "Variant", Variant.Outlined);
                __builder3.AddAttribute(15, "For", (Expression<Func<string>>)(() => Model.Email));
                __builder3.AddAttribute(16, "InputType", InputType.Text);
                __builder3.AddAttribute(17, "OnKeyDown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnEmailKeyDown));
                __builder3.AddAttribute(18, "Value", Model.Email);
                // This field is not Immediate, so Model.Email changes when the field commits its
                // value rather than on each keystroke, and the button's CanClick follows that
                // timing.
                __builder3.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => Model.Email = __value));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(20, "\n\n        ");
                __builder3.OpenComponent<MudTextField<string>>(21);
                __builder3.AddAttribute(22, "Label", L["DalleRio.Identity.Components.Login.EmailLogin.InputLabel.Password"]);
                __builder3.AddAttribute(23, "For", (Expression<Func<string>>)(() => Model.Password));
                __builder3.AddAttribute(24, "InputType", InputType.Password);
                // Immediate pushes each keystroke into Model.Password, so the login button turns
                // on as soon as a password is typed.
                __builder3.AddAttribute(25, "Immediate", true);
                __builder3.AddAttribute(26, "Variant", Variant.Outlined);
                __builder3.AddAttribute(27, "OnKeyDown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnPasswordKeyDown));
                __builder3.AddAttribute(28, "Value", Model.Password);
                __builder3.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => Model.Password = __value));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(30, "\n\n    ");
            __builder2.OpenComponent<MudItem>(31);
            __builder2.AddAttribute(32, "xs", 12);
            __builder2.AddAttribute(33, "Class", "mb-2");
            __builder2.AddAttribute(34, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<OneClickButton>(35);
                __builder3.AddAttribute(36, "Color", Color.Info);
                __builder3.AddAttribute(37, "CanClick", !string.IsNullOrEmpty(Model.Email) && !string.IsNullOrEmpty(Model.Password));
                __builder3.AddAttribute(38, "OnClick", EventCallback.Factory.Create(this, HandleLoginWithEmail));
                __builder3.AddAttribute(39, "HasTooltip", false);
                __builder3.AddAttribute(40, "Style", "width:100%;");
                __builder3.AddAttribute(41, "ButtonType", ButtonType.Submit);
                __builder3.AddAttribute(42, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<MudIcon>(43);
                    __builder4.AddAttribute(44, "Icon", Icon.ArrowRightFromBracket.Solid);
                    __builder4.CloseComponent();
                    __builder4.AddContent(45, " ");
                    __builder4.AddContent(46, L["DalleRio.Identity.Components.Login.ButtonText.Login"]);
                }));
                // After a render, the button instance is stored in LoginButton; the property stays
                // unset until the first render finishes.
                __builder3.AddComponentReferenceCapture(47, __value => LoginButton = (OneClickButton)__value);
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(48, "\n\n    ");
            __builder2.OpenComponent<MudItem>(49);
            __builder2.AddAttribute(50, "xs", 12);
            __builder2.AddAttribute(51, "Class", "mb-2");
            __builder2.AddAttribute(52, "ChildContent", (RenderFragment)((__builder3) =>
            {
                // The parent decides both whether and what is shown here; LoginContainer passes a
                // paragraph with the invalid-login text.
                if (HasInvalidLoginAttempt)
                {
                    __builder3.AddContent(53, InvalidLoginAttempt);
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(54, "\n\n    ");
            __builder2.OpenComponent<MudItem>(55);
            __builder2.AddAttribute(56, "xs", 12);
            __builder2.AddAttribute(57, "Class", "mb-2");
            __builder2.AddAttribute(58, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<MudButton>(59);
                // ButtonType.Button stops this click from submitting the surrounding form, so
                // asking for a password reset does not start a login.
                __builder3.AddAttribute(60, "ButtonType", ButtonType.Button);
                __builder3.AddAttribute(61, "Variant", Variant.Text);
                // The mouse arguments are dropped, and ForgetPasswordEventAsync is called with
                // none.
                __builder3.AddAttribute(62, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, e => ForgetPasswordEventAsync()));
                __builder3.AddAttribute(63, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.AddContent(64, L["DalleRio.Identity.Components.Login.ButtonText.ForgotPassword"]);
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        });
    }
}
