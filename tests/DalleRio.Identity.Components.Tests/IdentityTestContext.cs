/*
 * Runs bUnit tests against the identity API program hosted in memory by WebApplicationFactory,
 * with optional settings overrides and its log captured into ServerLog. The identity components
 * are registered with an HTTP handler chain that records every request and then passes it to the
 * in-memory server, so no network is used. Local storage is replaced by a dictionary. Helpers sign
 * a user in and store the token, render the MudBlazor and modal providers, find buttons by text
 * and type PINs key by key. Disposal releases the bUnit context first and the server after it.
 */
extern alias IdentityApi;
using System.Text.Json;
using AngleSharp.Dom;
using Blazored.LocalStorage;
using Blazored.Modal;
using Bunit;
using DalleRio.Application.Authorization;
using DalleRio.Application.Client.Authorization;
using DalleRio.Identity.Clients;
using DalleRio.Identity.Domain.Models.Authorization;
using DalleRio.Identity.Example;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using MudBlazor;
using Xunit;

namespace DalleRio.Identity.Components.Tests;

/// <summary>
/// A bUnit context joined as the example host joins the library, against the identity API
/// stand-in hosted in memory. The browser's local storage is a dictionary.
/// </summary>
public abstract class IdentityTestContext : BunitContext, IAsyncLifetime
{
    /// <summary>
    /// SignInAsync sends this password for every e-mail.
    /// </summary>
    public const string Password = "Passw0rd!";
    /// <summary>
    /// Fixed ids that the tests compare with what the components show or store, for example Lea in
    /// the user data and the debug markup.
    /// </summary>
    public static readonly Guid AnnaSarajevo = Guid.Parse("a1000000-0000-4000-8000-000000000001");
    public static readonly Guid AnnaMostar = Guid.Parse("a1000000-0000-4000-8000-000000000002");
    public static readonly Guid Marko = Guid.Parse("a1000000-0000-4000-8000-000000000003");
    public static readonly Guid Lea = Guid.Parse("a1000000-0000-4000-8000-000000000004");
    public static readonly Guid SarajevoRetail = Guid.Parse("0a000000-0000-4000-8000-000000000001");

    /// <summary>
    /// Each pair is applied with UseSetting, so a configuration key such as
    /// ("IdentityApi:TokenLifetimeSeconds", "5") overrides what the program reads from its
    /// IdentityApi section.
    /// </summary>
    protected IdentityTestContext(params (string Key, string Value)[] identityApiSettings)
    {
        IdentityApiServer = new WebApplicationFactory<IdentityApi::Program>().WithWebHostBuilder(builder =>
        {
            foreach (var (key, value) in identityApiSettings)
                builder.UseSetting(key, value);
            builder.ConfigureLogging(logging => logging.AddProvider(new ListLoggerProvider(ServerLog)));
        });
        // Every handler the components ask for is a new RecordingHandler wrapping the test
        // server's handler. Reading Server there makes the factory start the in-memory host on
        // first use.
        Services.AddIdentityComponents(new Uri("http://localhost/"), () => new RecordingHandler(SentRequests) { InnerHandler = IdentityApiServer.Server.CreateHandler() });
        // It is registered after AddIdentityComponents, and GetRequiredService resolves the last
        // registration, so this dictionary is the storage the components get.
        Services.AddSingleton<ILocalStorageService>(Storage);
        // In Loose mode, JS calls that were not set up return default values instead of throwing.
        JSInterop.Mode = JSRuntimeMode.Loose;
        // Waits may last up to 10 seconds, because the components reach the API through real HTTP
        // handling.
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
    }

    /// <summary>
    /// Nothing to prepare here; the server starts when the first handler is created.
    /// </summary>
    Task IAsyncLifetime.InitializeAsync() => Task.CompletedTask;

    // MudBlazor's services are only asynchronously disposable.
    async Task IAsyncLifetime.DisposeAsync()
    {
        // The bUnit context and its services are disposed before the server they call into.
        await base.DisposeAsync();
        await IdentityApiServer.DisposeAsync();
    }

    protected WebApplicationFactory<IdentityApi::Program> IdentityApiServer { get; }
    protected MemoryLocalStorage Storage { get; } = new();
    /// <summary>
    /// The logger provider writes here under a lock because requests may log from other threads.
    /// Reads here take no lock.
    /// </summary>
    protected List<string> ServerLog { get; } = [];
    protected List<HttpRequestMessage> SentRequests { get; } = [];

    protected T Service<T>() => Services.GetRequiredService<T>();

    /// <summary>
    /// Reads the token back through the same service the components use, so it is what a login left
    /// in storage.
    /// </summary>
    protected Task<ApplicationReferenceToken> StoredTokenAsync() => Service<IReferenceTokenService>().GetReferenceTokenAsync();

