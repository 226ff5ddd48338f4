// Stand-in for the identity API server, for the example host and the tests.
using System.Collections.Concurrent;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text.Json;
using DalleRio.Application.Authorization;
using DalleRio.Application.Authorization.Claims;
using DalleRio.Identity.Components;
using DalleRio.Identity.Domain;
using DalleRio.Identity.Domain.Models.Authorization;
using DalleRio.Identity.ViewModels;
using Microsoft.AspNetCore.Mvc;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

// Settings are read once the host is built, so that test overrides (UseSetting) are seen.
var settings = app.Configuration.GetSection("IdentityApi");
var tokenLifetime = TimeSpan.FromSeconds(settings.GetValue("TokenLifetimeSeconds", 1800));
var refreshLifetime = TimeSpan.FromSeconds(settings.GetValue("RefreshTokenLifetimeSeconds", 28800));
var pinLifetime = TimeSpan.FromSeconds(settings.GetValue("PinTokenLifetimeSeconds", 300));
var resetLinkBaseUrl = settings.GetValue("ResetLinkBaseUrl", "http://127.0.0.1:5100/account/reset-password");
var usersPath = Path.Combine(app.Environment.ContentRootPath, settings.GetValue("UsersFile", "users.json"));

var users = JsonSerializer.Deserialize<List<StubUser>>(File.ReadAllText(usersPath), new JsonSerializerOptions(JsonSerializerDefaults.Web));
app.Logger.LogInformation("Identity API stand-in: {Count} users read from {Path}", users.Count, usersPath);

var referenceTokens = new ConcurrentDictionary<string, Grant>();
var refreshTokens = new ConcurrentDictionary<string, Grant>();
var pinTokens = new ConcurrentDictionary<string, Grant>();
var resetTokens = new ConcurrentDictionary<string, Grant>();

static string NewToken() => Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

StubUser UserById(Guid id) => users.FirstOrDefault(user => user.Id == id);

// The user of a live token in the dictionary, or null; an expired token is dropped.
StubUser LiveUser(ConcurrentDictionary<string, Grant> tokens, string token)
{
    if (string.IsNullOrEmpty(token) || !tokens.TryGetValue(token, out var grant))
        return null;
    if (grant.ExpiresAt > DateTimeOffset.UtcNow)
        return UserById(grant.UserId);
    tokens.TryRemove(token, out _);
    return null;
}

StubUser BearerUser(HttpRequest request)
{
    var header = request.Headers.Authorization.ToString();
    return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? LiveUser(referenceTokens, header["Bearer ".Length..].Trim()) : null;
}

StubUser PinUser(HttpRequest request) => LiveUser(pinTokens, request.Headers[ApiPaths.XPinTokenHeader].ToString());

ApplicationReferenceToken IssueReferenceToken(StubUser user)
{
    var now = DateTimeOffset.UtcNow;
    var answer = new ApplicationReferenceToken { Token = NewToken(), RefreshToken = NewToken(), UserId = user.Id, ExpiresAt = now + tokenLifetime };
    referenceTokens[answer.Token] = new Grant(user.Id, answer.ExpiresAt);
    refreshTokens[answer.RefreshToken] = new Grant(user.Id, now + refreshLifetime, answer.Token);
    return answer;
}

LoginResponseUser LoginUser(StubUser user) => new()
{
    ApplicationUserStatus = user.MustRenewPassword ? ApplicationUserStatus.MustRenewPassword : ApplicationUserStatus.PasswordValid,
    ReferenceToken = IssueReferenceToken(user),
    Organisation = new LoginResponseOrganisation { Id = user.Organisation.Id, Name = user.Organisation.Name },
    Stores = (user.Stores ?? []).Select(store => new LoginResponseUserStore { Id = store.Id, Name = store.Name }).ToList()
};

// The password rule: errors keyed by field name, empty when the new password is acceptable.
static Dictionary<string, string[]> CheckPassword(StubUser user, string newPassword, string confirmation, string newField, string confirmationField)
{
    var errors = new Dictionary<string, string[]>();
    var problems = new List<string>();
    newPassword ??= "";
    if (newPassword.Length < 8)
        problems.Add("The new password must be at least 8 characters long.");
    if (!newPassword.Any(char.IsDigit))
        problems.Add("The new password must contain a digit.");
    if (!newPassword.Any(char.IsUpper))
        problems.Add("The new password must contain an upper-case letter.");
    if (newPassword == user.Password)
        problems.Add("The new password must differ from the current one.");
    if (problems.Count > 0)
        errors[newField] = [.. problems];
    if (confirmation != newPassword)
        errors[confirmationField] = ["The confirmation does not match the new password."];
    return errors;
}

