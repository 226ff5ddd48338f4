/*
 * Hosts the identity components with interactive server rendering and reads the identity API
 * address from configuration before building the app.
 */
using DalleRio.Identity.Components.Login;
using DalleRio.Identity.Example;
using DalleRio.Identity.Example.Components;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddAuthorizationCore();
builder.Services.AddCascadingAuthenticationState();
// If IdentityApi:BaseAddress is missing, new Uri gets null and throws at startup.
builder.Services.AddIdentityComponents(new Uri(builder.Configuration["IdentityApi:BaseAddress"]), () => new HttpClientHandler());

var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode().AddAdditionalAssemblies(typeof(LoginContainer).Assembly);

app.Run();
