/*
 * Holds the state and behaviour behind the account dropdown markup. It reads the current user from
 * an injected ICurrentClaimsPrincipal, reports the menu's open state to a parent through OnToggle,
 * and guards sign-out behind a yes/no modal before navigating to the logout route.
 */
using Blazored.LocalStorage;
using Blazored.Modal;
using Blazored.Modal.Services;
using DalleRio.Application;
using DalleRio.Application.Authorization;
using DalleRio.Application.Client;
using DalleRio.Application.Client.Components.Modals;
using DalleRio.Application.Events;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;

namespace DalleRio.Identity.Components.Account
{
    public class AccountNavigationWidgetBase : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public EventCallback OnLogout { get; set; }

        [Parameter]
        public EventCallback OnLogin { get; set; }

        [Parameter]
        public EventCallback<bool> OnToggle { get; set; }

        [Inject]
        public IJSRuntime JSRuntime { get; set; }

        [Inject]
        public NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// This is read through the injected service on every access and can be null. The widget
        /// checks it before showing any user data.
        /// </summary>
        public ApplicationClaimsPrincipal ApplicationClaimsPrincipal => CurrentClaimsPrincipal.ClaimsPrincipal;

        public Guid SelectedStoreId { get; set; }

        [Inject]
        private ICurrentClaimsPrincipal CurrentClaimsPrincipal { get; set; }

        [Inject]
        private IModalService ModalService { get; set; }

        protected ElementReference MenuButton { get; set; }

        protected async Task OnMenuClick()
        {
            // The JS round trip is skipped when no parent handler is bound.
            if (OnToggle.HasDelegate)
            {
                // Calls a page-level JS function named getElementAttributeValue. Only the exact
                // string "true" maps to true; any other value, including null, gives false.
                var res = await JSRuntime.InvokeAsync<string>("getElementAttributeValue", MenuButton, "aria-expanded");
                await OnToggle.InvokeAsync(res == "true");
            }
        }

        public async Task Logout()
        {
            // With the background click and the close button disabled, the prompt's own buttons
            // are the only way to dismiss it.
            var options = new ModalOptions() { HideHeader = true, DisableBackgroundCancel = true, HideCloseButton = true };

            var parameters = new ModalParameters();
            parameters.Add(nameof(YesNoPrompt.Message), "Are you sure?");
            var messageModal = ModalService.Show<YesNoPrompt>("Logout...", parameters, options);
            var result = await messageModal.Result;

            if (result.Cancelled) return;

            // forceLoad false keeps this inside the client-side router instead of a full page
            // reload.
            NavigationManager.NavigateTo("/account/logout", forceLoad: false);
        }
    }
}
