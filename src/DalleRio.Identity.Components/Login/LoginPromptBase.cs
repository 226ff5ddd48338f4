/*
 * Closes the cascaded Blazored modal instance with an Ok result on a valid login, which completes
 * the result its opener awaits.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace DalleRio.Identity.Components.Login;

public class LoginPromptBase : ComponentBase
{
    [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; }


    public async Task HandleValidLogin()
    {
        await BlazoredModal.CloseAsync(ModalResult.Ok(string.Empty));
    }
}
