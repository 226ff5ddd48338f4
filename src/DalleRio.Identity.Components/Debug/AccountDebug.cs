/*
 * Renders the account debug view: a DebugContainer titled Account that holds one full-width grid
 * item with four expansion panels. Each panel shows one of AccountDebugBase's properties as
 * indented JSON in a pre/code block. The base class's OnInitializedAsync loads the data, and
 * Blazor renders once before that finishes, so the panels can first show null and then rerender
 * with values. Adding a property means adding one more panel block with its own sequence numbers.
 */
using DalleRio.Application.Client.Components.Mud.Debug;
using DalleRio.Application.Events;
using DalleRio.Identity.Components.Account;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Text.Json;

namespace DalleRio.Identity.Components.Debug
{
    public class AccountDebug : AccountDebugBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The integer passed to each Open and Add call is the frame's sequence number.
            // Blazor's diff matches frames by it, so each number must stay unique and fixed within
            // this method.
            __builder.OpenComponent<global::DalleRio.Application.Client.Components.Mud.Debug.DebugContainer>(0);
            __builder.AddAttribute(1, "Title", "Account");
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::MudBlazor.MudItem>(3);
                // The item takes all 12 of MudBlazor's 12 grid columns, so it spans the full row
                // at every breakpoint.
                __builder2.AddAttribute(4, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(12));
                __builder2.AddAttribute(5, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MudBlazor.MudExpansionPanels>(6);
                    // Lets several panels stay open at once, instead of one closing when another
                    // opens.
                    __builder3.AddAttribute(7, "MultiExpansion", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    __builder3.AddAttribute(8, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudExpansionPanel>(9);
                        __builder4.AddAttribute(10, "Text", "Reference token");
                        __builder4.AddAttribute(11, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenElement(12, "pre");
                            __builder5.OpenElement(13, "code");
                            // AddContent inserts text, not markup, so the JSON's quotes and angle
                            // brackets are encoded and shown literally.
                            __builder5.AddContent(14, AccountDebugBase.ToJson(ReferenceToken));
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(15, "\n            ");
                        __builder4.OpenComponent<global::MudBlazor.MudExpansionPanel>(16);
                        __builder4.AddAttribute(17, "Text", "Claims principal");
                        __builder4.AddAttribute(18, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenElement(19, "pre");
                            __builder5.OpenElement(20, "code");
                            // User comes from the authentication state provider; its claims point
                            // back to their identity, which ToJson's reference handling serializes
                            // without failing.
                            __builder5.AddContent(21, AccountDebugBase.ToJson(User));
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(22, "\n            ");
                        __builder4.OpenComponent<global::MudBlazor.MudExpansionPanel>(23);
                        __builder4.AddAttribute(24, "Text", "Claims");
                        __builder4.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenElement(26, "pre");
                            __builder5.OpenElement(27, "code");
                            __builder5.AddContent(28, AccountDebugBase.ToJson(Claims));
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(29, "\n            ");
                        __builder4.OpenComponent<global::MudBlazor.MudExpansionPanel>(30);
                        __builder4.AddAttribute(31, "Text", "User data");
                        __builder4.AddAttribute(32, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenElement(33, "pre");
                            __builder5.OpenElement(34, "code");
                            // UserData is read for the stored token's user id, so it shows that
                            // user's remembered store choices.
                            __builder5.AddContent(35, AccountDebugBase.ToJson(UserData));
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