    /// <summary>
    /// Signs the user in through the API and stores the token, as a finished login does.
    /// </summary>
    protected async Task SignInAsync(string email, Guid? organisationId = null)
    {
        // Single() throws unless exactly one user matches. When an e-mail matches users in several
        // organisations, pass organisationId to pick one.
        var result = await Service<IIdentityApiClient>().Authentication.LoginAsync(new LoginRequest { Email = email, Password = Password, OrganisationId = organisationId });
        await Service<IReferenceTokenService>().SetReferenceTokenAsync(result.Content.Users.Single().ReferenceToken);
    }

    /// <summary>
    /// The providers a host places: MudBlazor's popovers, dialogs and snackbars, and the modal host.
    /// </summary>
    protected (IRenderedComponent<MudDialogProvider> Dialogs, IRenderedComponent<BlazoredModal> Modals) RenderProviders()
    {
        // Dialogs, snackbars and popovers only appear in markup when their provider is rendered.
        // Only the dialog and modal hosts are returned because the tests look inside those two.
        Render<MudPopoverProvider>();
        Render<MudSnackbarProvider>();
        return (Render<MudDialogProvider>(), Render<BlazoredModal>());
    }

    protected static IElement Button<TComponent>(IRenderedComponent<TComponent> cut, string text) where TComponent : IComponent =>
        cut.FindAll("button").Single(button => button.TextContent.Contains(text));

    protected static IElement WaitForButton<TComponent>(IRenderedComponent<TComponent> cut, string text) where TComponent : IComponent
    {
        IElement button = null;
        // WaitForAssertion repeats the lookup until Button stops throwing, then hands back the
        // found element.
        cut.WaitForAssertion(() => button = Button(cut, text));
        return button;
    }

    protected static void TypePin<TComponent>(IRenderedComponent<TComponent> cut, string pin) where TComponent : IComponent
    {
        // Exactly one click per character on the button whose trimmed text equals it; "1357" gives
        // four clicks.
        foreach (var digit in pin)
            cut.FindAll("button").Single(button => button.TextContent.Trim() == digit.ToString()).Click();
    }

    /// <summary>
    /// Values are kept as JSON strings, as browser storage keeps them.
    /// </summary>
    public class MemoryLocalStorage : ILocalStorageService
    {
        public Dictionary<string, string> Items { get; } = [];

        public ValueTask<T> GetItemAsync<T>(string key, CancellationToken cancellationToken = default) =>
            ValueTask.FromResult(Items.TryGetValue(key, out var json) ? JsonSerializer.Deserialize<T>(json) : default);

        public ValueTask<string> GetItemAsStringAsync(string key, CancellationToken cancellationToken = default) => ValueTask.FromResult(Items.GetValueOrDefault(key));

        /// <summary>
        /// Serialises first, so GetItemAsStringAsync returns the JSON text that was stored.
        /// </summary>
        public ValueTask SetItemAsync<T>(string key, T data, CancellationToken cancellationToken = default) => SetItemAsStringAsync(key, JsonSerializer.Serialize(data), cancellationToken);

        public ValueTask SetItemAsStringAsync(string key, string data, CancellationToken cancellationToken = default)
        {
            Items[key] = data;
            return ValueTask.CompletedTask;
        }

        public ValueTask RemoveItemAsync(string key, CancellationToken cancellationToken = default)
        {
            Items.Remove(key);
            return ValueTask.CompletedTask;
        }

        /// <summary>
        /// Members the components need are implemented; the rest throw, so a call to any of them
        /// fails the test visibly.
        /// </summary>
        public ValueTask ClearAsync(CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public ValueTask<string> KeyAsync(int index, CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public ValueTask<IEnumerable<string>> KeysAsync(CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public ValueTask<bool> ContainKeyAsync(string key, CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public ValueTask<int> LengthAsync(CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public ValueTask RemoveItemsAsync(IEnumerable<string> keys, CancellationToken cancellationToken = default) => throw new NotSupportedException();
        /// <summary>
        /// Handlers are discarded, so these events never fire.
        /// </summary>
        public event EventHandler<ChangingEventArgs> Changing { add { } remove { } }
        public event EventHandler<ChangedEventArgs> Changed { add { } remove { } }
    }

    /// <summary>
    /// Adds each outgoing request to the shared list before forwarding it, so tests can inspect
    /// what the components sent.
    /// </summary>
    private class RecordingHandler(List<HttpRequestMessage> requests) : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Locked because the list is shared and requests can run concurrently.
            lock (requests)
                requests.Add(request);
            return base.SendAsync(request, cancellationToken);
        }
    }

    private class ListLoggerProvider(List<string> messages) : ILoggerProvider, ILogger
    {
        /// <summary>
        /// Every category gets this same logger, so all server output lands in one list.
        /// </summary>
        public ILogger CreateLogger(string categoryName) => this;
        public IDisposable BeginScope<TState>(TState state) => null;
        public bool IsEnabled(LogLevel logLevel) => true;

        /// <summary>
        /// Only the formatted message is kept; the level, category and exception object are
        /// dropped.
        /// </summary>
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            lock (messages)
                messages.Add(formatter(state, exception));
        }

        public void Dispose()
        {
        }
    }
}
