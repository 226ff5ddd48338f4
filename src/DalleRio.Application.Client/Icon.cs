/*
 * Maps icon names to MudBlazor material icon constants. Because they are const, they work in
 * attributes and switch cases; each offers only a Solid variant.
 */
using MudBlazor;

namespace DalleRio.Application.Client
{
    /// <summary>
    /// The icons the components name, drawn with MudBlazor's material icons.
    /// </summary>
    public static class Icon
    {
        public static class ChevronLeft
        {
            public const string Solid = Icons.Material.Filled.ChevronLeft;
        }

        /// <summary>
        /// The name differs from the material name here, as in DeleteLeft and SignInAlt, so look up
        /// the material name when changing a glyph.
        /// </summary>
        public static class ArrowRightFromBracket
        {
            public const string Solid = Icons.Material.Filled.Logout;
        }

        public static class DeleteLeft
        {
            public const string Solid = Icons.Material.Filled.Backspace;
        }

        public static class SignInAlt
        {
            public const string Solid = Icons.Material.Filled.Login;
        }
    }
}
