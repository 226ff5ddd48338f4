/*
 * Loads what AccountDebug displays: the stored token, the current authentication state, the user's
 * stored data and the claims list. It also turns any of these into indented JSON for display.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Authorization.Claims;
using DalleRio.Application.Client.Authorization;
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Application.Client.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using DalleRio.Identity.Clients;

namespace DalleRio.Identity.Components.Debug;

public class AccountDebugBase : MudComponentBase
{
    [Inject] protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;
    [Inject] protected IReferenceTokenService ReferenceTokenService { get; set; } = default!;
    [Inject] protected IIdentityApiClient IdentityApiClient { get; set; } = default!;
    [Inject] protected IUserDataService UserDataService { get; set; } = default!;
    public ApplicationReferenceToken ReferenceToken { get; set; } = default!;
    public ClaimsPrincipal User { get; private set; } = default!;
    public UserData UserData { get; private set; } = default!;
    public IEnumerable<ApplicationClaim> Claims { get; set; } = default!;
    

    protected override async Task OnInitializedAsync()
    {
        ReferenceToken =  await ReferenceTokenService.GetReferenceTokenAsync();
        // This queries the provider again, which requests the claims path when the token is valid
        // and updates its ClaimsPrincipal.
        User = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;
        // The user data key comes from the stored token's UserId, so the token has to be read
        // first.
        UserData = await UserDataService.GetUserDataAsync(ReferenceToken.UserId);
        // Content stays at its default, null, when the response was not a success.
        Claims = (await IdentityApiClient.Me.GetClaimAsync()).Content;
    }

    public static string ToJson<T>(T obj)
    {
        // ReferenceHandler.Preserve writes $id and $ref markers, so cyclic graphs such as claims
        // pointing back to their identity serialize instead of throwing. A new options object is
        // built on each call.
        return JsonSerializer.Serialize(obj, new JsonSerializerOptions()
        {
            WriteIndented = true,
            ReferenceHandler = ReferenceHandler.Preserve
        });
    }
}
