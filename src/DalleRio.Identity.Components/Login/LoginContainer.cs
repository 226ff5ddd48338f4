/*
 * Renders the login page as two columns: a promotion panel, and a login panel whose title and body
 * both follow Step. The body is picked by an ordered chain of branches over Step and
 * CanUsePinToLogin. Depending on the branch, it mounts PinLogin, EmailLogin, ForgotPassword or
 * ChangePassword, or draws the organisation and store pickers inline. Child components report back
 * through callbacks into inherited handlers, and the inline lambdas set Step or the bound fields
 * directly. Every callback is created with this component as its receiver, so each one re-renders
 * the container afterwards, which is how a new Step swaps the visible step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace DalleRio.Identity.Components.Login;

/// <summary>
/// Only markup lives here; Step, the flags, Users, User, the selected-store fields, LogoutLink and
/// the handlers are all inherited.
/// </summary>
public class LoginContainer : LoginContainerBase
{
    /// <summary>
    /// Sequence numbers run once through this method and stay fixed for each source position. The
    /// renderer compares them between renders, so content that moves to a different number is
    /// treated as new content and rebuilt.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudContainer>(0);
        // ExtraExtraLarge with zero padding lets both columns reach the container edges, and the
        // flex classes centre the grid horizontally.
        builder.AddAttribute(1, "MaxWidth", MaxWidth.ExtraExtraLarge);
        builder.AddAttribute(2, "Class", "d-flex justify-center");
        builder.AddAttribute(3, "Style", "padding: 0px;");
        // Each nested level is a RenderFragment lambda whose parameter is the builder for that
        // level, named after what it fills.
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudGrid>(5);
            container.AddAttribute(6, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(7);
                grid.AddAttribute(8, "xs", 12);
                // On small screens the promotion takes a full row above the form; from md up it
                // takes 7 of 12 columns beside the 5-column form.
                grid.AddAttribute(9, "md", 7);
                grid.AddAttribute(10, "Class", "login-background-image");
                grid.AddAttribute(11, "ChildContent", (RenderFragment)(promotionItem =>
                {
                    promotionItem.OpenComponent<MudPaper>(12);
                    promotionItem.AddAttribute(13, "Elevation", 0);
                    promotionItem.AddAttribute(14, "Width", "100%");
                    promotionItem.AddAttribute(15, "Class", "login-center-vertical");
                    promotionItem.AddAttribute(16, "Style", "color:white;text-align:center");
                    promotionItem.AddAttribute(17, "ChildContent", (RenderFragment)(promotionPaper =>
                    {
                        // The title line is body1 and the description line is h4, so the
                        // description is the larger text; both are wrapped in b elements.
                        promotionPaper.OpenComponent<MudText>(18);
                        promotionPaper.AddAttribute(19, "Typo", Typo.body1);
                        promotionPaper.AddAttribute(20, "ChildContent", (RenderFragment)(title =>
                        {
                            title.OpenElement(21, "b");
                            title.AddContent(22, L["DalleRio.Identity.Components.Login.Promotion.Title"].Value);
                            title.CloseElement();
                        }));
                        promotionPaper.CloseComponent();
                        promotionPaper.AddMarkupContent(23, "\n                ");
                        promotionPaper.OpenComponent<MudText>(24);
                        promotionPaper.AddAttribute(25, "Typo", Typo.h4);
                        promotionPaper.AddAttribute(26, "ChildContent", (RenderFragment)(description =>
                        {
                            description.OpenElement(27, "b");
                            description.AddContent(28, L["DalleRio.Identity.Components.Login.Promotion.Description"].Value);
                            description.CloseElement();
                        }));
                        promotionPaper.CloseComponent();
                    }));
                    promotionItem.CloseComponent();
                }));
                grid.CloseComponent();
                grid.AddMarkupContent(29, "\n        ");
                grid.OpenComponent<MudItem>(30);
                grid.AddAttribute(31, "xs", 12);
                // md 5 completes the 12-column row next to the promotion's 7.
                grid.AddAttribute(32, "md", 5);
                grid.AddAttribute(33, "Class", "login-background");
                grid.AddAttribute(34, "ChildContent", (RenderFragment)(loginItem =>
                {
                    loginItem.OpenComponent<MudPaper>(35);
                    loginItem.AddAttribute(36, "Elevation", 0);
                    loginItem.AddAttribute(37, "Width", "100%");
                    loginItem.AddAttribute(38, "Class", "login-center-vertical");
                    loginItem.AddAttribute(39, "ChildContent", (RenderFragment)(loginPaper =>
                    {
                        loginPaper.OpenComponent<MudGrid>(40);
                        loginPaper.AddAttribute(41, "ChildContent", (RenderFragment)(loginGrid =>
                        {
                            loginGrid.OpenComponent<MudItem>(42);
                            // Empty side items centre the form column: at xs the split is 1 + 10 +
                            // 1 of 12 columns, and from md up it is 3 + 6 + 3.
                            loginGrid.AddAttribute(43, "xs", 1);
                            loginGrid.AddAttribute(44, "md", 3);
                            loginGrid.CloseComponent();
                            loginGrid.AddMarkupContent(45, "\n                    ");
                            loginGrid.OpenComponent<MudItem>(46);
                            loginGrid.AddAttribute(47, "xs", 10);
                            loginGrid.AddAttribute(48, "md", 6);
                            loginGrid.AddAttribute(49, "ChildContent", (RenderFragment)(formColumn =>
                            {
                                // Only one logo shows at a time: the display classes hide the
                                // light-mode image from md up and show the dark-mode image only
                                // from md up.
                                formColumn.OpenComponent<MudImage>(50);
                                formColumn.AddAttribute(51, "Src", "_content/DalleRio.Application.Client/images/logo-light-mode.svg");
                                formColumn.AddAttribute(52, "Class", "login-logo d-sm-flex d-md-none");
                                formColumn.CloseComponent();
                                formColumn.AddMarkupContent(53, "\n                        ");
                                formColumn.OpenComponent<MudImage>(54);
                                formColumn.AddAttribute(55, "Src", "_content/DalleRio.Application.Client/images/logo-dark-mode.svg");
                                formColumn.AddAttribute(56, "Class", "login-logo d-none d-md-flex");
                                formColumn.CloseComponent();
                                formColumn.AddMarkupContent(57, "\n                        ");
                                // The title and the body are chosen from Step separately, so a new
                                // step needs a case in both chains; otherwise it gets the welcome
                                // title and no body beyond the toggle.
                                formColumn.OpenComponent<MudText>(58);
                                formColumn.AddAttribute(59, "Typo", Typo.h4);
                                formColumn.AddAttribute(60, "Class", "mb-3 login-title");
                                formColumn.AddAttribute(61, "ChildContent", (RenderFragment)(stepTitle =>
                                {
                                    // ForgotPasswordTitleStatus picks between two titles within
                                    // the same step; ForgotPassword reports changes through
                                    // ChangeTitleStatusEvent, which is handled by
                                    // ChangeForgotPasswordTitleStatus.
                                    if (Step == LoginContainerStep.ForgotPassword)
                                    {
                                        if (ForgotPasswordTitleStatus)
                                        {
                                            stepTitle.AddContent(62, L["DalleRio.Identity.Components.Login.Step.Titles.ForgotPassword"].Value);
                                        }
                                        else
                                        {
                                            stepTitle.AddContent(63, L["DalleRio.Identity.Components.Login.Step.Titles.Thanks"].Value);
                                        }
                                    }
                                    else if (Step == LoginContainerStep.RenewPassword)
                                    {
                                        stepTitle.AddContent(64, L["DalleRio.Identity.Components.Login.Step.Titles.ChangePassword"].Value);
                                    }
                                    else
                                    {
                                        // Every step without its own title, including Initializing,
                                        // Pin, Email and both selection steps, shows the welcome
                                        // title.
                                        stepTitle.AddContent(65, L["DalleRio.Identity.Components.Login.Step.Titles.Welcome"].Value);
                                    }
                                }));
                                formColumn.CloseComponent();
                                formColumn.AddMarkupContent(66, "\n\n                        ");
                                // Centred justification and spacing 2 apply to whatever items the
                                // chosen branch adds, the toggle pair included.
                                formColumn.OpenComponent<MudGrid>(67);
                                formColumn.AddAttribute(68, "Justify", Justify.Center);
                                formColumn.AddAttribute(69, "Class", "py-4 login-container");
                                formColumn.AddAttribute(70, "Spacing", 2);
                                formColumn.AddAttribute(71, "ChildContent", (RenderFragment)(stepContent =>
                                {
                                    // The PIN/E-mail toggle appears only when PIN login is enabled
                                    // and the user has logged in before, and only on the two login
                                    // steps. It stays hidden during Initializing, password and
                                    // selection steps.
                                    if (CanUsePinToLogin && HasLoggedInAtLeastOnce)
                                    {
                                        // Example: with CanUsePinToLogin and
                                        // HasLoggedInAtLeastOnce both true and Step set to Email,
                                        // both buttons are drawn, the e-mail one filled and the
                                        // PIN one outlined.
                                        if (Step == LoginContainerStep.Pin || Step == LoginContainerStep.Email)
                                        {
                                            stepContent.OpenComponent<MudItem>(72);
                                            // The two xs 6 items split the row evenly, since 6 + 6
                                            // = 12.
                                            stepContent.AddAttribute(73, "xs", 6);
                                            stepContent.AddAttribute(74, "ChildContent", (RenderFragment)(item =>
                                            {
                                                item.OpenComponent<MudButton>(75);
                                                item.AddAttribute(76, "FullWidth", true);
                                                item.AddAttribute(77, "Color", Color.Info);
                                                // The filled variant marks the active method and is
                                                // recomputed from Step on every render.
                                                item.AddAttribute(78, "Variant", Step == LoginContainerStep.Pin ? Variant.Filled : Variant.Outlined);
                                                item.AddAttribute(79, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                                                {
                                                    // Switching to PIN also clears
                                                    // InvalidPINLoginAttempt, so PinLogin receives false
                                                    // for HasInvalidLoginAttempt on the next render and
                                                    // an earlier failure does not show again.
                                                    Step = LoginContainerStep.Pin;
                                                    InvalidPINLoginAttempt = false;
                                                }));
                                                item.AddAttribute(80, "ButtonType", ButtonType.Button);
                                                item.AddAttribute(81, "ChildContent", (RenderFragment)(buttonContent =>
                                                {
                                                    buttonContent.AddContent(82, L["DalleRio.Identity.Components.Login.Step.ButtonText.Pin"].Value);
                                                }));
                                                item.CloseComponent();
                                            }));
                                            stepContent.CloseComponent();
                                            stepContent.AddMarkupContent(83, "\n                                ");
                                            stepContent.OpenComponent<MudItem>(84);
                                            stepContent.AddAttribute(85, "xs", 6);
                                            stepContent.AddAttribute(86, "ChildContent", (RenderFragment)(item =>
                                            {
                                                item.OpenComponent<MudButton>(87);
                                                item.AddAttribute(88, "FullWidth", true);
                                                item.AddAttribute(89, "Color", Color.Info);
                                                item.AddAttribute(90, "Variant", Step == LoginContainerStep.Email ? Variant.Filled : Variant.Outlined);
                                                item.AddAttribute(91, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                                                {
                                                    // Unlike the PIN button, this leaves
                                                    // InvalidLoginAttempt as it is, so EmailLogin shows
                                                    // an earlier failure message again when the user
                                                    // returns.
                                                    Step = LoginContainerStep.Email;
                                                }));
                                                item.AddAttribute(92, "ButtonType", ButtonType.Button);
                                                item.AddAttribute(93, "ChildContent", (RenderFragment)(buttonContent =>
                                                {
                                                    buttonContent.AddContent(94, L["DalleRio.Identity.Components.Login.Step.ButtonText.Email"].Value);
                                                }));
                                                item.CloseComponent();
                                            }));
                                            stepContent.CloseComponent();
                                        }
                                    }

                                    // The order of these branches matters. Initializing wins over
                                    // everything. The PIN branch needs CanUsePinToLogin. When PIN
                                    // login is off, the next branch also catches the Pin and
                                    // ForgotPassword steps, so Pin shows the e-mail form there; the
                                    // selection and password steps keep their own branches.
                                    if (Step == LoginContainerStep.Initializing)
                                    {
                                        // An indeterminate spinner, with no progress value, takes
                                        // the place of the body while Step is Initializing.
                                        stepContent.OpenComponent<MudProgressCircular>(95);
                                        stepContent.AddAttribute(96, "Color", Color.Default);
                                        stepContent.AddAttribute(97, "Indeterminate", true);
                                        stepContent.CloseComponent();
                                    }
                                    else if (CanUsePinToLogin && Step == LoginContainerStep.Pin)
                                    {
                                        // PinLogin's OnLoginWithPin callback carries a
                                        // PinLoginRequest into HandleLoginWithPinAsync.
                                        stepContent.OpenComponent<PinLogin>(98);
                                        stepContent.AddAttribute(99, "OnLoginWithPin", EventCallback.Factory.Create<PinLoginRequest>(this, HandleLoginWithPinAsync));
                                        // The PIN step uses its own failure flag,
                                        // InvalidPINLoginAttempt, which is kept apart from the
                                        // e-mail flag.
                                        stepContent.AddAttribute(100, "HasInvalidLoginAttempt", InvalidPINLoginAttempt);
                                        // Task.FromResult wraps the assignment so that the lambda
                                        // returns a completed Task; the Step value it carries is
                                        // ignored, and the assignment is the whole effect.
                                        stepContent.AddAttribute(101, "ForgetPasswordEvent", EventCallback.Factory.Create(this, () => Task.FromResult(Step = LoginContainerStep.ForgotPassword)));
                                        // After a failed PIN login, the fragment handed to
                                        // PinLogin is a button that moves to the e-mail step, not
                                        // a text message like the one the e-mail step gets.
                                        stepContent.AddAttribute(102, "InvalidLoginAttempt", (RenderFragment)(invalidLogin =>
                                        {
                                            invalidLogin.OpenComponent<OneClickButton>(103);
                                            invalidLogin.AddAttribute(104, "Class", "btn-info");
                                            // CanClick is fixed at true, so this button works
                                            // whenever the fragment is shown.
                                            invalidLogin.AddAttribute(105, "CanClick", true);
                                            invalidLogin.AddAttribute(106, "HasTooltip", false);
                                            invalidLogin.AddAttribute(107, "Style", "width:100%;");
                                            // Moving to the e-mail step here does not clear
                                            // InvalidPINLoginAttempt; the PIN toggle clears it
                                            // when the user comes back.
                                            invalidLogin.AddAttribute(108, "OnClick", EventCallback.Factory.Create(this, () => Task.FromResult(Step = LoginContainerStep.Email)));
                                            invalidLogin.AddAttribute(109, "ChildContent", (RenderFragment)(buttonContent =>
                                            {
                                                buttonContent.AddContent(110, L["DalleRio.Identity.Components.Login.Step.ButtonText.LoginWithEmail"].Value);
                                            }));
                                            invalidLogin.CloseComponent();
                                        }));
                                        stepContent.CloseComponent();
                                    }
                                    else if (Step == LoginContainerStep.Email || !CanUsePinToLogin && (Step == LoginContainerStep.Pin || Step == LoginContainerStep.ForgotPassword))
                                    {
                                        // This branch sees ForgotPassword only when PIN login is
                                        // off; with PIN login on, the last branch draws
                                        // ForgotPassword with the same callbacks. The two
                                        // mountings use different sequence numbers, so a change in
                                        // CanUsePinToLogin while this step is showing makes the
                                        // renderer build a new ForgotPassword instance.
                                        if (Step == LoginContainerStep.ForgotPassword)
                                        {
                                            stepContent.OpenComponent<ForgotPassword>(111);
                                            // Closing the forgot-password panel always returns to
                                            // the e-mail step, in both places where ForgotPassword
                                            // is mounted, even when PIN login is on.
                                            stepContent.AddAttribute(112, "CloseBtnEvent", EventCallback.Factory.Create(this, () => Task.FromResult(Step = LoginContainerStep.Email)));
                                            stepContent.AddAttribute(113, "ChangeTitleStatusEvent", EventCallback.Factory.Create<bool>(this, ChangeForgotPasswordTitleStatus));
                                            stepContent.CloseComponent();
                                        }
                                        else
                                        {
                                            // EmailLogin's OnLogin carries a LoginRequest into
                                            // HandleLoginAsync, and its ForgetPasswordEvent moves
                                            // to the ForgotPassword step.
                                            stepContent.OpenComponent<EmailLogin>(114);
                                            stepContent.AddAttribute(115, "OnLogin", EventCallback.Factory.Create<LoginRequest>(this, HandleLoginAsync));
                                            stepContent.AddAttribute(116, "HasInvalidLoginAttempt", InvalidLoginAttempt);
                                            // Both login forms send forgot-password to the same
                                            // step, and nothing here resets
                                            // ForgotPasswordTitleStatus on the way, so the title
                                            // starts from whatever value that flag was left with.
                                            stepContent.AddAttribute(117, "ForgetPasswordEvent", EventCallback.Factory.Create(this, () => Task.FromResult(Step = LoginContainerStep.ForgotPassword)));
                                            // The e-mail failure fragment is a single paragraph,
                                            // which EmailLogin shows under its login button while
                                            // HasInvalidLoginAttempt is true.
                                            stepContent.AddAttribute(118, "InvalidLoginAttempt", (RenderFragment)(invalidLogin =>
                                            {
                                                invalidLogin.OpenElement(119, "p");
                                                invalidLogin.AddContent(120, L["DalleRio.Identity.Components.Login.InfoText.InvalidLogin"].Value);
                                                invalidLogin.CloseElement();
                                            }));
                                            stepContent.CloseComponent();
                                        }
                                    }
                                    else if (Step == LoginContainerStep.SelectOrganisation)
                                    {
                                        // The organisation step shows a prompt line and then one
                                        // button for each entry in Users.
                                        stepContent.OpenComponent<MudItem>(121);
                                        stepContent.AddAttribute(122, "xs", 12);
                                        stepContent.AddAttribute(123, "Class", "mb-2");
                                        stepContent.AddAttribute(124, "ChildContent", (RenderFragment)(item =>
                                        {
                                            item.OpenComponent<MudText>(125);
                                            item.AddAttribute(126, "Typo", Typo.body1);
                                            item.AddAttribute(127, "ChildContent", (RenderFragment)(textContent =>
                                            {
                                                textContent.AddContent(128, L["DalleRio.Identity.Components.Login.Step.Titles.SelectOrganisation"].Value);
                                            }));
                                            item.CloseComponent();
                                        }));
                                        stepContent.CloseComponent();
                                        stepContent.OpenComponent<MudItem>(129);
                                        stepContent.AddAttribute(130, "xs", 12);
                                        stepContent.AddAttribute(131, "Class", "mb-2");
                                        stepContent.AddAttribute(132, "ChildContent", (RenderFragment)(item =>
                                        {
                                            // Each button closes over its own user, because a
                                            // foreach variable is fresh on each iteration, and a
                                            // click passes that user to SelectUserAsync. An empty
                                            // Users list leaves only the prompt.
                                            foreach (LoginResponseUser user in Users)
                                            {
                                                // All these buttons share one sequence number; with
                                                // no key set, the renderer matches them between
                                                // renders by their position in the loop.
                                                item.OpenComponent<MudButton>(133);
                                                item.AddAttribute(134, "Color", Color.Secondary);
                                                item.AddAttribute(135, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                                                {
                                                    await SelectUserAsync(user);
                                                }));
                                                item.AddAttribute(136, "ChildContent", (RenderFragment)(buttonContent =>
                                                {
                                                    buttonContent.AddContent(137, user.Organisation.Name);
                                                }));
                                                item.CloseComponent();
                                            }
                                        }));
                                        stepContent.CloseComponent();
                                    }
                                    else if (Step == LoginContainerStep.SelectStore)
                                    {
                                        // The store step collects a store and a default-store
                                        // flag, then offers logout or continue.
                                        stepContent.OpenComponent<MudItem>(138);
                                        stepContent.AddAttribute(139, "xs", 12);
                                        stepContent.AddAttribute(140, "Class", "mb-2");
                                        stepContent.AddAttribute(141, "ChildContent", (RenderFragment)(item =>
                                        {
                                            item.OpenComponent<MudText>(142);
                                            item.AddAttribute(143, "Typo", Typo.h6);
                                            item.AddAttribute(144, "ChildContent", (RenderFragment)(textContent =>
                                            {
                                                textContent.AddContent(145, L["DalleRio.Identity.Components.Login.Step.Titles.SelectStore"].Value);
                                            }));
                                            item.CloseComponent();
                                        }));
                                        stepContent.CloseComponent();
                                        stepContent.OpenComponent<MudItem>(146);
                                        stepContent.AddAttribute(147, "xs", 12);
                                        stepContent.AddAttribute(148, "Class", "mb-2");
                                        stepContent.AddAttribute(149, "ChildContent", (RenderFragment)(item =>
                                        {
                                            // The select is bound by hand: Value shows
                                            // SelectedStoreId, and ValueChanged writes the new
                                            // value back, which re-renders the container.
                                            item.OpenComponent<MudSelect<Guid>>(150);
                                            item.AddAttribute(151, "Label", L["DalleRio.Identity.Components.Login.Step.InputLabel.SelectStore"].Value);
                                            item.AddAttribute(152, "FullWidth", true);
                                            item.AddAttribute(153, "Value", SelectedStoreId);
                                            item.AddAttribute(154, "ValueChanged", EventCallback.Factory.Create<Guid>(this, value => SelectedStoreId = value));
                                            item.AddAttribute(155, "ChildContent", (RenderFragment)(selectContent =>
                                            {
                                                selectContent.OpenComponent<MudSelectItem<Guid>>(156);
                                                // Guid.Empty is the placeholder option and reuses
                                                // the select's label text; while it stays selected,
                                                // SelectedStoreId is Guid.Empty and Continue sends
                                                // that value.
                                                selectContent.AddAttribute(157, "Value", Guid.Empty);
                                                selectContent.AddAttribute(158, "ChildContent", (RenderFragment)(optionContent =>
                                                {
                                                    optionContent.AddContent(159, L["DalleRio.Identity.Components.Login.Step.InputLabel.SelectStore"].Value);
                                                }));
                                                selectContent.CloseComponent();
                                                // Options come from User.Stores, the single User
                                                // rather than the Users list. For example, two
                                                // stores add two options after the placeholder,
                                                // three in all.
                                                foreach (LoginResponseUserStore store in User.Stores)
                                                {
                                                    selectContent.OpenComponent<MudSelectItem<Guid>>(160);
                                                    selectContent.AddAttribute(161, "Value", store.Id);
                                                    selectContent.AddAttribute(162, "ChildContent", (RenderFragment)(optionContent =>
                                                    {
                                                        optionContent.AddContent(163, store.Name);
                                                    }));
                                                    selectContent.CloseComponent();
                                                }
                                            }));
                                            item.CloseComponent();
                                        }));
                                        stepContent.CloseComponent();
                                        stepContent.OpenComponent<MudItem>(164);
                                        stepContent.AddAttribute(165, "xs", 12);
                                        stepContent.AddAttribute(166, "Class", "mb-2");
                                        stepContent.AddAttribute(167, "ChildContent", (RenderFragment)(item =>
                                        {
                                            item.OpenComponent<MudCheckBox<bool>>(168);
                                            item.AddAttribute(169, "Label", L["DalleRio.Identity.Components.Login.Step.InputLabel.UseStoreAsDefault"].Value);
                                            // The checkbox only stores
                                            // UseSelectedStoreAsDefaultStore and is not passed to
                                            // SelectStoreAsync, so any use of it happens inside
                                            // the inherited handlers.
                                            item.AddAttribute(170, "Value", UseSelectedStoreAsDefaultStore);
                                            // The same hand-made binding as the select:
                                            // ValueChanged stores the bool and re-renders.
                                            item.AddAttribute(171, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => UseSelectedStoreAsDefaultStore = value));
                                            item.CloseComponent();
                                        }));
                                        stepContent.CloseComponent();
                                        stepContent.OpenComponent<MudItem>(172);
                                        stepContent.AddAttribute(173, "xs", 12);
                                        stepContent.AddAttribute(174, "Class", "mb-2");
                                        stepContent.AddAttribute(175, "ChildContent", (RenderFragment)(item =>
                                        {
                                            item.OpenComponent<MudStack>(176);
                                            item.AddAttribute(177, "Row", true);
                                            // SpaceBetween, with both buttons at full width, puts
                                            // logout and continue side by side in one row.
                                            item.AddAttribute(178, "Justify", Justify.SpaceBetween);
                                            item.AddAttribute(179, "ChildContent", (RenderFragment)(stackContent =>
                                            {
                                                stackContent.OpenComponent<MudButton>(180);
                                                // Logout is a plain link to LogoutLink, so it
                                                // navigates away instead of calling back into this
                                                // component.
                                                stackContent.AddAttribute(181, "Href", LogoutLink);
                                                stackContent.AddAttribute(182, "Color", Color.Error);
                                                stackContent.AddAttribute(183, "FullWidth", true);
                                                stackContent.AddAttribute(184, "Variant", Variant.Outlined);
                                                stackContent.AddAttribute(185, "ChildContent", (RenderFragment)(buttonContent =>
                                                {
                                                    buttonContent.OpenComponent<MudIcon>(186);
                                                    buttonContent.AddAttribute(187, "Icon", DalleRio.Application.Client.Icon.SignInAlt.Solid);
                                                    buttonContent.CloseComponent();
                                                    buttonContent.AddContent(188, " ");
                                                    buttonContent.AddContent(189, L["DalleRio.Identity.Components.Login.ButtonText.Logout"].Value);
                                                }));
                                                stackContent.CloseComponent();
                                                stackContent.AddMarkupContent(190, "\n                                        ");
                                                stackContent.OpenComponent<MudButton>(191);
                                                stackContent.AddAttribute(192, "StartIcon", DalleRio.Application.Client.Icon.ArrowRightFromBracket.Solid);
                                                stackContent.AddAttribute(193, "FullWidth", true);
                                                // SelectedStoreId is read when the button is
                                                // clicked, not when it is rendered, so the latest
                                                // choice is the one sent.
                                                stackContent.AddAttribute(194, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                                                {
                                                    await SelectStoreAsync(SelectedStoreId);
                                                }));
                                                stackContent.AddAttribute(195, "Variant", Variant.Filled);
                                                stackContent.AddAttribute(196, "Color", Color.Success);
                                                stackContent.AddAttribute(197, "ChildContent", (RenderFragment)(buttonContent =>
                                                {
                                                    buttonContent.AddContent(198, L["DalleRio.Identity.Components.Login.ButtonText.Continue"].Value);
                                                }));
                                                stackContent.CloseComponent();
                                            }));
                                            item.CloseComponent();
                                        }));
                                        stepContent.CloseComponent();
                                    }
                                    else if (Step == LoginContainerStep.RenewPassword)
                                    {
                                        // ChangePassword calls OnValidatePassword when a
                                        // new-password field loses focus and OnChangePassword when
                                        // it submits; both pass its ChangePasswordRequest model
                                        // into the handlers here.
                                        stepContent.OpenComponent<ChangePassword>(199);
                                        stepContent.AddAttribute(200, "OnChangePassword", EventCallback.Factory.Create<ChangePasswordRequest>(this, HandleChangePasswordAsync));
                                        stepContent.AddAttribute(201, "HasInvalidAttempt", InvalidPasswordChangeAttempt);
                                        // ErrorsList hands over ChangePasswordErrorsList as the
                                        // same list instance, next to the single invalid-attempt
                                        // flag.
                                        stepContent.AddAttribute(202, "ErrorsList", ChangePasswordErrorsList);
                                        stepContent.AddAttribute(203, "OnValidatePassword", EventCallback.Factory.Create<ChangePasswordRequest>(this, HandleValidatePasswordAsync));
                                        // The invalid-attempt fragment is again a paragraph, as on
                                        // the e-mail step.
                                        stepContent.AddAttribute(204, "InvalidAttempt", (RenderFragment)(invalidAttempt =>
                                        {
                                            invalidAttempt.OpenElement(205, "p");
                                            invalidAttempt.AddContent(206, L["DalleRio.Identity.Components.Login.InfoText.PasswordIsIncorrect"].Value);
                                            invalidAttempt.CloseElement();
                                        }));
                                        stepContent.CloseComponent();
                                    }
                                    else if (Step == LoginContainerStep.ForgotPassword)
                                    {
                                        // Reached only when CanUsePinToLogin is true, because
                                        // otherwise the e-mail branch has already taken the
                                        // ForgotPassword step.
                                        stepContent.OpenComponent<ForgotPassword>(207);
                                        stepContent.AddAttribute(208, "CloseBtnEvent", EventCallback.Factory.Create(this, () => Task.FromResult(Step = LoginContainerStep.Email)));
                                        stepContent.AddAttribute(209, "ChangeTitleStatusEvent", EventCallback.Factory.Create<bool>(this, ChangeForgotPasswordTitleStatus));
                                        stepContent.CloseComponent();
                                    }
                                }));
                                formColumn.CloseComponent();
                            }));
                            loginGrid.CloseComponent();
                            loginGrid.AddMarkupContent(210, "\n                    ");
                            // The right spacer mirrors the left one, keeping the 1/10/1 and 3/6/3
                            // splits.
                            loginGrid.OpenComponent<MudItem>(211);
                            loginGrid.AddAttribute(212, "xs", 1);
                            loginGrid.AddAttribute(213, "md", 3);
                            loginGrid.CloseComponent();
                        }));
                        loginPaper.CloseComponent();
                    }));
                    loginItem.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
