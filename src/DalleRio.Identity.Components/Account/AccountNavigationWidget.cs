/*
 * Builds the account dropdown for the navigation bar straight into a Blazor render tree. A toggle
 * button opens a Bootstrap-style menu whose header greets the signed-in user and whose body shows
 * the user's role, the caller's ChildContent and a Log out button. Every user-specific part is
 * emitted only when ApplicationClaimsPrincipal is not null; otherwise the header and body render
 * empty. Clicks go to OnMenuClick and Logout in the base class, and OnMenuClick relies on the
 * button reference captured here.
 */
using Microsoft.AspNetCore.Components;

namespace DalleRio.Identity.Components.Account
{
    /// <summary>
    /// Supplies only the markup; parameters, injected services and event handlers all come from
    /// AccountNavigationWidgetBase.
    /// </summary>
    public class AccountNavigationWidget : AccountNavigationWidgetBase
    {
        /// <summary>
        /// The integer passed to each builder call is a Blazor sequence number. The renderer diffs
        /// by these, so each one must stay fixed for its place in the code and must not be reused.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "btn-group");
            __builder.OpenElement(2, "button");
            __builder.AddAttribute(3, "type", "button");
            __builder.AddAttribute(4, "class", "btn btn-outline-dark dropdown-toggle");
            __builder.AddAttribute(5, "data-toggle", "dropdown");
            __builder.AddAttribute(6, "aria-haspopup", "true");
            __builder.AddAttribute(7, "aria-expanded", "false");
            // OnMenuClick fires after the click, so by then the dropdown script may already have
            // flipped aria-expanded on this button.
            __builder.AddAttribute(8, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnMenuClick));
            // Stores this button in MenuButton. OnMenuClick passes it to JS to read aria-expanded,
            // and before the first render it holds no element.
            __builder.AddElementReferenceCapture(9, (__value) => {
                MenuButton = __value;
            }
            );
            __builder.AddMarkupContent(10, "\n    Account\n  ");
            __builder.CloseElement();
            __builder.AddMarkupContent(11, "\n    ");
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "dropdown-menu dropdown-menu-right dropdown-menu-form");
            __builder.AddAttribute(14, "style", "min-width:300px;margin-top:10px;");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "card-header");
            __builder.AddAttribute(17, "style", "background-color: #2F4465; height:50px; border-radius:8px 8px 0 0;margin-top:-12px;");
            __builder.OpenElement(18, "h3");
            __builder.AddAttribute(19, "class", "text-white float-left");
            __builder.AddAttribute(20, "style", "font-family: Montserrat;font-size: 18px;font-weight: bold;line-height: inherit;");

            // Without a principal the h3 is still emitted, just with no text.
            if (ApplicationClaimsPrincipal.IsNotNull())
            {
                __builder.AddContent(21, "Hello " + ApplicationClaimsPrincipal.UserName + " !");
            }
            __builder.CloseElement();
            // The close icon carries the same dropdown toggle attributes as the menu button, so
            // clicking it toggles the same menu.
            __builder.AddMarkupContent(22, "\n            <i class=\"fa fa-times-circle float-right\" style=\"color:red; cursor:pointer; background-color:white; border-radius:50%;\" type=\"button\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\"></i>");
            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\n        ");
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "card-body");
            __builder.OpenElement(26, "div");
            __builder.AddAttribute(27, "class", "card-container");

            // The whole body, including ChildContent and the Log out button, appears only for a
            // signed-in principal. Otherwise card-container stays empty.
            if (ApplicationClaimsPrincipal.IsNotNull())
            {
                __builder.OpenElement(28, "div");
                __builder.AddAttribute(29, "class", "row");
                __builder.AddMarkupContent(30, "<div class=\"col-3 col-sm-3\"><h5 style=\"font-weight: bold;font-family: Montserrat;font-size: 13px;line-height: 20px;\">Role</h5></div>\n                            ");
                __builder.OpenElement(31, "div");
                __builder.AddAttribute(32, "class", "col-6 col-sm-9");
                __builder.OpenElement(33, "span");
                __builder.AddContent(34, ": ");
                // The role is added as text content after a separate ": " node.
                __builder.AddContent(35, ApplicationClaimsPrincipal.Role);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(36, "\n                            <div class=\"w-100\"></div>\n                            ");
                __builder.AddMarkupContent(37, "<div class=\"col-3 col-sm-3\"><h5 style=\"font-weight: bold;font-family: Montserrat;font-size: 13px;line-height: 20px;\">Started</h5></div>\n                            ");
                __builder.AddMarkupContent(38, "<div class=\"col-6 col-sm-9\"><span>: Not known</span></div>\n                            <div class=\"w-100\"></div>\n                            ");
                __builder.AddMarkupContent(39, "<div class=\"col-6 col-sm-6\" style=\"margin-top: 10px;\"><button type=\"button\" class=\"btn-sm btn-outline-secondary\" style=\"width: 100%;\" disabled title=\"Feature not yet present\"><i class=\"fas fa-user\" style=\"float: left;line-height: inherit;\"></i> My account\n                                </button></div>\n                            ");
                __builder.AddMarkupContent(40, "<div class=\"col-6 col-sm-6\" style=\"margin-top: 10px;\"><button type=\"button\" class=\"btn-sm btn-primary\" style=\"width: 100%;\" disabled title=\"Feature not yet present\"><i class=\"fas fa-clock\" style=\"float: left;line-height: inherit;\"></i>Clock in\n                                </button></div>");
                __builder.CloseElement();
                __builder.AddMarkupContent(41, "\n                        <hr>");
                // The parent's ChildContent sits between two horizontal rules, so it shows only
                // while a principal exists.
                __builder.AddContent(42, ChildContent);
                __builder.AddMarkupContent(43, "<hr>                       \n                        ");
                __builder.OpenElement(44, "div");
                __builder.AddAttribute(45, "class", "row");
                __builder.OpenElement(46, "div");
                __builder.AddAttribute(47, "class", "col-6");
                __builder.OpenElement(48, "button");
                __builder.AddAttribute(49, "class", "btn btn-outline-danger");
                __builder.AddAttribute(50, "style", "width: 100%;");
                // Log out does not navigate at once. Logout first shows a confirmation modal.
                __builder.AddAttribute(51, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Logout));
                __builder.AddMarkupContent(52, "<i class=\"fas fa-sign-out-alt\" style=\"float: left;line-height: 20px;\"></i>Log out\n                                ");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            // These four closes end, in order, card-container, card-body, dropdown-menu and the
            // outer btn-group.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