void SetPassword(StubUser user, string password)
{
    lock (user)
    {
        user.Password = password;
        user.MustRenewPassword = false;
    }
    app.Logger.LogInformation("Password set for {Email} in {Organisation}", user.Email, user.Organisation.Name);
}

// The PIN-validated pages answer 200 with the errors as readable sentences.
static T Failed<T>(params IEnumerable<string> messages) where T : PinValidatedResult, new() =>
    new() { Succeeded = false, Errors = messages.Select(message => new PinValidatedResultError { Message = message }).ToList() };

const string PinExpired = "Your PIN session has expired. Please enter your PIN again.";

app.MapPost("/auth/email", (LoginRequest request) =>
{
    var matches = users.Where(user => Same(user.Email, request.Email) && user.Password == request.Password
        && (request.OrganisationId is null || user.Organisation.Id == request.OrganisationId)).ToList();
    return matches.Count == 0
        ? Results.Ok(new LoginResponse { Success = false, Users = [] })
        : Results.Ok(new LoginResponse { Success = true, Users = matches.Select(LoginUser).ToList() });
});

app.MapPost("/auth/pin", (PinLoginRequest request) =>
{
    var user = users.FirstOrDefault(user => !string.IsNullOrEmpty(request.Pin) && user.Pin == request.Pin
        && (request.OrganisationId is null || user.Organisation.Id == request.OrganisationId));
    return Results.Ok(user is null ? new PinLoginResponse { Success = false } : new PinLoginResponse { Success = true, User = LoginUser(user) });
});

app.MapPost("/auth/verify-pin", (VerifyWithPinRequest request, HttpRequest http) =>
    BearerUser(http) is { } user ? Results.Ok(new ActionResponse { Success = user.Pin == request.Pin }) : Results.Unauthorized());

app.MapGet("/me/claims", (HttpRequest http) =>
{
    if (BearerUser(http) is not { } user)
        return Results.Unauthorized();
    return Results.Ok(new List<ApplicationClaim>
    {
        new() { Type = ClaimTypes.NameIdentifier, Value = user.Id.ToString() },
        new() { Type = ClaimTypes.Name, Value = user.Name },
        new() { Type = ClaimTypes.Email, Value = user.Email },
        new() { Type = ClaimTypes.Role, Value = user.Role },
        new() { Type = "organisation", Value = user.Organisation.Name }
    });
});

app.MapPost(DalleRio.Application.Client.Authorization.RefreshReferenceTokenService.RefreshTokenPath, (RefreshRequest request) =>
{
    if (LiveUser(refreshTokens, request?.RefreshToken) is not { } user || !refreshTokens.TryRemove(request.RefreshToken, out var old))
        return Results.Unauthorized();
    referenceTokens.TryRemove(old.ReferenceToken, out _);
    return Results.Ok(IssueReferenceToken(user));
});

app.MapPost("/me/actions/send-password-reset-link", (SendPasswordResetLinkRequest request, ILogger<Program> logger) =>
{
    if (string.IsNullOrWhiteSpace(request.Email))
        return Results.ValidationProblem(new Dictionary<string, string[]> { ["Email"] = ["Please enter your e-mail address."] });
    foreach (var user in users.Where(user => Same(user.Email, request.Email)))
    {
        var token = NewToken();
        resetTokens[token] = new Grant(user.Id, DateTimeOffset.UtcNow + refreshLifetime);
        logger.LogInformation("Password reset link for {Email} ({Organisation}), e-mail language {Language}: {Link}",
            user.Email, user.Organisation.Name, request.EmailLanguage, $"{resetLinkBaseUrl}?token={token}");
    }
    return Results.Ok(new ActionResponse { Success = true });
});

app.MapPost("/me/actions/validate-password", (ChangePasswordRequest request, HttpRequest http) =>
{
    if (BearerUser(http) is not { } user)
        return Results.Unauthorized();
    var errors = CheckPassword(user, request.NewPassword, request.ConfirmNewPassword, "NewPassword", "ConfirmNewPassword");
    return errors.Count > 0 ? Results.ValidationProblem(errors) : Results.Ok(new ActionResponse { Success = true });
});

