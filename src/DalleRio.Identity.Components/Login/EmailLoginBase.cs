/*
 * Backs an email-and-password login form whose inputs bind to Model. HandleLoginWithEmail copies
 * the email and password into a new LoginRequest and hands it to the parent through OnLogin, so
 * the parent decides what a login does. Pressing Enter in the password field goes down the same
 * path by clicking LoginButton. The forgot-password link is only forwarded to the parent through
 * ForgetPasswordEvent.
 */
using System.Threading.Tasks;
using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Identity.Components.Login.Model;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;

namespace DalleRio.Identity.Components.Login;

public class EmailLoginBase : MudComponentBase
{
    protected OneClickButton LoginButton { get; set; }
    protected InputText PasswordInput { get; set; }

    [Parameter] public EventCallback<LoginRequest> OnLogin { get; set; }
    [Parameter] public RenderFragment InvalidLoginAttempt { get; set; }
    [Parameter] public bool HasInvalidLoginAttempt { get; set; }
    [Parameter] public EventCallback ForgetPasswordEvent { get; set; }
    public async Task ForgetPasswordEventAsync()
    {
        await ForgetPasswordEvent.InvokeAsync();
    }
    public Task OnEmailKeyDown(KeyboardEventArgs keyboardEventArgs)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Enter starts login through the button's own click instead of calling HandleLoginWithEmail
    /// directly, so the keyboard and the mouse use the same button action.
    /// </summary>
    public async Task OnPasswordKeyDown(KeyboardEventArgs keyboardEventArgs)
    {
        if (keyboardEventArgs.Key == "Enter")
        {
            await LoginButton.InvokeOnClick();
        }
    }

    public async Task HandleLoginWithEmail()
    {
        await OnLogin.InvokeAsync(new LoginRequest
        {
            Email = Model.Email,
            Password = Model.Password
        });
    }

    public LoginModel Model { get; set; } = new LoginModel();
}
