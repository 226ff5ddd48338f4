using System.Linq.Expressions;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace DalleRio.Application.Client.Components.Mud
{
    /// <summary>
    /// Base of the components: the localizer (a missing entry shows its key) and the snackbar.
    /// </summary>
    public class MudComponentBase : ComponentBase
    {
        [Inject] public IStringLocalizer<MudComponentBase> L { get; set; }
        [Inject] public ISnackbar Snackbar { get; set; }

        public Task StateHasChangedAsync() => InvokeAsync(StateHasChanged);
    }

    public static class DialogServiceExtensions
    {
        public static DialogBuilder<TComponent> ForComponent<TComponent>(this IDialogService dialogService) where TComponent : IComponent
        {
            return new DialogBuilder<TComponent>(dialogService);
        }
    }

    public class DialogBuilder<TComponent>(IDialogService dialogService) where TComponent : IComponent
    {
        private readonly DialogOptions _options = new();

        public DialogBuilder<TComponent> WithOption<TValue>(Expression<Func<DialogOptions, TValue>> option, TValue value)
        {
            ((PropertyInfo)((MemberExpression)option.Body).Member).SetValue(_options, value);
            return this;
        }

        /// <summary>
        /// Shows the dialog and waits for it to close.
        /// </summary>
        public async Task<DialogResult> ShowAsync()
        {
            var dialog = await dialogService.ShowAsync<TComponent>(null, _options);
            return await dialog.Result;
        }
    }
}
