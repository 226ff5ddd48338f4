/*
 * Tests the standalone password and e-mail login pages, each placed as the Body of
 * EmailPinValidationLayout. That layout asks for a PIN before it shows the page.
 * RenderPageAfterPin renders the layout around the page, enters a PIN and clicks Log in; a correct
 * PIN removes the PinLogin component and reveals the page. On success the pages navigate to the
 * root, and the tests then check the stored token and sign in through the API with the new
 * password. The last test instead follows a reset link taken from the server log into the
 * ResetPassword component.
 */
using System.Text.RegularExpressions;
using Bunit;
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;
using DalleRio.Identity.Clients;
using DalleRio.Identity.Components.Login;
using DalleRio.Identity.Components.Mud.Pin;
using DalleRio.Identity.Components.Pages.ChangePassword;
using DalleRio.Identity.Components.Pages.EmailLogin;
using Microsoft.AspNetCore.Components;
using Xunit;
using ResetPasswordPage = DalleRio.Identity.Components.Pages.ResetPassword.ResetPasswordPage;

namespace DalleRio.Identity.Components.Tests;

public class PasswordPagesTests : IdentityTestContext
{
    /// <summary>
    /// "1357" is the PIN the tests accept; callers pass another value, such as "9999", to see the
    /// rejection first.
    /// </summary>
    private IRenderedComponent<EmailPinValidationLayout> RenderPageAfterPin<TPage>(string pin = "1357") where TPage : IComponent
    {
        // The page is inserted as a RenderFragment with sequence number 0, so any IComponent type
        // can be placed inside the layout.
        var cut = Render<EmailPinValidationLayout>(parameters => parameters.Add(layout => layout.Body, builder =>
        {
            builder.OpenComponent<TPage>(0);
            builder.CloseComponent();
        }));
        TypePin(cut, pin);
        Button(cut, "Log in").Click();
        return cut;
    }

    /// <summary>
    /// Checks credentials directly against the API, independent of any page state.
    /// </summary>
    private async Task<bool> CanSignInAsync(string email, string password) =>
        (await Service<IIdentityApiClient>().Authentication.LoginAsync(new() { Email = email, Password = password })).Content.Success;

