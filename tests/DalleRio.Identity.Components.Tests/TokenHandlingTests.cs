/*
 * Tests how IIdentityApiClient handles reference tokens on its requests. An expired token with the
 * made-up refresh token "old" makes IdentityPromptHandler open one LoginPrompt for all waiting
 * calls, while a token from a real sign-in is refreshed silently. The tests also check which paths
 * carry the Authorization header and when a rejected call navigates to the login page. Sent picks
 * the last recorded request to a path, so the checks see the latest attempt, such as a retry after
 * signing in.
 */
using Bunit;
using DalleRio.Application.Authorization;
using DalleRio.Application.Authorization.Claims;
using DalleRio.Application.Clients;
using DalleRio.Application.Client.Authorization;
using DalleRio.Identity.Clients;
using DalleRio.Identity.Components.Login;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace DalleRio.Identity.Components.Tests;

public class TokenHandlingTests : IdentityTestContext
{
    private IIdentityApiClient Client => Service<IIdentityApiClient>();

    private HttpRequestMessage Sent(string path) => SentRequests.Last(request => request.RequestUri!.AbsolutePath == path);

    [Fact]
    public async Task An_expired_token_opens_one_login_prompt_at_a_time_and_the_calls_go_on_with_the_new_token()
    {
        var (_, modals) = RenderProviders();
        // The prompt handler must be rendered so that token failures can open a LoginPrompt in the
        // modal host.
        Render<IdentityPromptHandler>();
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(new ApplicationReferenceToken { Token = "old", RefreshToken = "old", UserId = Lea, ExpiresAt = DateTimeOffset.UtcNow.AddMinutes(-1) });

        // Started on the renderer's dispatcher, as a component of the host starts them.
        Task<ApiResult<List<ApplicationClaim>>> first = null, second = null;
        // Both calls start together; only one prompt may open, and both must finish once the user
        // signs in.
        await modals.InvokeAsync(() => (first, second) = (Client.Me.GetClaimAsync(), Client.Me.GetClaimAsync()));
        modals.WaitForAssertion(() => Assert.Single(modals.FindComponents<LoginPrompt>()));
        var prompt = modals.FindComponent<LoginContainer>();
        // The prompt's container offers no PIN step.
        Assert.DoesNotContain("PIN", prompt.Markup);
        prompt.FindAll("input")[0].Change("lea@example.com");
        prompt.FindAll("input")[1].Input(Password);
        Button(prompt, "Log in").Click();

        Assert.True((await first).Success);
        Assert.True((await second).Success);
        modals.WaitForAssertion(() => Assert.Empty(modals.FindComponents<LoginPrompt>()));
        Assert.Equal(Lea, (await StoredTokenAsync()).UserId);
        // The retried claims request carries the newly stored token.
        Assert.Equal((await StoredTokenAsync()).Token, Sent("/me/claims").Headers.Authorization!.Parameter);
    }

    [Fact]
    public async Task Cancelling_the_login_prompt_answers_every_waiting_call_and_opens_no_other_prompt()
    {
        var (_, modals) = RenderProviders();
        Render<IdentityPromptHandler>();
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(new ApplicationReferenceToken { Token = "old", RefreshToken = "old", UserId = Lea, ExpiresAt = DateTimeOffset.UtcNow.AddMinutes(-1) });

        Task<ApiResult<List<ApplicationClaim>>>[] calls = null;
        await modals.InvokeAsync(() => calls = [Client.Me.GetClaimAsync(), Client.Me.GetClaimAsync(), Client.Me.GetClaimAsync()]);
        modals.WaitForAssertion(() => Assert.Single(modals.FindComponents<LoginPrompt>()));
        // Closing the modal must answer all three waiting calls. WaitAsync makes a hang fail after
        // 5 seconds instead of blocking the test.
        modals.Find(".blazored-modal-close").Click();

        Assert.All(await Task.WhenAll(calls).WaitAsync(TimeSpan.FromSeconds(5)), result => Assert.False(result.Success));
        Assert.Empty(modals.FindComponents<LoginPrompt>());
    }

    [Fact]
    public async Task An_expired_token_is_refreshed_without_a_prompt()
    {
        await SignInAsync("lea@example.com");
        var token = await StoredTokenAsync();
        // A real signed-in token is backdated so that the client refreshes it before the call.
        token.ExpiresAt = DateTimeOffset.UtcNow.AddMinutes(-1);
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(token);

        Assert.True((await Client.Me.GetClaimAsync()).Success);

        Assert.NotEqual(token.Token, (await StoredTokenAsync()).Token);
        // The refresh request itself goes out without an Authorization header.
        Assert.Null(Sent("/me/actions/refresh-token").Headers.Authorization);
    }

    [Fact]
    public async Task Api_calls_carry_the_token_and_the_sign_in_paths_do_not()
    {
        await SignInAsync("lea@example.com");
        var token = (await StoredTokenAsync()).Token;

        await Client.Authentication.PinLoginAsync(new() { Pin = "1357" });
        await Client.Authentication.LoginAsync(new() { Email = "lea@example.com", Password = Password });
        await Client.Authentication.VerifyWithPinAsync(new() { Pin = "1357" });

        Assert.Null(Sent("/auth/pin").Headers.Authorization);
        Assert.Null(Sent("/auth/email").Headers.Authorization);
        // Only verify-pin carries the current token; the PIN and e-mail sign-ins send none.
        Assert.Equal(token, Sent("/auth/verify-pin").Headers.Authorization!.Parameter);
    }

    [Fact]
    public async Task A_401_without_a_token_goes_to_the_login_page_except_from_me_claims_and_with_a_token_it_stays()
    {
        var navigation = Service<NavigationManager>();

        // With no token, the rejected claims call leaves the address at the root.
        Assert.False((await Client.Me.GetClaimAsync()).Success);
        Assert.Equal("http://localhost/", navigation.Uri);

        // With a token present, even an unknown one, the rejected call stays on the current page.
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(new ApplicationReferenceToken { Token = "unknown", ExpiresAt = DateTimeOffset.UtcNow.AddMinutes(5) });
        Assert.False((await Client.Authentication.VerifyWithPinAsync(new() { Pin = "1357" })).Success);
        Assert.Equal("http://localhost/", navigation.Uri);

        // Without a token, the rejected verify-pin call navigates to "/account/login".
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(null);
        Assert.False((await Client.Authentication.VerifyWithPinAsync(new() { Pin = "1357" })).Success);
        Assert.Equal("http://localhost/account/login", navigation.Uri);
    }
}
