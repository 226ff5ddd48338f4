/*
 * Extension methods that can be called on a null receiver, since an extension call doesn't
 * dereference it, giving readable null and empty checks.
 */
namespace DalleRio
{
    public static class NullExtensions
    {
        public static bool IsNull(this object value) => value is null;

        public static bool IsNotNull(this object value) => value is not null;

        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        public static bool IsNotNullOrWhiteSpace(this string value) => !string.IsNullOrWhiteSpace(value);

        public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

        /// <summary>
        /// Any() reads at most one element, so a lazy sequence starts enumerating here.
        /// </summary>
        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> values) => values is not null && values.Any();
    }
}
