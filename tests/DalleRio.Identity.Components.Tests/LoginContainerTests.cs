/*
 * Exercises LoginContainer through its steps: e-mail, PIN keypad, organisation choice, store
 * choice, forced password change and forgot password. RenderLogin renders the providers and then
 * the container, with OnValidLogin wired to increment _validLogins. Tests therefore detect a
 * finished sign-in by that counter and then check the stored reference token and the services'
 * state. LogInWithEmail assumes the e-mail step is on screen, with the e-mail field as the first
 * input and the password as the second.
 */
using Bunit;
using DalleRio.Application.Client.Authorization;
using DalleRio.Application.Client.Services;
using DalleRio.Application.Events;
using DalleRio.Identity.Components.Login;
using DalleRio.Identity.Components.Login.Services;
using Xunit;

namespace DalleRio.Identity.Components.Tests;

public class LoginContainerTests : IdentityTestContext
{
    /// <summary>
    /// xUnit builds a fresh class instance for every test, so this starts at 0 in each one. It only
    /// climbs across renders made within the same test, which is why the default-store test expects
    /// 2 after its second container.
    /// </summary>
    private int _validLogins;

    /// <summary>
    /// OrganisationId takes a delegate, so the optional id is wrapped in a lambda that returns the
    /// captured value. The default null leaves the organisation open, so a multi-organisation
    /// account is asked to choose.
    /// </summary>
    private IRenderedComponent<LoginContainer> RenderLogin(bool mustChooseStore = false, Guid? organisationId = null, bool canUsePinToLogin = true)
    {
        RenderProviders();
        return Render<LoginContainer>(parameters => parameters
            .Add(login => login.MustChooseStore, mustChooseStore)
            .Add(login => login.CanUsePinToLogin, canUsePinToLogin)
            .Add(login => login.LogoutLink, "/account/logout")
            .Add(login => login.OrganisationId, () => organisationId)
            .Add(login => login.OnValidLogin, () => _validLogins++));
    }

    private static void LogInWithEmail(IRenderedComponent<LoginContainer> cut, string email, string password)
    {
        // The indexes rely on markup order: the e-mail field first and the password field second.
        cut.FindAll("input")[0].Change(email);
        cut.FindAll("input")[1].Input(password);
        Button(cut, "Log in").Click();
    }

    [Fact]
    public async Task Email_login_stores_the_token_and_signs_in_and_wrong_credentials_show_the_notice()
    {
        var cut = RenderLogin();
        // No first login is recorded in storage yet, so the container opens on the e-mail step
        // with the button disabled and no PIN option. Compare the keypad test, which sets the
        // first-time token and starts on Pin.
        Assert.True(WaitForButton(cut, "Log in").HasAttribute("disabled"));
        Assert.Equal(LoginContainerStep.Email, cut.Instance.Step);
        Assert.DoesNotContain("PIN", cut.Markup);
        // The login button is a submit button: the form takes the submit from the browser.
        Assert.True(cut.Find("form").HasAttribute("blazor:onsubmit"));

        // A wrong password shows the notice and leaves the counter at 0. The same rendered
        // container then accepts a retry with the right password.
        LogInWithEmail(cut, "lea@example.com", "wrong");
        cut.WaitForAssertion(() => Assert.Contains("Wrong e-mail or password.", cut.Markup));
        Assert.Equal(0, _validLogins);

        LogInWithEmail(cut, "lea@example.com", Password);
        cut.WaitForAssertion(() => Assert.Equal(1, _validLogins));
        Assert.Equal(Lea, (await StoredTokenAsync()).UserId);
        // A successful e-mail login also records the first-login flag, which is what later renders
        // use to open on the keypad.
        Assert.True(await Service<IIdentityService>().HasSuccesfullyLoggedInOnceAsync());
    }

