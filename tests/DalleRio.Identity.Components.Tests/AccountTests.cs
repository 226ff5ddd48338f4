/*
 * Each test signs Lea in through the in-memory identity API, renders the host providers and then a
 * component, drives it with button clicks, and asserts on its markup, the snackbars or the
 * navigation URI. The PIN tests start `VerifyAsync` and leave its task pending while the dialog is
 * on screen. The log-out test answers the confirmation modal both ways. The debug test stores user
 * data first, so that the panels have something to show.
 */
using Bunit;
using DalleRio.Application.Client.Authorization;
using DalleRio.Application.Client.Services;
using DalleRio.Identity.Components.Account;
using DalleRio.Identity.Components.Debug;
using DalleRio.Identity.Components.Login;
using DalleRio.Identity.Components.Mud.Account;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Xunit;

namespace DalleRio.Identity.Components.Tests;

public class AccountTests : IdentityTestContext
{
    /// <summary>
    /// Reads the authentication state once the token is already in storage, so that state is read
    /// with the token present before any component renders.
    /// </summary>
    private async Task SignInLeaAsync()
    {
        await SignInAsync("lea@example.com");
        await Service<CustomAuthenticationStateProvider>().GetAuthenticationStateAsync();
    }

    [Fact]
    public async Task Verify_with_pin_keeps_the_dialog_on_a_wrong_pin_and_answers_true_on_the_right_one()
    {
        await SignInLeaAsync();
        var (dialogs, _) = RenderProviders();

        // The task stays pending while the dialog is open; the check below proves that a wrong PIN
        // does not complete it.
        var verification = Service<IVerifyWithPinService>().VerifyAsync();
        dialogs.WaitForAssertion(() => dialogs.FindComponent<VerifyWithPinPrompt>());
        TypePin(dialogs, "9999");
        Button(dialogs, "Confirm").Click();
        // Waits because the PIN check goes to the API asynchronously and the flag is set only when
        // the answer arrives.
        dialogs.WaitForAssertion(() => Assert.True(dialogs.FindComponent<VerifyWithPinPrompt>().Instance.InvalidPINVerifyAttempt));
        Assert.Contains(Service<ISnackbar>().ShownSnackbars, snackbar => snackbar.Message.Contains("Wrong PIN."));
        Assert.False(verification.IsCompleted);

        // TypePin clicks one button per character, so "C" is pressed as a single key before the
        // right PIN.
        TypePin(dialogs, "C");
        TypePin(dialogs, "1357");
        Button(dialogs, "Confirm").Click();

        Assert.True(await verification);
        Assert.Contains(Service<ISnackbar>().ShownSnackbars, snackbar => snackbar.Message.Contains("PIN confirmed."));
    }

    [Fact]
    public async Task Verify_with_pin_answers_false_when_cancelled()
    {
        await SignInLeaAsync();
        var (dialogs, _) = RenderProviders();

        var verification = Service<IVerifyWithPinService>().VerifyAsync();
        // Button throws until the Cancel button exists, so WaitForAssertion retries the click
        // until the dialog has rendered.
        dialogs.WaitForAssertion(() => Button(dialogs, "Cancel").Click());

        Assert.False(await verification);
    }

    [Fact]
    public async Task The_account_menu_greets_the_user_and_log_out_asks_first()
    {
        await SignInLeaAsync();
        var (_, modals) = RenderProviders();
        var navigation = Service<NavigationManager>();
        var widget = Render<AccountNavigationWidget>();
        Assert.Contains("Hello Lea Begić !", widget.Markup);
        Assert.Contains(": Owner", widget.Markup);

        // The click task is discarded so that the test can go on and answer the modal the click
        // opens.
        _ = Button(widget, "Log out").ClickAsync(new MouseEventArgs());
        modals.WaitForAssertion(() => Assert.Contains("Are you sure?", modals.Markup));
        Button(modals, "No").Click();
        modals.WaitForAssertion(() => Assert.DoesNotContain("Are you sure?", modals.Markup));
        // Answering No leaves the URI at the base address the components were registered with.
        Assert.Equal("http://localhost/", navigation.Uri);

        _ = Button(widget, "Log out").ClickAsync(new MouseEventArgs());
        modals.WaitForAssertion(() => Button(modals, "Yes").Click());
        widget.WaitForAssertion(() => Assert.Equal("http://localhost/account/logout", navigation.Uri));
    }

    [Fact]
    public async Task The_account_page_greets_the_user_by_name()
    {
        await SignInLeaAsync();

        Assert.Contains("Hello, Lea Begić", Render<AccountPage>().Markup);
    }

    [Fact]
    public async Task Account_debug_shows_the_token_principal_claims_and_user_data_as_json()
    {
        await SignInLeaAsync();
        // A fresh random id can only reach the markup through the stored user data.
        var store = Guid.NewGuid();
        await Service<IUserDataService>().SetUserDataAsync(Lea, new UserData { DefaultStoreId = store });
        RenderProviders();

        var cut = Render<AccountDebug>();

        cut.WaitForAssertion(() => Assert.Equal(4, cut.FindComponents<MudExpansionPanel>().Count));
        // The panel contents are checked only after every header has been clicked to open its
        // panel.
        foreach (var header in cut.FindAll(".mud-expand-panel-header"))
            header.Click();
        cut.WaitForAssertion(() => Assert.Contains(store.ToString(), cut.Markup));
        Assert.Contains((await StoredTokenAsync()).Token, cut.Markup);
        Assert.Contains(Lea.ToString(), cut.Markup);
        Assert.Contains("Owner", cut.Markup);
    }
}
