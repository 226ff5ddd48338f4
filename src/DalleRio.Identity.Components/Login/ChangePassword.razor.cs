using DalleRio.Application.Client.Components.Mud.Form;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace DalleRio.Identity.Components.Login
{
    public partial class ChangePassword : ChangePasswordBase
    {
    }
}
