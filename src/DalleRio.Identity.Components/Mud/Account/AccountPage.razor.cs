/*
 * Base class for the account page's markup, which gets the current claims principal through
 * injection and has no logic of its own.
 */
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Components.Mud;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;

namespace DalleRio.Identity.Components.Mud.Account
{
    public class AccountPageBase : MudComponentBase
    {
        [Inject] public ICurrentClaimsPrincipal CurrentClaimsPrincipal { get; set; }

        public AccountPageBase()
        {
        }
    }
}
