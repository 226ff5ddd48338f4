/*
 * Starts a DialogBuilder from an injected IDialogService, so callers can chain options and
 * ShowAsync in one expression.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace DalleRio.Application.Client.Components.Mud
{
    public static class DialogServiceExtensions
    {
        public static DialogBuilder<TComponent> ForComponent<TComponent>(this IDialogService dialogService) where TComponent : IComponent
        {
            return new DialogBuilder<TComponent>(dialogService);
        }
    }
}