    [Fact]
    public async Task Credentials_of_several_organisations_offer_one_button_each_and_the_chosen_one_signs_in()
    {
        // These credentials belong to two organisations and no OrganisationId is fixed. The
        // container therefore holds two users and shows one button per organisation instead of
        // signing in.
        var cut = RenderLogin(mustChooseStore: true);
        LogInWithEmail(cut, "anna@example.com", Password);
        WaitForButton(cut, "Sarajevo Retail");
        Assert.Equal(2, cut.Instance.Users.Count);

        Button(cut, "Mostar Market").Click();

        // Mostar Market has a single store: it is taken without asking.
        cut.WaitForAssertion(() => Assert.Equal(1, _validLogins));
        // The token belongs to the account of the chosen organisation, not of the other one.
        Assert.Equal(AnnaMostar, (await StoredTokenAsync()).UserId);
        Assert.NotNull((await Service<IUserDataService>().GetUserDataAsync(AnnaMostar)).SelectedStoreId);
    }

    [Fact]
    public void With_pin_login_off_as_in_the_login_prompt_the_organisation_and_store_steps_still_show()
    {
        // Turning PIN login off must not skip the organisation and store choices; the second
        // organisation has several stores, so the step stops at SelectStore.
        var cut = RenderLogin(mustChooseStore: true, canUsePinToLogin: false);
        LogInWithEmail(cut, "anna@example.com", Password);
        WaitForButton(cut, "Sarajevo Retail").Click();

        WaitForButton(cut, "Continue");
        Assert.Equal(LoginContainerStep.SelectStore, cut.Instance.Step);
    }

    [Fact]
    public async Task Several_stores_ask_for_one_and_the_default_store_skips_the_step_next_time()
    {
        var published = new List<object>();
        // Every payload published through the event service is captured, so the test can check
        // that the chosen store was announced exactly once.
        Service<IEventService>().Published += (_, payload) => published.Add(payload);
        var cut = RenderLogin(mustChooseStore: true, organisationId: SarajevoRetail);
        LogInWithEmail(cut, "anna@example.com", Password);
        var continueButton = WaitForButton(cut, "Continue");
        var ilidza = cut.Instance.User.Stores.Single(store => store.Name == "Ilidža").Id;

        await cut.InvokeAsync(() => cut.Instance.SelectedStoreId = ilidza);
        // Ticking the checkbox before Continue stores the selection as the default store as well
        // as the selected one.
        cut.Find("input[type=checkbox]").Change(true);
        continueButton.Click();

        cut.WaitForAssertion(() => Assert.Equal(1, _validLogins));
        var userData = await Service<IUserDataService>().GetUserDataAsync(AnnaSarajevo);
        Assert.Equal(ilidza, userData.DefaultStoreId);
        Assert.Equal([ilidza], published);

        // Clearing the token signs out, but the first-login flag from the earlier success stays.
        // The new container therefore opens on the keypad, and "E-mail" must be clicked first. The
        // saved default store then lets this login finish without the SelectStore step.
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(null);
        var next = RenderLogin(mustChooseStore: true, organisationId: SarajevoRetail);
        WaitForButton(next, "E-mail").Click();
        LogInWithEmail(next, "anna@example.com", Password);
        next.WaitForAssertion(() => Assert.Equal(2, _validLogins));
        Assert.NotEqual(LoginContainerStep.SelectStore, next.Instance.Step);
    }

    [Fact]
    public async Task A_browser_that_signed_in_before_starts_on_the_keypad_whose_wrong_pin_offers_email_login()
    {
        // Storing a first-time login token marks the browser as having signed in, so the container
        // starts on the Pin step.
        await Service<IIdentityService>().SetFirstTimeLoginTokenAsync("client");
        var cut = RenderLogin();
        WaitForButton(cut, "E-mail");
        Assert.Equal(LoginContainerStep.Pin, cut.Instance.Step);

        // The wrong PIN sets InvalidPINLoginAttempt and reveals the e-mail fallback button.
        TypePin(cut, "9999");
        Button(cut, "Log in").Click();
        cut.WaitForAssertion(() => Assert.True(cut.Instance.InvalidPINLoginAttempt));
        WaitForButton(cut, "Use e-mail instead").Click();
        WaitForButton(cut, "Forgot password?");
        Assert.Equal(LoginContainerStep.Email, cut.Instance.Step);

        Button(cut, "PIN").Click();
        TypePin(cut, "1357");
        // Pressing Enter in the PIN input submits just as the Log in button does.
        cut.FindComponent<PinLogin>().Find("input").KeyDown(new Microsoft.AspNetCore.Components.Web.KeyboardEventArgs { Key = "Enter" });
        cut.WaitForAssertion(() => Assert.Equal(1, _validLogins));
        Assert.Equal(Lea, (await StoredTokenAsync()).UserId);
    }