    [Fact]
    public async Task The_email_login_page_asks_the_pin_first_then_shows_field_errors_server_errors_and_signs_in()
    {
        // The first provider host is where dialogs render, so server-side errors are asserted
        // there rather than on the page.
        var (dialogs, _) = RenderProviders();
        // Starting on "/emaillogin" makes the final redirect to the root visible as a change of
        // Uri.
        Service<NavigationManager>().NavigateTo("/emaillogin");
        var cut = RenderPageAfterPin<EmailLoginPage>("9999");
        cut.WaitForAssertion(() => Assert.Contains("Wrong PIN. Try again.", cut.Markup));
        // The leading "C" clears the digits left over from the rejected "9999" before the right
        // PIN is typed.
        TypePin(cut, "C1357");
        Button(cut, "Log in").Click();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindComponents<PinLogin>()));

        // Field validation runs on input, so an address without a domain shows its message before
        // any submit.
        cut.FindAll("input")[0].Input("lea");
        cut.WaitForAssertion(() => Assert.Contains("Enter a valid e-mail.", cut.Markup));
        cut.FindAll("input")[0].Input("lea@example.com");
        cut.FindAll("input")[1].Input("wrong");
        Button(cut, "Log in").Click();
        // A wrong password comes back from the server as error list items in a dialog, which must
        // be dismissed with OK.
        dialogs.WaitForAssertion(() => Assert.NotEmpty(dialogs.FindAll("li.mud-error-text")));
        Button(dialogs, "OK").Click();

        cut.FindAll("input")[1].Input(Password);
        Button(cut, "Log in").Click();
        cut.WaitForAssertion(() => Assert.Equal("http://localhost/", Service<NavigationManager>().Uri));
        Assert.Equal(Lea, (await StoredTokenAsync()).UserId);
    }

    [Fact]
    public async Task The_pin_pages_send_no_reference_token_so_a_run_out_one_asks_for_no_login()
    {
        RenderProviders();
        // The stored token has already expired. Because the PIN and e-mail login requests carry no
        // Authorization header, it never triggers a login prompt, and the flow reaches the root.
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(new ApplicationReferenceToken { Token = "old", RefreshToken = "old", UserId = Lea, ExpiresAt = DateTimeOffset.UtcNow.AddMinutes(-1) });
        var cut = RenderPageAfterPin<EmailLoginPage>();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindComponents<PinLogin>()));

        cut.FindAll("input")[0].Input("lea@example.com");
        cut.FindAll("input")[1].Input(Password);
        Button(cut, "Log in").Click();

        cut.WaitForAssertion(() => Assert.Equal("http://localhost/", Service<NavigationManager>().Uri));
        lock (SentRequests)
            Assert.All(SentRequests.Where(request => request.RequestUri!.AbsolutePath is ApiPaths.PinToken or ApiPaths.EmailLoginExecute), request => Assert.Null(request.Headers.Authorization));
    }

    [Fact]
    public async Task The_reset_password_page_checks_the_confirmation_and_resets_the_pin_users_password()
    {
        RenderProviders();
        Service<NavigationManager>().NavigateTo("/resetpassword");
        var cut = RenderPageAfterPin<ResetPasswordPage>();
        WaitForButton(cut, "Next");

        cut.FindAll("input")[0].Input("lea@example.com");
        cut.FindAll("input")[1].Input("Reset12345");
        // A confirmation that differs by one character shows the mismatch message on input.
        cut.FindAll("input")[2].Input("Reset1234");
        cut.WaitForAssertion(() => Assert.Contains("The passwords do not match.", cut.Markup));
        cut.FindAll("input")[2].Input("Reset12345");
        Button(cut, "Next").Click();

        cut.WaitForAssertion(() => Assert.Equal("http://localhost/", Service<NavigationManager>().Uri));
        // The password reset belongs to the user whose PIN was entered, and that user is signed in
        // afterwards.
        Assert.Equal(Lea, (await StoredTokenAsync()).UserId);
        Assert.True(await CanSignInAsync("lea@example.com", "Reset12345"));
    }

    [Fact]
    public async Task The_change_password_page_changes_the_pin_users_password()
    {
        RenderProviders();
        Service<NavigationManager>().NavigateTo("/changepassword");
        var cut = RenderPageAfterPin<ChangePasswordPage>();
        WaitForButton(cut, "Change password");

        cut.FindAll("input")[0].Input(Password);
        cut.FindAll("input")[1].Input("Changed123");
        cut.FindAll("input")[2].Input("Changed123");
        Button(cut, "Change password").Click();

        cut.WaitForAssertion(() => Assert.Equal("http://localhost/", Service<NavigationManager>().Uri));
        Assert.Equal(Lea, (await StoredTokenAsync()).UserId);
        Assert.True(await CanSignInAsync("lea@example.com", "Changed123"));
    }

    [Fact]
    public async Task The_reset_link_opens_a_form_that_resets_the_password_then_goes_to_login()
    {
        RenderProviders();
        await Service<IIdentityApiClient>().Me.Actions.SendPasswordResetLinkAsync(new() { Email = "marko@example.com" });
        // The token is taken from the logged link: the pattern captures word characters and
        // hyphens after "?token=".
        var token = Regex.Match(ServerLog.Single(line => line.Contains("?token=")), @"\?token=([\w-]+)").Groups[1].Value;
        Service<NavigationManager>().NavigateTo($"/account/reset-password?token={token}");
        var cut = Render<ResetPassword>();

        // "short" has five characters, below the eight the form requires.
        cut.FindAll("input")[0].Change("short");
        cut.WaitForAssertion(() => Assert.Contains("at least 8 characters", cut.Markup));
        cut.FindAll("input")[0].Change("Reset12345");
        cut.FindAll("input")[1].Change("Reset12345");
        Button(cut, "Reset password").Click();

        // After the reset the form sends the user to the login page instead of signing in.
        cut.WaitForAssertion(() => Assert.Equal("http://localhost/account/login", Service<NavigationManager>().Uri));
        Assert.True(await CanSignInAsync("marko@example.com", "Reset12345"));
    }
}
