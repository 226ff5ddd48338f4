/*
 * Renders the reset-password page as a MudBlazor layout: a background-image column beside a form
 * column holding logos, a title, an info text, two password fields and a reset button. All
 * behaviour and state come from ResetPasswordBase: the ResetPasswordRequest model the fields bind
 * to, ResetPasswordAsync which both the form callback and the button invoke, ValidatePassword,
 * ShowPassword with the input and icon values it toggles, and the localizer L that supplies every
 * visible string. Each edit is written straight into ResetPasswordRequest, so the request already
 * holds the typed values when ResetPasswordAsync runs.
 */
using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System;

namespace DalleRio.Identity.Components.Login
{
    /// <summary>
    /// Adds no members of its own; every field, method and the L localizer used below is inherited
    /// from ResetPasswordBase, so changes to behaviour belong there.
    /// </summary>
    public class ResetPassword : ResetPasswordBase
    {
        /// <summary>
        /// Builds the page as nested frames; each integer argument is a sequence number that must
        /// stay constant and unique within this method, because the renderer diffs successive
        /// renders by matching those numbers, and reused or shifting numbers would make it rebuild
        /// frames or mismatch attributes. Every OpenComponent must be closed by CloseComponent on
        /// the same builder, and each ChildContent lambda runs later, when its parent component
        /// renders its child content.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::MudBlazor.MudContainer>(0);
            // MaxWidth.ExtraLarge with zero padding lets the two columns below span nearly the
            // whole viewport; TypeCheck only pins the attribute value's type.
            __builder.AddAttribute(1, "MaxWidth", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.MaxWidth>(global::MudBlazor.MaxWidth.ExtraLarge));
            __builder.AddAttribute(2, "Class", "d-flex justify-center");
            __builder.AddAttribute(3, "Style", "padding: 0px;");
            __builder.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // Outer grid of two columns: on xs both take all 12 grid units and stack, while
                // from md up they sit side by side as 7 + 5 = 12 units.
                __builder2.OpenComponent<global::MudBlazor.MudGrid>(5);
                __builder2.AddAttribute(6, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MudBlazor.MudItem>(7);
                    __builder3.AddAttribute(8, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(12));
                    __builder3.AddAttribute(9, "md", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(7));
                    // This column has no child content; its look comes entirely from the
                    // login-background-image CSS class.
                    __builder3.AddAttribute(10, "Class", "login-background-image");
                    __builder3.CloseComponent();
                    // Whitespace text between components; it only affects inline spacing.
                    __builder3.AddMarkupContent(11, "\n        ");
                    __builder3.OpenComponent<global::MudBlazor.MudItem>(12);
                    __builder3.AddAttribute(13, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(12));
                    __builder3.AddAttribute(14, "md", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(5));
                    __builder3.AddAttribute(15, "Class", "login-background");
                    __builder3.AddAttribute(16, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudPaper>(17);
                        // Elevation 0 removes the paper's shadow so the form sits flat on the
                        // login-background column, and Width 100% lets it fill that column.
                        __builder4.AddAttribute(18, "Elevation", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(0));
                        __builder4.AddAttribute(19, "Width", "100%");
                        __builder4.AddAttribute(20, "Class", "login-center-vertical");
                        __builder4.AddAttribute(21, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::MudBlazor.MudGrid>(22);
                            __builder5.AddAttribute(23, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                // Left spacer of an inner grid laid out as 1 + 10 + 1 units on xs
                                // and 3 + 6 + 3 on md, which centres the form column; its twin
                                // after the form column must keep the same widths or the form
                                // shifts off centre.
                                __builder6.OpenComponent<global::MudBlazor.MudItem>(24);
                                __builder6.AddAttribute(25, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(1));
                                __builder6.AddAttribute(26, "md", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(3));
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(27, "\n                    ");
                                __builder6.OpenComponent<global::MudBlazor.MudItem>(28);
                                __builder6.AddAttribute(29, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(10));
                                __builder6.AddAttribute(30, "md", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(6));
                                __builder6.AddAttribute(31, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                    __builder7.OpenComponent<global::MudBlazor.MudImage>(32);
                                    // Two logos whose display classes swap by breakpoint: this one
                                    // is hidden from md up by d-md-none, while the next one is
                                    // hidden by d-none below md and shown as flex from md up.
                                    __builder7.AddAttribute(33, "Src", "_content/DalleRio.Application.Client/images/logo-light-mode.svg");
                                    __builder7.AddAttribute(34, "Class", "login-logo d-sm-flex d-md-none");
                                    __builder7.CloseComponent();
                                    __builder7.AddMarkupContent(35, "\n                        ");
                                    __builder7.OpenComponent<global::MudBlazor.MudImage>(36);
                                    __builder7.AddAttribute(37, "Src", "_content/DalleRio.Application.Client/images/logo-dark-mode.svg");
                                    __builder7.AddAttribute(38, "Class", "login-logo d-none d-md-flex");
                                    __builder7.CloseComponent();
                                    __builder7.AddMarkupContent(39, "\n                        ");
                                    __builder7.OpenComponent<global::MudBlazor.MudText>(40);
                                    __builder7.AddAttribute(41, "Typo", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.h4));
                                    __builder7.AddAttribute(42, "Class", "mb-3  login-title");
                                    __builder7.AddAttribute(43, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                        // Every visible string on the page, like this title, is
                                        // read from base.L by a fully qualified key at render
                                        // time.
                                        __builder8.AddContent(44, base.L["DalleRio.Identity.Components.Login.ResetPassword.Title"]);
                                    }
                                    ));
                                    __builder7.CloseComponent();
                                    __builder7.AddMarkupContent(45, "\n                        ");
                                    // Renders ApplicationMudForm through a helper that infers its
                                    // model type from ResetPasswordRequest; the helper receives
                                    // the sequence numbers because it adds the attributes itself.
                                    // Arguments in order: the model, a callback that awaits
                                    // ResetPasswordAsync, three false flags, and the form body as
                                    // a RenderFragment<ResetPasswordRequest>. The body's context
                                    // parameter is not read; the fields bind to the
                                    // ResetPasswordRequest property directly, so they follow
                                    // whatever instance that property holds when the page
                                    // rerenders.
                                    __Blazor.DalleRio.Identity.Components.Login.ResetPassword.TypeInference.CreateApplicationMudForm_0<global::DalleRio.Identity.Domain.Models.Authorization.ResetPasswordRequest>(__builder7, 46, 47, ResetPasswordRequest, 48, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async _ => await ResetPasswordAsync()), 49, false, 50, false, 51, false, 52, (global::Microsoft.AspNetCore.Components.RenderFragment<global::DalleRio.Identity.Domain.Models.Authorization.ResetPasswordRequest>)((context) => (__builder8) => {
                                        // Inner grid centres its items with Justify.Center and
                                        // spacing 2; its first item holds the explanatory text and
                                        // both fields, the second holds the button.
                                        __builder8.OpenComponent<global::MudBlazor.MudGrid>(53);
                                        __builder8.AddAttribute(54, "Justify", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Justify>(global::MudBlazor.Justify.Center));
                                        __builder8.AddAttribute(55, "Class", "py-4 login-container");
                                        __builder8.AddAttribute(56, "Spacing", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(2));
                                        __builder8.AddAttribute(57, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder9) => {
                                            __builder9.OpenComponent<global::MudBlazor.MudItem>(58);
                                            __builder9.AddAttribute(59, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(12));
                                            __builder9.AddAttribute(60, "Class", "mb-2");
                                            __builder9.AddAttribute(61, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder10) => {
                                                __builder10.OpenComponent<global::MudBlazor.MudText>(62);
                                                __builder10.AddAttribute(63, "Typo", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.body2));
                                                __builder10.AddAttribute(64, "Class", "mb-3");
                                                __builder10.AddAttribute(65, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder11) => {
                                                    // Info text shown above the fields, taken from
                                                    // base.L like every other label.
                                                    __builder11.AddContent(66, base.L["DalleRio.Identity.Components.Login.ResetPassword.InfoText"]);
                                                }
                                                ));
                                                __builder10.CloseComponent();
                                                // Literal <br> markup puts a line break before the
                                                // first field; the same pattern separates the two
                                                // fields below.
                                                __builder10.AddMarkupContent(67, "\n                                    <br>\n                                    ");
                                                // New-password field, built through a helper that
                                                // infers string as the value type. It passes
                                                // NewPasswordInput and NewPasswordInputIcon from the
                                                // base, placeholder and label text cast from base.L
                                                // to string, a For expression pointing at
                                                // ResetPasswordRequest.NewPassword so the form can
                                                // match validation messages to this field,
                                                // ValidatePassword as the per-value check, and an
                                                // end adornment whose click calls
                                                // ShowPassword(PasswordType.NewPassword). The last
                                                // two arguments make the binding two-way: the
                                                // current value goes in, and the callback writes
                                                // each edit back into
                                                // ResetPasswordRequest.NewPassword, after which this
                                                // component rerenders.
                                                __Blazor.DalleRio.Identity.Components.Login.ResetPassword.TypeInference.CreateMudTextField_1<string>(__builder10, 68, 69, NewPasswordInput, 70, (string)base.L["DalleRio.Identity.Components.Login.ResetPassword.InputPlaceHolder.NewPassword"], 71, (string)base.L["DalleRio.Identity.Components.Login.ResetPassword.InputLabel.NewPassword"], 72, true, 73, (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => ResetPasswordRequest.NewPassword), 74, true, 75, (global::System.Func<string, string>)(s => ValidatePassword(s)), 76, global::MudBlazor.Adornment.End, 77, NewPasswordInputIcon, 78, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ShowPassword(PasswordType.NewPassword)), 79, (string)base.L["DalleRio.Identity.Components.Login.ResetPassword.InputLabel.ShowNewPassword"], 80, ResetPasswordRequest.NewPassword, 81, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>(this, __value => ResetPasswordRequest.NewPassword = __value, ResetPasswordRequest.NewPassword)));
                                                __builder10.AddMarkupContent(82, "\n                                    <br>\n                                    ");
                                                // Confirmation field built like the one above, but
                                                // bound to ResetPasswordRequest.ConfirmNewPassword,
                                                // using ConfirmationPasswordInput and its icon, and
                                                // toggled with PasswordType.ConfirmationPassword; it
                                                // passes no validation function, so this field runs
                                                // no per-value check of its own.
                                                __Blazor.DalleRio.Identity.Components.Login.ResetPassword.TypeInference.CreateMudTextField_2<string>(__builder10, 83, 84, ConfirmationPasswordInput, 85, (string)base.L["DalleRio.Identity.Components.Login.ResetPassword.InputPlaceHolder.ConfirmPassword"], 86, (string)base.L["DalleRio.Identity.Components.Login.ResetPassword.InputLabel.ConfirmPassword"], 87, true, 88, (global::System.Linq.Expressions.Expression<global::System.Func<string>>)(() => ResetPasswordRequest.ConfirmNewPassword), 89, true, 90, global::MudBlazor.Adornment.End, 91, ConfirmationPasswordInputIcon, 92, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ShowPassword(PasswordType.ConfirmationPassword)), 93, (string)base.L["DalleRio.Identity.Components.Login.ResetPassword.InputLabel.ShowConfirmationPassword"], 94, ResetPasswordRequest.ConfirmNewPassword, 95, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>(this, __value => ResetPasswordRequest.ConfirmNewPassword = __value, ResetPasswordRequest.ConfirmNewPassword)));
                                            }
                                            ));
                                            __builder9.CloseComponent();
                                            __builder9.AddMarkupContent(96, "\n                                ");
                                            __builder9.OpenComponent<global::MudBlazor.MudItem>(97);
                                            __builder9.AddAttribute(98, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(12));
                                            __builder9.AddAttribute(99, "Class", "mb-2");
                                            __builder9.AddAttribute(100, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder10) => {
                                                // OneClickButton renders the reset action: filled,
                                                // success-coloured, full width, with no tooltip.
                                                __builder10.OpenComponent<global::DalleRio.Application.Client.Components.Buttons.OneClickButton>(101);
                                                __builder10.AddAttribute(102, "Color", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Success));
                                                __builder10.AddAttribute(103, "HasTooltip", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                                                __builder10.AddAttribute(104, "Style", "width:100%;");
                                                __builder10.AddAttribute(105, "Variant", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Variant>(global::MudBlazor.Variant.Filled));
                                                // The button awaits the same ResetPasswordAsync as
                                                // the form's callback, so both paths run the same
                                                // reset logic against the fields' current values.
                                                __builder10.AddAttribute(106, "OnClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async _ => await ResetPasswordAsync())));
                                                __builder10.AddAttribute(107, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder11) => {
                                                    // Button label comes from base.L under a key outside
                                                    // the ResetPassword group.
                                                    __builder11.AddContent(108, base.L["DalleRio.Identity.Components.Login.ButtonText.Reset"]);
                                                }
                                                ));
                                                __builder10.CloseComponent();
                                            }
                                            ));
                                            __builder9.CloseComponent();
                                        }
                                        ));
                                        __builder8.CloseComponent();
                                    }
                                    ));
                                }
                                ));
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(109, "\n                    ");
                                // Right spacer mirroring the left one, completing 1 + 10 + 1 units
                                // on xs and 3 + 6 + 3 on md.
                                __builder6.OpenComponent<global::MudBlazor.MudItem>(110);
                                __builder6.AddAttribute(111, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(1));
                                __builder6.AddAttribute(112, "md", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(3));
                                __builder6.CloseComponent();
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            // Closes the MudContainer opened first; the closes above run in reverse order of the
            // opens, one per component.
            __builder.CloseComponent();
        }
    }
}