    [Fact]
    public async Task A_password_to_renew_is_checked_by_the_api_changed_and_then_signs_in()
    {
        var cut = RenderLogin();
        // This account must renew its password, so the login shows the ChangePassword form instead
        // of calling OnValidLogin.
        LogInWithEmail(cut, "marko@example.com", Password);
        WaitForButton(cut, "Change password");
        var change = cut.FindComponent<ChangePassword>();
        var inputs = change.FindAll("input");
        inputs[0].Change(Password);
        inputs[1].Change("weak");
        change.FindAll("input")[2].Change("weak");
        // Blurring the confirmation field triggers validation; "weak" produces error list items
        // and leaves IsNewPasswordValid false.
        change.FindAll("input")[2].Blur();
        cut.WaitForAssertion(() => Assert.NotEmpty(change.FindAll("li.mud-error-text")));
        Assert.False(change.Instance.Model.IsNewPasswordValid);

        change.FindAll("input")[1].Change("Renewed123");
        change.FindAll("input")[2].Change("Renewed123");
        change.FindAll("input")[2].Blur();
        // The button becomes enabled only once the stronger password passes the check.
        cut.WaitForAssertion(() => Assert.False(Button(cut, "Change password").HasAttribute("disabled")));
        Button(cut, "Change password").Click();

        cut.WaitForAssertion(() => Assert.Equal(1, _validLogins));
        Assert.Equal(Marko, (await StoredTokenAsync()).UserId);
        // Signing in through the API client with the new password proves the change reached the
        // server.
        Assert.True((await Service<Clients.IIdentityApiClient>().Authentication.LoginAsync(new() { Email = "marko@example.com", Password = "Renewed123" })).Content.Success);
    }

    [Fact]
    public async Task A_failed_password_check_without_errors_leaves_the_new_password_invalid()
    {
        var cut = RenderLogin();
        LogInWithEmail(cut, "marko@example.com", Password);
        WaitForButton(cut, "Change password");
        // Without a reference token the API check fails. The test expects the flag to stay false
        // and no error lines to be added.
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(null);
        var request = new Domain.Models.Authorization.ChangePasswordRequest { CurrentPassword = Password, NewPassword = "Renewed123", ConfirmNewPassword = "Renewed123" };

        await cut.InvokeAsync(() => cut.Instance.HandleValidatePasswordAsync(request));

        Assert.False(request.IsNewPasswordValid);
        Assert.Empty(cut.Instance.ChangePasswordErrorsList);
    }

    [Fact]
    public void Forgot_password_sends_a_link_for_an_email_nothing_for_a_blank_one_and_back_returns()
    {
        var cut = RenderLogin();
        WaitForButton(cut, "Forgot password?").Click();
        // Clicking with the input still hidden only reveals it; no reset-link request may be sent
        // yet.
        WaitForButton(cut, "Reset password").Click();
        Assert.True(cut.FindComponent<ForgotPassword>().Instance.ShowInput);
        Assert.DoesNotContain(SentRequests, request => request.RequestUri!.AbsolutePath.EndsWith("send-password-reset-link"));

        cut.Find("input").Change("marko@example.com");
        Button(cut, "Reset password").Click();
        cut.WaitForAssertion(() => Assert.Contains("Thank you", cut.Markup));
        // The server log records the reset link for that address, token query included.
        cut.WaitForAssertion(() => Assert.Contains(ServerLog, line => line.Contains("marko@example.com") && line.Contains("?token=")));

        Button(cut, "Back").Click();
        WaitForButton(cut, "Forgot password?");
    }
}
