// The helpers the razor compiler writes beside a compiled component for the generic components it
// places (component plus attributes in the order the calls pass them). EmailLogin.cs,
// ForgotPassword.cs, PinLogin.cs and ResetPassword.cs call them.
#pragma warning disable ASP0006
using System.Linq.Expressions;
using DalleRio.Application.Client.Components.Mud.Form;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace __Blazor.DalleRio.Identity.Components.Login
{
    /// <summary>
    /// Holds the two ApplicationMudForm builders that EmailLogin, ForgotPassword and ResetPassword
    /// inherit. Each page's TypeInference class therefore exposes the same form calls.
    /// </summary>
    internal class FormTypeInference
    {
        /// <summary>
        /// Opens ApplicationMudForm&lt;TModel&gt; with TModel inferred from the model argument, so
        /// callers never name the type. Each attribute is written at the sequence number passed
        /// beside it. This overload alone sets OnFormSubmitted.
        /// </summary>
        public static void CreateApplicationMudForm_0<TModel>(RenderTreeBuilder __builder, int seq, int __seq0, TModel __arg0, int __seq1, EventCallback __arg1, int __seq2, bool __arg2, int __seq3, bool __arg3, int __seq4, bool __arg4, int __seq5, RenderFragment<TModel> __arg5)
        {
            // Attribute frames must come right after the component is opened, and CloseComponent
            // below ends the component, so these steps must stay in this order.
            __builder.OpenComponent<ApplicationMudForm<TModel>>(seq);
            __builder.AddAttribute(__seq0, "Model", __arg0);
            __builder.AddAttribute(__seq1, "OnFormSubmitted", __arg1);
            __builder.AddAttribute(__seq2, "Submit", __arg2);
            __builder.AddAttribute(__seq3, "Cancel", __arg3);
            __builder.AddAttribute(__seq4, "Delete", __arg4);
            __builder.AddAttribute(__seq5, "ChildContent", __arg5);
            __builder.CloseComponent();
        }

        /// <summary>
        /// The same form without an OnFormSubmitted callback. The overloads differ only by
        /// parameter list, and the RenderFragment&lt;TModel&gt; child content must agree with the
        /// model's type.
        /// </summary>
        public static void CreateApplicationMudForm_0<TModel>(RenderTreeBuilder __builder, int seq, int __seq0, TModel __arg0, int __seq1, bool __arg1, int __seq2, bool __arg2, int __seq3, bool __arg3, int __seq4, RenderFragment<TModel> __arg4)
        {
            __builder.OpenComponent<ApplicationMudForm<TModel>>(seq);
            __builder.AddAttribute(__seq0, "Model", __arg0);
            __builder.AddAttribute(__seq1, "Submit", __arg1);
            __builder.AddAttribute(__seq2, "Cancel", __arg2);
            __builder.AddAttribute(__seq3, "Delete", __arg3);
            __builder.AddAttribute(__seq4, "ChildContent", __arg4);
            __builder.CloseComponent();
        }
    }
}

namespace __Blazor.DalleRio.Identity.Components.Login.EmailLogin
{
    /// <summary>
    /// Adds nothing of its own: EmailLogin uses only the inherited form builders.
    /// </summary>
    internal class TypeInference : FormTypeInference;
}

namespace __Blazor.DalleRio.Identity.Components.Login.ForgotPassword
{
    /// <summary>
    /// ForgotPassword gets the form builders plus one text field.
    /// </summary>
    internal class TypeInference : FormTypeInference
    {
        /// <summary>
        /// T is inferred jointly from the For expression, Value and ValueChanged, which must agree;
        /// for example, an Expression&lt;Func&lt;string&gt;&gt; makes a MudTextField&lt;string&gt;.
        /// </summary>
        public static void CreateMudTextField_1<T>(RenderTreeBuilder __builder, int seq, int __seq0, InputType __arg0, int __seq1, string __arg1, int __seq2, Expression<Func<T>> __arg2, int __seq3, T __arg3, int __seq4, EventCallback<T> __arg4)
        {
            __builder.OpenComponent<MudTextField<T>>(seq);
            __builder.AddAttribute(__seq0, "InputType", __arg0);
            __builder.AddAttribute(__seq1, "Placeholder", __arg1);
            __builder.AddAttribute(__seq2, "For", __arg2);
            __builder.AddAttribute(__seq3, "Value", __arg3);
            __builder.AddAttribute(__seq4, "ValueChanged", __arg4);
            __builder.CloseComponent();
        }
    }
}

