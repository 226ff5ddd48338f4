/*
 * Renders the login prompt as a Log component carrying a fixed message, then a LoginContainer with
 * PIN login turned off whose valid-login event runs HandleValidLogin from the base class.
 */
using DalleRio.Application.Client.Components.Utilities;

namespace DalleRio.Identity.Components.Login
{
    public class LoginPrompt : LoginPromptBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::DalleRio.Application.Client.Components.Utilities.Log>(0);
            __builder.AddAttribute(1, "Message", "Login prompt");
            __builder.CloseComponent();
            __builder.AddMarkupContent(2, "\n");
            __builder.OpenComponent<global::DalleRio.Identity.Components.Login.LoginContainer>(3);
            // PIN login is passed as the constant false, so this prompt does not enable it.
            __builder.AddAttribute(4, "CanUsePinToLogin", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
            // The callback names this component as its receiver, so the framework delivers the
            // event back through it.
            __builder.AddAttribute(5, "OnValidLogin", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new global::System.Func<global::System.Threading.Tasks.Task>(HandleValidLogin))));
            __builder.CloseComponent();
        }
    }
}
