using DalleRio.Application.Client.Components.Mud.Form;
using DalleRio.Application.Components;
using DalleRio.Application.Enums;
using DalleRio.Identity.Domain.Services;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace DalleRio.Identity.Components.Login
{
    public partial class ChangePassword : ChangePasswordBase
    {
    }
}
