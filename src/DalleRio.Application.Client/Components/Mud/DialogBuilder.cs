/*
 * Collects MudBlazor dialog options fluently and shows TComponent with them. The options object
 * lives as long as the builder, so settings accumulate across calls and a repeated ShowAsync
 * reuses them.
 */
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace DalleRio.Application.Client.Components.Mud
{
    public class DialogBuilder<TComponent> where TComponent : IComponent
    {
        private readonly IDialogService _dialogService;
        private readonly DialogOptions _options = new();

        public DialogBuilder(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        /// <summary>
        /// The expression must be a bare property access whose type is TValue, such as o =&gt;
        /// o.CloseButton with true. A field, or a body wrapped in a conversion, fails the casts.
        /// </summary>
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
            // No title and no parameters are passed, so TComponent gets only its defaults and
            // whatever it injects.
            var dialog = await _dialogService.ShowAsync<TComponent>(null, _options);
            return await dialog.Result;
        }
    }
}