namespace __Blazor.DalleRio.Identity.Components.Login.PinLogin
{
    /// <summary>
    /// Static and not derived from FormTypeInference, so PinLogin reaches only this text field
    /// builder.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// autocomplete arrives as object and is added under its lowercase name. Value and
        /// ValueChanged bind the field to T.
        /// </summary>
        public static void CreateMudTextField_0<T>(RenderTreeBuilder __builder, int seq, int __seq0, Variant __arg0, int __seq1, Margin __arg1, int __seq2, EventCallback<KeyboardEventArgs> __arg2, int __seq3, object __arg3, int __seq4, string __arg4, int __seq5, T __arg5, int __seq6, EventCallback<T> __arg6)
        {
            __builder.OpenComponent<MudTextField<T>>(seq);
            __builder.AddAttribute(__seq0, "Variant", __arg0);
            __builder.AddAttribute(__seq1, "Margin", __arg1);
            __builder.AddAttribute(__seq2, "OnKeyDown", __arg2);
            __builder.AddAttribute(__seq3, "autocomplete", __arg3);
            __builder.AddAttribute(__seq4, "Class", __arg4);
            __builder.AddAttribute(__seq5, "Value", __arg5);
            __builder.AddAttribute(__seq6, "ValueChanged", __arg6);
            __builder.CloseComponent();
        }
    }
}

namespace __Blazor.DalleRio.Identity.Components.Login.ResetPassword
{
    /// <summary>
    /// ResetPassword adds two password field builders on top of the inherited forms.
    /// </summary>
    internal class TypeInference : FormTypeInference
    {
        /// <summary>
        /// Differs from CreateMudTextField_2 only by the Validation attribute at __seq6. The
        /// remaining pairs shift down by one when handed to the helper, so __seq7 through __seq12
        /// here become the helper's __seq6 through __seq11.
        /// </summary>
        public static void CreateMudTextField_1<T>(RenderTreeBuilder __builder, int seq, int __seq0, InputType __arg0, int __seq1, string __arg1, int __seq2, string __arg2, int __seq3, bool __arg3, int __seq4, Expression<Func<T>> __arg4, int __seq5, bool __arg5, int __seq6, object __arg6, int __seq7, Adornment __arg7, int __seq8, string __arg8, int __seq9, EventCallback<MouseEventArgs> __arg9, int __seq10, string __arg10, int __seq11, T __arg11, int __seq12, EventCallback<T> __arg12)
        {
            __builder.OpenComponent<MudTextField<T>>(seq);
            __builder.AddAttribute(__seq6, "Validation", __arg6);
            // Each value keeps its own sequence number, so Validation keeps __seq6 even though it
            // is written before the __seq0 attribute.
            AddPasswordFieldAttributes(__builder, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq7, __arg7, __seq8, __arg8, __seq9, __arg9, __seq10, __arg10, __seq11, __arg11, __seq12, __arg12);
            __builder.CloseComponent();
        }

        /// <summary>
        /// The same password field without a Validation attribute.
        /// </summary>
        public static void CreateMudTextField_2<T>(RenderTreeBuilder __builder, int seq, int __seq0, InputType __arg0, int __seq1, string __arg1, int __seq2, string __arg2, int __seq3, bool __arg3, int __seq4, Expression<Func<T>> __arg4, int __seq5, bool __arg5, int __seq6, Adornment __arg6, int __seq7, string __arg7, int __seq8, EventCallback<MouseEventArgs> __arg8, int __seq9, string __arg9, int __seq10, T __arg10, int __seq11, EventCallback<T> __arg11)
        {
            __builder.OpenComponent<MudTextField<T>>(seq);
            AddPasswordFieldAttributes(__builder, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq6, __arg6, __seq7, __arg7, __seq8, __arg8, __seq9, __arg9, __seq10, __arg10, __seq11, __arg11);
            __builder.CloseComponent();
        }

        // InputType, Placeholder, Label, FullWidth, For, Required, Adornment, AdornmentIcon,
        // OnAdornmentClick, AdornmentAriaLabel and the bound value, as both password fields pass them.
        private static void AddPasswordFieldAttributes<T>(RenderTreeBuilder __builder, int __seq0, InputType __arg0, int __seq1, string __arg1, int __seq2, string __arg2, int __seq3, bool __arg3, int __seq4, Expression<Func<T>> __arg4, int __seq5, bool __arg5, int __seq6, Adornment __arg6, int __seq7, string __arg7, int __seq8, EventCallback<MouseEventArgs> __arg8, int __seq9, string __arg9, int __seq10, T __arg10, int __seq11, EventCallback<T> __arg11)
        {
            // Writes only attribute frames, so the caller must have opened the component first and
            // must close it afterwards, as both callers do.
            __builder.AddAttribute(__seq0, "InputType", __arg0);
            __builder.AddAttribute(__seq1, "Placeholder", __arg1);
            __builder.AddAttribute(__seq2, "Label", __arg2);
            __builder.AddAttribute(__seq3, "FullWidth", __arg3);
            __builder.AddAttribute(__seq4, "For", __arg4);
            __builder.AddAttribute(__seq5, "Required", __arg5);
            __builder.AddAttribute(__seq6, "Adornment", __arg6);
            __builder.AddAttribute(__seq7, "AdornmentIcon", __arg7);
            __builder.AddAttribute(__seq8, "OnAdornmentClick", __arg8);
            __builder.AddAttribute(__seq9, "AdornmentAriaLabel", __arg9);
            // Value and ValueChanged together form the two-way binding; ValueChanged receives each
            // new T the field produces.
            __builder.AddAttribute(__seq10, "Value", __arg10);
            __builder.AddAttribute(__seq11, "ValueChanged", __arg11);
        }
    }
}
