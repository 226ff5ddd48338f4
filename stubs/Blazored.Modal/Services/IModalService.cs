// Stand-in for Blazored.Modal (not served by any registry here): the service callers use to show modals.
using Microsoft.AspNetCore.Components;

namespace Blazored.Modal.Services;

public interface IModalService
{
    IModalReference Show<TComponent>(string title, ModalOptions options) where TComponent : IComponent;
    IModalReference Show<TComponent>(string title, ModalParameters parameters, ModalOptions options) where TComponent : IComponent;
}
