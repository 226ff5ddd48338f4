/*
 * Backs a PIN-pad login. The digit, backspace and clear buttons edit the Pin string, and
 * HandleLoginWithPin wraps that string in a PinLoginRequest for the parent's OnLoginWithPin. Enter
 * follows the same path through LoginButton. Cancel and forgot-password clicks are only forwarded
 * to the parent.
 */
using System;
using System.Threading.Tasks;
using DalleRio.Application.Client.Components.Buttons;
using DalleRio.Application.Client.Components.Mud;
using DalleRio.Identity.Domain.Models.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;

namespace DalleRio.Identity.Components.Login;

public class PinLoginBase : MudComponentBase
{
    public string Pin { get; set; }
    protected OneClickButton LoginButton { get; set; }

    [Parameter] public EventCallback<PinLoginRequest> OnLoginWithPin { get; set; }
    [Parameter] public RenderFragment InvalidLoginAttempt { get; set; }
    [Parameter] public bool HasInvalidLoginAttempt { get; set; }
    [Parameter] public bool ShowSnackBarMessages { get; set; }
    [Parameter] public bool ShowConfirmButton { get; set; }
    [Parameter] public EventCallback ForgetPasswordEvent { get; set; }
    [Parameter] public EventCallback CancelEvent { get; set; }

    public async Task ForgetPasswordEventAsync()
    {
        await ForgetPasswordEvent.InvokeAsync();
    }

    public async Task CancelEventAsync()
    {
        await CancelEvent.InvokeAsync();
    }

    public async Task OnPinKeyDown(KeyboardEventArgs keyboardEventArgs)
    {
        // Enter with nothing typed is ignored instead of clicking the login button.
        if (keyboardEventArgs.Key == "Enter" && !string.IsNullOrEmpty(Pin))
        {
            await LoginButton.InvokeOnClick();
        }
    }

    public async Task HandleLoginWithPin()
    {
        await OnLoginWithPin.InvokeAsync(new PinLoginRequest
        {
            Pin = Pin
        });
    }

    public void OnClearClick()
    {
        Pin = "";
    }

    public void OnBackspaceClick()
    {
        // With a null or empty PIN there is nothing to remove, and Remove would throw on index -1.
        if (string.IsNullOrEmpty(Pin))
        {
            return;
        }

        Pin = Pin.Remove(Pin.Length - 1, 1);
    }

    public void OnPinNoClick(int pinNo)
    {
        // Each digit is appended as text: Pin "12" with pinNo 3 gives "123". A null Pin
        // interpolates as empty, so a first press of 3 gives "3".
        Pin = $"{Pin}{pinNo}";
    }
}
