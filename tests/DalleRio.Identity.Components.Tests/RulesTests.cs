/*
 * Tests the smaller rules behind the login UI. It covers the FluentValidation-style validators of
 * LoginModel and ChangePasswordModel and the PinLogin keypad's editing and Enter handling. It also
 * covers the first-login flag kept in storage by IdentityService, and OneClickButton's refusal to
 * run a click while one is still running.
 */
using Bunit;
using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Identity.Components.Login;
using DalleRio.Identity.Components.Login.Model;
using DalleRio.Identity.Components.Login.Services;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Xunit;

namespace DalleRio.Identity.Components.Tests;

public class RulesTests : IdentityTestContext
{
    [Fact]
    public void Login_model_needs_an_email_address_and_a_password()
    {
        var validator = new LoginModel.Validator();

        var empty = validator.Validate(new LoginModel());
        var notAnAddress = validator.Validate(new LoginModel { Email = "lea", Password = Password });

        // Distinct is needed because an empty field may report several errors for the same
        // property; both properties must be named, in this order.
        Assert.Equal(["Email", "Password"], empty.Errors.Select(error => error.PropertyName).Distinct());
        Assert.Equal("Email", Assert.Single(notAnAddress.Errors).PropertyName);
        Assert.True(validator.Validate(new LoginModel { Email = "lea@example.com", Password = Password }).IsValid);
    }

    [Fact]
    public void Change_password_model_reports_a_mismatch_on_both_new_password_fields()
    {
        var result = new ChangePasswordModel.Validator().Validate(new ChangePasswordModel { OldPassword = Password, NewPassword = "Changed123", ConfirmNewPassword = "Changed124" });

        // The mismatch is reported on both fields. Ordering the names and reversing gives
        // "NewPassword" before "ConfirmNewPassword", since "N" sorts after "C".
        Assert.Equal(["NewPassword", "ConfirmNewPassword"], result.Errors.Select(error => error.PropertyName).Order().Reverse());
        Assert.All(result.Errors, error => Assert.Equal("Passwords must match", error.ErrorMessage));
    }

    [Fact]
    public void Pin_keypad_appends_digits_clears_and_deletes_and_enter_sends_only_a_pin()
    {
        var sent = new List<PinLoginRequest>();
        RenderProviders();
        var cut = Render<PinLogin>(parameters => parameters.Add(pin => pin.OnLoginWithPin, request => sent.Add(request)));
        var enter = new KeyboardEventArgs { Key = "Enter" };

        Assert.True(Button(cut, "Log in").HasAttribute("disabled"));
        // Enter on an empty PIN must send nothing; the final single request proves it was ignored.
        cut.Find("input").KeyDown(enter);
        TypePin(cut, "120");
        // The outlined error button deletes the last digit: "120" becomes "12".
        cut.FindComponents<MudBlazor.MudButton>().Single(button => button.Markup.Contains("mud-button-outlined-error")).Find("button").Click();
        Assert.Equal("12", cut.Instance.Pin);
        // "C" clears the "12", and then "07" is typed, so the only request sent carries "07".
        TypePin(cut, "C07");
        cut.Find("input").KeyDown(enter);

        Assert.Equal("07", Assert.Single(sent).Pin);
    }

    [Fact]
    public async Task The_first_login_is_remembered_in_storage_and_a_blank_entry_counts_as_none()
    {
        Storage.Items["ftl"] = " ";
        // A whitespace-only value counts as no first login. Fresh service instances over the same
        // Storage show the flag lives in storage, not in the service.
        Assert.False(await new IdentityService(Storage).HasSuccesfullyLoggedInOnceAsync());

        await new IdentityService(Storage).SetFirstTimeLoginTokenAsync("client");

        Assert.True(await new IdentityService(Storage).HasSuccesfullyLoggedInOnceAsync());
    }

    [Fact]
    public async Task A_one_click_button_runs_its_click_once_at_a_time()
    {
        var clicks = 0;
        var release = new TaskCompletionSource();
        var cut = Render<OneClickButton>(parameters => parameters.Add(button => button.OnClick, async () =>
        {
            clicks++;
            await release.Task;
        }));

        // The first click waits on release, so the second click, made while it is pending, is
        // dropped. The third comes after completion and runs, giving 2 clicks.
        var first = cut.InvokeAsync(cut.Instance.InvokeOnClick);
        await cut.InvokeAsync(cut.Instance.InvokeOnClick);
        release.SetResult();
        await first;
        await cut.InvokeAsync(cut.Instance.InvokeOnClick);

        Assert.Equal(2, clicks);
    }
}
