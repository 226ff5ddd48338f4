/*
 * Runs a multi-step Blazor sign-in flow covering email or PIN login, organisation choice, forced
 * password renewal and store selection, and ends by storing a reference token and invoking
 * OnValidLogin. HandleLoginAsync and HandleLoginWithPinAsync call the identity API and pass a
 * single user to ProcessUserLoginAsync, which picks the next Step from the user's password status
 * and store data. Step, User and PreviousLoginRequest are shared state: later steps reuse them and
 * fall back to the Email step when the value they need is null. Each path that completes a login
 * goes through FinalizeUserLoginAsync.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Application.Client.Providers;
using DalleRio.Application.Client.Services;
using DalleRio.Application.Clients;
using DalleRio.Application.Events;
using DalleRio.Identity.Clients;
using DalleRio.Identity.Components.Login.Services;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static MudBlazor.Icons;

namespace DalleRio.Identity.Components.Login;

public class LoginContainerBase : MudComponentBase
{
    [Inject] public IIdentityService IdentityService { get; set; }
    [Inject] public IIdentityApiClient IdentityApiClient { get; set; }
    [Inject] public IReferenceTokenService ReferenceTokenService { get; set; }
    [Inject] public AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    [Inject] public IUserDataService UserDataService { get; set; }
    [Inject] private IEventService EventService { get; set; }
    [Inject] IClientIdProvider ClientIdProvider { get; set; }

    public bool InvalidLoginAttempt { get; set; }
    public bool InvalidPINLoginAttempt { get; set; }
    public bool InvalidPasswordChangeAttempt { get; set; }
    public List<string> ChangePasswordErrorsList{ get; set; }
    public bool HasLoggedInAtLeastOnce { get; set; }
    /// <summary>
    /// Set by ProcessUserLoginAsync. While it is null, the password and store steps send the flow
    /// back to Email.
    /// </summary>
    public LoginResponseUser User { get; private set; }
    /// <summary>
    /// Kept only after a successful email login, so that SelectUserAsync and
    /// HandleChangePasswordAsync can resubmit it with an organisation or a new password.
    /// </summary>
    public LoginRequest PreviousLoginRequest { get; private set; }
    /// <summary>
    /// Filled only when a login returns more than one user, for the organisation selection step.
    /// </summary>
    public List<LoginResponseUser> Users { get; private set; }
    public bool UseSelectedStoreAsDefaultStore { get; set; }

    protected PinLogin PinLogin { get; set; }
    protected EmailLogin EmailLogin { get; set; }

    Guid _selectedStoreId;
    /// <summary>
    /// Assigning a store enables the continue button, which OnInitializedAsync disables, and forces
    /// a re-render.
    /// </summary>
    public Guid SelectedStoreId
    {
        get => _selectedStoreId;
        set
        {
            _selectedStoreId = value;
            StoreSelectContinueButtonDisable = false;
            StateHasChanged();
        }
    }

    public bool StoreSelectContinueButtonDisable { get; set; }
    public bool ForgotPasswordTitleStatus { get; set; } = true;
    [Parameter] public LoginContainerStep Step { get; set; }
    [Parameter] public EventCallback OnValidLogin { get; set; }
    [Parameter] public bool CanUsePinToLogin { get; set; } = true;
    [Parameter] public bool MustChooseStore { get; set; }
    /// <summary>
    /// When it returns a value, that value overrides the request's organisation on the email and
    /// user-selection paths. The PIN path assigns it directly, even when it is null.
    /// </summary>
    [Parameter] public Func<Guid?> OrganisationId { get; set; }
    [Parameter] public string LogoutLink { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Resets every flag and cached login so that each initialisation starts a fresh flow.
        InvalidLoginAttempt = false;
        InvalidPINLoginAttempt = false;
        InvalidPasswordChangeAttempt = false;
        User = null;
        Users = null;
        PreviousLoginRequest = null;
        StoreSelectContinueButtonDisable = true;

        // Devices with a first-login token start on Pin (with the PIN/E-mail tabs) and others on
        // Email; the first-login token is written only in FinalizeUserLoginAsync.
        HasLoggedInAtLeastOnce = await IdentityService.HasSuccesfullyLoggedInOnceAsync();
        Step = HasLoggedInAtLeastOnce
            ? LoginContainerStep.Pin
            : LoginContainerStep.Email;

        var authenticationState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        // An already authenticated user skips every step: OnValidLogin runs at once, after Step
        // has been set.
        if (authenticationState.User?.Identity?.IsAuthenticated == true)
        {
            //User is already logged in, finalize login.
            await OnValidLogin.InvokeAsync();
        }
    }

    public void ChangeForgotPasswordTitleStatus(bool forgotPasswordTitleStatus)
    {
        ForgotPasswordTitleStatus = forgotPasswordTitleStatus;
        StateHasChanged();
    }

    public async Task HandleLoginWithPinAsync(PinLoginRequest pinLoginRequest)
    {
        InvalidPINLoginAttempt = false;

        // Client and organisation are filled in here, so callers only supply the PIN data.
        pinLoginRequest.ClientId = await ClientIdProvider.GetClientIdAsync();
        pinLoginRequest.OrganisationId = OrganisationId?.Invoke();

        var loginResult = await IdentityApiClient.Authentication.PinLoginAsync(pinLoginRequest);
        // Both the transport result and the content must report success. Otherwise only the error
        // flag is set and Step stays unchanged.
        if (!loginResult.Success || !loginResult.Content.Success)
        {
            InvalidPINLoginAttempt = true;
            return;
        }

        await ProcessUserLoginAsync(loginResult.Content.User);
    }

    public async Task HandleLoginAsync(LoginRequest loginRequest)
    {
        // Cleared first so a failed attempt leaves no request that could be resubmitted.
        PreviousLoginRequest = null;
        InvalidLoginAttempt = false;

        loginRequest.ClientId = await ClientIdProvider.GetClientIdAsync();
        // If OrganisationId is unset or returns null, the request keeps its own value, such as the
        // one SelectUserAsync wrote.
        loginRequest.OrganisationId = OrganisationId?.Invoke() ?? loginRequest.OrganisationId;

        var loginResult = await IdentityApiClient.Authentication.LoginAsync(loginRequest);
        if (!loginResult.Success || !loginResult.Content.Success)
        {
            InvalidLoginAttempt = true;
            return;
        }

        PreviousLoginRequest = loginRequest;

        // For example, with two users the flow moves to organisation selection. SelectUserAsync
        // then resubmits with an organisation, and if more than one user still comes back, the
        // step stays at selection.
        if (loginResult.Content.Users.Count > 1)
        {
            Users = loginResult.Content.Users;
            Step = LoginContainerStep.SelectOrganisation;
            return;
        }

        await ProcessUserLoginAsync(loginResult.Content.Users.First());
    }

    /// <summary>
    /// Validates the new password during login.
    /// </summary>
    /// <param name="changePasswordRequest">Current request.</param>
    public async Task HandleValidatePasswordAsync(ChangePasswordRequest changePasswordRequest)
    {
        // No user means no login in progress, so the flow restarts at the Email step.
        if (User.IsNull())
        {
            Step = LoginContainerStep.Email;
            return;
        }

        ChangePasswordErrorsList = new List<string>();
        // Set to false before the call so any failure leaves it false. The caller reads the
        // outcome from this property of the request.
        changePasswordRequest.IsNewPasswordValid = false;
        var validationResult = await IdentityApiClient.Me.Actions.ValidatePasswordAsync(changePasswordRequest);
        if (!validationResult.Success)
        {
            // Flattens every field's error array into one list. When the errors are null, the list
            // stays empty.
            foreach (var keyValue in validationResult.ValidationErrors ?? new Dictionary<string, string[]>())
            {
                ChangePasswordErrorsList.AddRange(keyValue.Value);
            }
            return;
        }

        changePasswordRequest.IsNewPasswordValid = true;
    }

    /// <summary>
    /// Performs the password change during login.
    /// </summary>
    /// <param name="changePasswordRequest">Current request.</param>
    public async Task HandleChangePasswordAsync(ChangePasswordRequest changePasswordRequest)
    {
        InvalidPasswordChangeAttempt = false;
        InvalidLoginAttempt = false;

        if (User.IsNull())
        {
            Step = LoginContainerStep.Email;
            return;
        }

        var changePasswordResult = await IdentityApiClient.Me.Actions.ChangePasswordAsync(changePasswordRequest);
        if (!changePasswordResult.Success || !changePasswordResult.Content.Success)
        {
            InvalidPasswordChangeAttempt = true;
            // The list is replaced only when errors come back, so a failure without errors keeps
            // the previous list.
            if (changePasswordResult.ValidationErrors != null)
            {
                ChangePasswordErrorsList = new List<string>();
                foreach (var keyValue in changePasswordResult.ValidationErrors)
                {
                    ChangePasswordErrorsList.AddRange(keyValue.Value);
                }
            }
            return;
        }

        // PIN login never sets PreviousLoginRequest, so a PIN user who renews a password lands on
        // Email here unless an earlier email login set it.
        if (PreviousLoginRequest.IsNull())
        {
            Step = LoginContainerStep.Email;
            return;
        }

        // Logs in again with the new password, so ProcessUserLoginAsync re-checks the status and
        // store rules.
        PreviousLoginRequest.Password = changePasswordRequest.NewPassword;
        await HandleLoginAsync(PreviousLoginRequest);
    }

    protected async Task SelectUserAsync(LoginResponseUser user)
    {
        if (PreviousLoginRequest.IsNull())
        {
            Step = LoginContainerStep.Email;
            return;
        }

        // Uses the component's organisation when one is given, otherwise the chosen user's
        // organisation.
        PreviousLoginRequest.OrganisationId = OrganisationId?.Invoke() ?? user.Organisation.Id;
        await HandleLoginAsync(PreviousLoginRequest);
    }

    /// <summary>
    /// Completes the user login process generation a reference token and setting default store.
    /// </summary>
    /// <param name="user">Current user.</param>
    async Task ProcessUserLoginAsync(LoginResponseUser user)
    {
        User = user;

        // Any status other than PasswordValid stores the token and switches to RenewPassword
        // without finalizing, so OnValidLogin does not run yet.
        if (user.ApplicationUserStatus != Domain.ApplicationUserStatus.PasswordValid)
        {
            await ReferenceTokenService.SetReferenceTokenAsync(user.ReferenceToken);
            Step = LoginContainerStep.RenewPassword;
        }
        else if (MustChooseStore)
        {
            var userData = await UserDataService.GetUserDataAsync(user.ReferenceToken.UserId);
            // A saved default store takes priority over store count. The selection is reset to the
            // default, announced and saved only when it differs, then the login finalizes.
            if (userData.DefaultStoreId != null)
            {
                if (userData.SelectedStoreId != userData.DefaultStoreId)
                {
                    userData.SelectedStoreId = userData.DefaultStoreId;
                    // Here the event is published before saving, whereas the single-store branch
                    // saves first.
                    PublishStoreSelectedEvent(userData.SelectedStoreId.Value);
                    await UserDataService.SetUserDataAsync(user.ReferenceToken.UserId, userData);
                }

                await FinalizeUserLoginAsync(user);
            }
            else if (user.Stores.Count() > 1)
            {
                // With several stores and no default, the user picks one and SelectStoreAsync
                // finishes the login.
                Step = LoginContainerStep.SelectStore;
            }
            else if (user.Stores.Count() == 1)
            {
                // For example, with one store whose id differs from the saved selection, that
                // store becomes the selection before finalizing.
                if (userData.SelectedStoreId != user.Stores.First().Id)
                {
                    userData.SelectedStoreId = user.Stores.First().Id;
                    await UserDataService.SetUserDataAsync(user.ReferenceToken.UserId, userData);
                    PublishStoreSelectedEvent(userData.SelectedStoreId.Value);
                }

                await FinalizeUserLoginAsync(user);
            }
            else
            {
                // A user with no stores finalizes without any selection.
                await FinalizeUserLoginAsync(user);
            }
        }
        else
        {
            await FinalizeUserLoginAsync(user);
        }
    }

    /// <summary>
    /// Publishes the selection event even when the store is unchanged. The default is stored only
    /// when UseSelectedStoreAsDefaultStore is true, and a later login with MustChooseStore then
    /// skips selection through the default-store branch.
    /// </summary>
    protected async Task SelectStoreAsync(Guid storeId)
    {
        if (User.IsNull())
        {
            Step = LoginContainerStep.Email;
            return;
        }

        var userData = await UserDataService.GetUserDataAsync(User.ReferenceToken.UserId);

        userData.SelectedStoreId = storeId;
        PublishStoreSelectedEvent(userData.SelectedStoreId.Value);
        if (UseSelectedStoreAsDefaultStore)
        {
            userData.DefaultStoreId = storeId;
        }

        await UserDataService.SetUserDataAsync(User.ReferenceToken.UserId, userData);
        await FinalizeUserLoginAsync(User);
    }

    private void PublishStoreSelectedEvent(Guid storeId)
    {
        // All store changes go out under one routing key, with the store id as the payload.
        EventService.Publish(ClientEventRoutingKeys.User.Store.Selected, storeId);
    }

    /// <summary>
    /// Finalizes the user login process setting the use reference token and invoking the OnValidLogin event callback.
    /// </summary>
    /// <param name="user">Current user.</param>
    async Task FinalizeUserLoginAsync(LoginResponseUser user)
    {
        // The first-login token is written once per client id, and it is what makes
        // OnInitializedAsync open later visits on the Pin step.
        if (!await IdentityService.HasSuccesfullyLoggedInOnceAsync())
        {
            await IdentityService.SetFirstTimeLoginTokenAsync(await ClientIdProvider.GetClientIdAsync());
        }

        // The token is stored again even if the RenewPassword path already stored it, and is
        // always stored before OnValidLogin runs.
        await ReferenceTokenService.SetReferenceTokenAsync(user.ReferenceToken);
        await OnValidLogin.InvokeAsync();
    }
}