app.MapPost("/me/actions/change-password", (ChangePasswordRequest request, HttpRequest http) =>
{
    if (BearerUser(http) is not { } user)
        return Results.Unauthorized();
    var errors = CheckPassword(user, request.NewPassword, request.ConfirmNewPassword, "NewPassword", "ConfirmNewPassword");
    if (request.CurrentPassword != user.Password)
        errors["CurrentPassword"] = ["The current password is wrong."];
    if (errors.Count > 0)
        return Results.ValidationProblem(errors);
    SetPassword(user, request.NewPassword);
    return Results.Ok(new ActionResponse { Success = true });
});

app.MapPost("/me/actions/reset-password", (ResetPasswordRequest request) =>
{
    if (LiveUser(resetTokens, request.Token) is not { } user)
        return Results.ValidationProblem(new Dictionary<string, string[]> { ["Token"] = ["The reset link is invalid or has expired. Please ask for a new one."] });
    var errors = CheckPassword(user, request.NewPassword, request.ConfirmNewPassword, "NewPassword", "ConfirmNewPassword");
    if (errors.Count > 0)
        return Results.ValidationProblem(errors);
    SetPassword(user, request.NewPassword);
    resetTokens.TryRemove(request.Token, out _);
    return Results.Ok(new ActionResponse { Success = true });
});

app.MapPost(ApiPaths.PinToken, (VerifyWithPinRequest request) =>
{
    var user = users.FirstOrDefault(user => !string.IsNullOrEmpty(request.Pin) && user.Pin == request.Pin);
    if (user is null)
        return Results.ValidationProblem(new Dictionary<string, string[]> { ["Pin"] = ["Wrong PIN."] });
    var token = NewToken();
    pinTokens[token] = new Grant(user.Id, DateTimeOffset.UtcNow + pinLifetime);
    return Results.Ok(new { token });
});

app.MapPost(ApiPaths.EmailLoginExecute, (EmailLoginViewModel model, HttpRequest http) =>
{
    if (PinUser(http) is not { } user)
        return Failed<EmailLoginResult>(PinExpired);
    if (!Same(user.Email, model.Email) || user.Password != model.Password)
        return Failed<EmailLoginResult>("The e-mail address or password is wrong.");
    return new EmailLoginResult { Succeeded = true, ReferenceToken = IssueReferenceToken(user) };
});

app.MapPost(ApiPaths.ResetPassword, (ResetPasswordViewModel model, HttpRequest http) =>
{
    if (PinUser(http) is not { } user)
        return Failed<ResetPasswordResult>(PinExpired);
    if (!Same(user.Email, model.Email))
        return Failed<ResetPasswordResult>("The e-mail address is not the one of the signed-in user.");
    var errors = CheckPassword(user, model.Password, model.PasswordConfirmation, "Password", "PasswordConfirmation");
    if (errors.Count > 0)
        return Failed<ResetPasswordResult>(errors.Values.SelectMany(messages => messages));
    SetPassword(user, model.Password);
    return new ResetPasswordResult { Succeeded = true, ReferenceToken = IssueReferenceToken(user) };
});

app.MapPost(ApiPaths.ChangePassword, (ChangePasswordViewModel model, HttpRequest http) =>
{
    if (PinUser(http) is not { } user)
        return Failed<ChangePasswordResult>(PinExpired);
    var messages = new List<string>();
    if (model.CurrentPassword != user.Password)
        messages.Add("The current password is wrong.");
    messages.AddRange(CheckPassword(user, model.NewPassword, model.NewPasswordConfirmation, "NewPassword", "NewPasswordConfirmation").Values.SelectMany(m => m));
    if (messages.Count > 0)
        return Failed<ChangePasswordResult>(messages);
    SetPassword(user, model.NewPassword);
    return new ChangePasswordResult { Succeeded = true, ReferenceToken = IssueReferenceToken(user) };
});

app.Run();

/// <summary>A user of the stand-in, as read from users.json; the password and the renewal flag change in memory.</summary>
sealed class StubUser
{
    public Guid Id { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public string Pin { get; set; }
    public string Name { get; set; }
    public string Role { get; set; }
    public LoginResponseOrganisation Organisation { get; set; }
    public List<LoginResponseUserStore> Stores { get; set; }
    public bool MustRenewPassword { get; set; }
}

/// <summary>What a token grants: its user until it expires; a refresh token also names its reference token.</summary>
sealed record Grant(Guid UserId, DateTimeOffset ExpiresAt, string ReferenceToken = null);

sealed record RefreshRequest(string RefreshToken);

public partial class Program;
