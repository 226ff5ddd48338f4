/*
 * Renders a PIN entry panel from top to bottom: an optional localized heading, a text field bound
 * two-way to Pin, and a three-column keypad of digit, clear and backspace buttons. Below these
 * come a row with an optional cancel button and a submit button, an optional inline error slot and
 * an optional forgot-password button. Each button and key press calls a handler inherited from
 * PinLoginBase. The render itself only reads Pin, ShowConfirmButton, ShowSnackBarMessages,
 * HasInvalidLoginAttempt and whether CancelEvent and ForgetPasswordEvent have a delegate, and from
 * these it decides what to emit. ShowConfirmButton switches the panel between a confirm layout and
 * a login layout, which differ in heading, padding, alignment and submit-button content.
 */
using DalleRio.Application.Client;
using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Application.Client.Components.Utilities;
using DalleRio.Application.Localization.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System.Text.Json;

namespace DalleRio.Identity.Components.Login
{
    public class PinLogin : PinLoginBase
    {
        /// <summary>
        /// Blazor runs this on every render. The integer passed with each frame is a sequence
        /// number that must stay fixed for a given source position so the diff can match frames
        /// between renders. That is why the keypad loop reuses the same numbers on every pass, and
        /// why each conditional branch has numbers of its own.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Only the confirm layout puts a localized heading above the field; the login layout
            // starts directly with the field.
            if (ShowConfirmButton)
            {
                // The heading, the field-and-keypad block, the button row, the error slot and the
                // forgot-password link each sit in a full-width item (xs=12 of MudBlazor's
                // 12-column grid), so they stack vertically.
                __builder.OpenComponent<global::MudBlazor.MudItem>(0);
                __builder.AddAttribute(1, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::MudBlazor.MudText>(3);
                    __builder2.AddAttribute(4, "Typo", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.h6));
                    __builder2.AddAttribute(5, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.AddContent(6, L["DalleRio.Identity.Components.Login.PinLogin.InputLabel.Info"]);
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
            __builder.OpenComponent<global::MudBlazor.MudItem>(7);
            __builder.AddAttribute(8, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
            // In the confirm layout the field and keypad get wide horizontal padding and no top
            // padding, so they line up under the heading. The login layout passes an empty class.
            __builder.AddAttribute(9, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ShowConfirmButton ? "pt-0 px-16" : string.Empty));
            __builder.AddAttribute(10, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::MudBlazor.MudGrid>(11);
                // The inner grid centres its items with spacing 2, which sets the gaps between
                // keypad buttons.
                __builder2.AddAttribute(12, "Justify", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Justify>(global::MudBlazor.Justify.Center));
                __builder2.AddAttribute(13, "Spacing", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(2));
                __builder2.AddAttribute(14, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MudBlazor.MudItem>(15);
                    __builder3.AddAttribute(16, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                    __builder3.AddAttribute(17, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        // Builds the outlined, dense text field through a helper that infers the
                        // field's value type from Pin. Key presses go to OnPinKeyDown. The value
                        // is bound two-way: the field shows Pin and writes each change it reports
                        // back into Pin. Typed input and the keypad handlers therefore act on the
                        // same state that the submit buttons' CanClick reads. The two fixed
                        // strings are passed through to the field unchanged.
                        global::__Blazor.DalleRio.Identity.Components.Login.PinLogin.TypeInference.CreateMudTextField_0(__builder4, 18, 19, global::MudBlazor.Variant.Outlined, 20, global::MudBlazor.Margin.Dense, 21, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, new global::System.Func<global::Microsoft.AspNetCore.Components.Web.KeyboardEventArgs, global::System.Threading.Tasks.Task>(OnPinKeyDown)), 22, "new-password", 23, "font-text-security-disc-input", 24, Pin, 25, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Pin = __value, Pin)));
                    }
                    ));
                    __builder3.CloseComponent();
                    // Ten passes lay out the keypad with each key at xs=4, three per row. Passes 1
                    // to 9 give the rows 1 2 3, 4 5 6 and 7 8 9. Pass 10 gives the bottom row:
                    // clear, then 0, then backspace.
                    for (int i = 1; i < 11; i++)
                    {
                        // The loop variable is copied here because the click and content lambdas
                        // run after the loop has finished. A for-loop variable is shared across
                        // iterations, so capturing i directly would give every key its final value
                        // 11, which would send and show digit 1.
                        int pinNumber = i;
                        // This holds only on the last pass (pinNumber 10). The clear button is
                        // emitted before the 0 key so that it fills the left column of the bottom
                        // row.
                        if (pinNumber % 10 == 0)
                        {
                            __builder3.OpenComponent<global::MudBlazor.MudItem>(26);
                            __builder3.AddAttribute(27, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(4));
                            __builder3.AddAttribute(28, "Class", "d-flex justify-end");
                            __builder3.AddAttribute(29, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                __builder4.OpenComponent<global::MudBlazor.MudButton>(30);
                                // The clear key calls OnClearClick and is drawn in warning colour
                                // with the label C.
                                __builder4.AddAttribute(31, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(OnClearClick))));
                                __builder4.AddAttribute(32, "Variant", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Variant>(global::MudBlazor.Variant.Outlined));
                                __builder4.AddAttribute(33, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Warning));
                                __builder4.AddAttribute(34, "FullWidth", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                                __builder4.AddAttribute(35, "Class", "pa-3");
                                __builder4.AddAttribute(36, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                    __builder5.AddContent(37, "C");
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                            ));
                            __builder3.CloseComponent();
                        }
                        __builder3.OpenComponent<global::MudBlazor.MudItem>(38);
                        __builder3.AddAttribute(39, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(4));
                        // Aligns each key toward the middle column. The left column (1, 4, 7) is
                        // pushed right, the middle column (2, 5, 8 and the 0 key) is centred, and
                        // the right column (3, 6, 9) gets no class. pinNumber 10 is tested
                        // explicitly because 10 % 3 is 1, which would otherwise put the 0 key in
                        // the left-column case. For example, 7 % 3 = 1 gives justify-end, 8 % 3 =
                        // 2 gives justify-center, and 10 gives justify-center.
                        __builder3.AddAttribute(40, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>((pinNumber % 3 == 1 && pinNumber != 10) ? "d-flex justify-end" : (pinNumber % 3 == 2 || pinNumber == 10) ? "d-flex justify-center" : ""));
                        __builder3.AddAttribute(41, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                            __builder4.OpenComponent<global::MudBlazor.MudButton>(42);
                            __builder4.AddAttribute(43, "Variant", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Variant>(global::MudBlazor.Variant.Outlined));
                            __builder4.AddAttribute(44, "Class", "pa-3");
                            __builder4.AddAttribute(45, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Secondary));
                            __builder4.AddAttribute(46, "FullWidth", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                            // pinNumber % 10 maps passes to digits. Passes 1 to 9 send their own
                            // number to OnPinNoClick, and pass 10 sends 0, which matches the label
                            // shown below.
                            __builder4.AddAttribute(47, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(() => OnPinNoClick(pinNumber % 10)))));
                            __builder4.AddAttribute(48, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                __builder5.OpenComponent<global::MudBlazor.MudText>(49);
                                __builder5.AddAttribute(50, "Typo", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.body2));
                                __builder5.AddAttribute(51, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                    __builder6.AddContent(52, pinNumber % 10);
                                }
                                ));
                                __builder5.CloseComponent();
                            }
                            ));
                            __builder4.CloseComponent();
                        }
                        ));
                        __builder3.CloseComponent();
                        // After the 0 key on the last pass, the backspace button fills the right
                        // column of the bottom row and calls OnBackspaceClick.
                        if (pinNumber % 10 == 0)
                        {
                            __builder3.OpenComponent<global::MudBlazor.MudItem>(53);
                            __builder3.AddAttribute(54, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(4));
                            __builder3.AddAttribute(55, "Class", "d-flex justify-center");
                            __builder3.AddAttribute(56, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                __builder4.OpenComponent<global::MudBlazor.MudButton>(57);
                                __builder4.AddAttribute(58, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(OnBackspaceClick))));
                                __builder4.AddAttribute(59, "Variant", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Variant>(global::MudBlazor.Variant.Outlined));
                                __builder4.AddAttribute(60, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Error));
                                __builder4.AddAttribute(61, "FullWidth", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                                __builder4.AddAttribute(62, "Class", "pa-3");
                                __builder4.AddAttribute(63, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                    __builder5.OpenComponent<global::MudBlazor.MudIcon>(64);
                                    // Backspace has no text label, only a small delete-left icon,
                                    // and it is drawn in error colour.
                                    __builder5.AddAttribute(65, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Icon.DeleteLeft.Solid));
                                    __builder5.AddAttribute(66, "Size", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Size>(global::MudBlazor.Size.Small));
                                    __builder5.CloseComponent();
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                            ));
                            __builder3.CloseComponent();
                        }
                    }
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(67, "\n\n");
            __builder.OpenComponent<global::MudBlazor.MudItem>(68);
            __builder.AddAttribute(69, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
            // The confirm layout pushes the action buttons right, using the same horizontal
            // padding as the keypad. The login layout centres them.
            __builder.AddAttribute(70, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ShowConfirmButton ? "px-16 d-flex justify-end" : "d-flex justify-center"));
            __builder.AddAttribute(71, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // The cancel button appears only when the parent has bound CancelEvent; clicking
                // it awaits CancelEventAsync.
                if (CancelEvent.HasDelegate)
                {
                    __builder2.OpenComponent<global::MudBlazor.MudButton>(72);
                    __builder2.AddAttribute(73, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Func<global::System.Threading.Tasks.Task>(CancelEventAsync))));
                    __builder2.AddAttribute(74, "Variant", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Variant>(global::MudBlazor.Variant.Outlined));
                    __builder2.AddAttribute(75, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Error));
                    __builder2.AddAttribute(76, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.AddContent(77, L["DalleRio.Identity.Components.Login.PinLogin.Btn.Cancel"]);
                    }
                    ));
                    __builder2.CloseComponent();
                }
                // Both branches emit a submit-type OneClickButton that calls HandleLoginWithPin.
                // Each is clickable only while Pin is neither null nor empty, so an empty PIN
                // cannot be submitted from this button. The branches differ only in content: a
                // localized confirm label here, and an icon plus a localized login label in the
                // other branch. Their distinct sequence numbers make the diff treat them as
                // different frames when ShowConfirmButton changes.
                if (ShowConfirmButton)
                {
                    __builder2.OpenComponent<global::DalleRio.Application.Client.Components.Buttons.OneClickButton>(78);
                    __builder2.AddAttribute(79, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Success));
                    __builder2.AddAttribute(80, "CanClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(!string.IsNullOrEmpty(Pin)));
                    __builder2.AddAttribute(81, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new global::System.Func<global::System.Threading.Tasks.Task>(HandleLoginWithPin))));
                    __builder2.AddAttribute(82, "Style", "width:100%;");
                    __builder2.AddAttribute(83, "HasTooltip", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
                    __builder2.AddAttribute(84, "ButtonType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.ButtonType>(global::MudBlazor.ButtonType.Submit));
                    __builder2.AddAttribute(85, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.AddContent(86, L["DalleRio.Identity.Components.Login.PinLogin.Btn.Confirm"]);
                    }
                    ));
                    // Stores the rendered instance in LoginButton. Only one branch renders at a
                    // time, so LoginButton holds whichever variant is currently shown.
                    __builder2.AddComponentReferenceCapture(87, (__value) => {
                        LoginButton = (global::DalleRio.Application.Client.Components.Buttons.OneClickButton)__value;
                    }
                    );
                    __builder2.CloseComponent();
                }
                else
                {
                    __builder2.OpenComponent<global::DalleRio.Application.Client.Components.Buttons.OneClickButton>(88);
                    __builder2.AddAttribute(89, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Success));
                    __builder2.AddAttribute(90, "CanClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(!string.IsNullOrEmpty(Pin)));
                    __builder2.AddAttribute(91, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new global::System.Func<global::System.Threading.Tasks.Task>(HandleLoginWithPin))));
                    __builder2.AddAttribute(92, "Style", "width:100%;");
                    __builder2.AddAttribute(93, "HasTooltip", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
                    __builder2.AddAttribute(94, "ButtonType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.ButtonType>(global::MudBlazor.ButtonType.Submit));
                    __builder2.AddAttribute(95, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.OpenComponent<global::MudBlazor.MudIcon>(96);
                        __builder3.AddAttribute(97, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(global::DalleRio.Application.Client.Icon.ArrowRightFromBracket.Solid));
                        __builder3.CloseComponent();
                        // The login variant puts its icon before the localized label, with
                        // whitespace between them.
                        __builder3.AddMarkupContent(98, "\n            ");
                        __builder3.AddContent(99, L["DalleRio.Identity.Components.Login.ButtonText.Login"]);
                    }
                    ));
                    __builder2.AddComponentReferenceCapture(100, (__value) => {
                        LoginButton = (global::DalleRio.Application.Client.Components.Buttons.OneClickButton)__value;
                    }
                    );
                    __builder2.CloseComponent();
                }
            }
            ));
            __builder.CloseComponent();
            // An inline error slot is emitted only when messages are not sent to snackbars. Its
            // item is always present in that case but stays empty until HasInvalidLoginAttempt is
            // true.
            if (!ShowSnackBarMessages)
            {
                __builder.OpenComponent<global::MudBlazor.MudItem>(101);
                __builder.AddAttribute(102, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                __builder.AddAttribute(103, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    if (HasInvalidLoginAttempt)
                    {
                        // InvalidLoginAttempt is added as content, so it is rendered as text
                        // rather than as markup.
                        __builder2.AddContent(104, InvalidLoginAttempt);
                    }
                }
                ));
                __builder.CloseComponent();
            }
            // The forgot-password button appears only when ForgetPasswordEvent is bound. It uses
            // the plain button type so it does not submit an enclosing form the way the login
            // button does. Its handler ignores the mouse arguments and awaits
            // ForgetPasswordEventAsync.
            if (ForgetPasswordEvent.HasDelegate)
            {
                __builder.OpenComponent<global::MudBlazor.MudItem>(105);
                __builder.AddAttribute(106, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                __builder.AddAttribute(107, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::MudBlazor.MudButton>(108);
                    __builder2.AddAttribute(109, "ButtonType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.ButtonType>(global::MudBlazor.ButtonType.Button));
                    __builder2.AddAttribute(110, "Variant", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Variant>(global::MudBlazor.Variant.Text));
                    __builder2.AddAttribute(111, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Func<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs, global::System.Threading.Tasks.Task>(e => ForgetPasswordEventAsync()))));
                    __builder2.AddAttribute(112, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.AddContent(113, L["DalleRio.Identity.Components.Login.ButtonText.ForgotPassword"]);
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
        }
    }
}
