using Blazored.LocalStorage;
using Blazored.Modal;
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;
using DalleRio.Identity.Components.Login;
using DalleRio.Identity.Components.Login.Services;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor.Services;

namespace DalleRio.Identity.Example
{
    public static class ExampleServices
    {
        /// <summary>
        /// What the host gives the components: MudBlazor, local storage, modals, the localizer,
        /// every [Binding] class, the authentication state and the HttpClient for the identity API.
        /// </summary>
        public static IServiceCollection AddIdentityComponents(this IServiceCollection services, Uri identityApiAddress, Func<HttpMessageHandler> primaryHandler)
        {
            services.AddMudServices();
            services.AddBlazoredLocalStorage();
            services.AddBlazoredModal();
            services.AddLocalization();
            services.AddBindings(typeof(IReferenceTokenService).Assembly, typeof(LoginContainer).Assembly);
            // A singleton would be shared by every user's circuit on this server; each circuit
            // gets its own bridge to its own login prompt.
            services.AddScoped<IIdentityModalBridge, IdentityModalBridge>();
            services.AddScoped<CustomAuthenticationStateProvider>();
            services.AddScoped<AuthenticationStateProvider>(provider => provider.GetRequiredService<CustomAuthenticationStateProvider>());
            services.AddScoped<ICurrentClaimsPrincipal>(provider => provider.GetRequiredService<CustomAuthenticationStateProvider>());
            // Built in the user's own scope: the token handler needs that user's local storage and
            // navigation, which a handler from IHttpClientFactory's scope would not have.
            services.AddScoped(provider =>
            {
                var handler = provider.GetRequiredService<IdentityReferenceTokenAuthorizationMessageHandler>();
                handler.InnerHandler = primaryHandler();
                return new HttpClient(handler) { BaseAddress = identityApiAddress };
            });
            return services;
        }
    }
}
