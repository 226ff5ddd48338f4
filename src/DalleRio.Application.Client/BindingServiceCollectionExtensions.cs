/*
 * Scans assemblies by reflection and registers each class marked with BindingAttribute under the
 * attribute's service type and lifetime.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio
{
    public static class BindingServiceCollectionExtensions
    {
        /// <summary>
        /// Registers every class of the given assemblies that carries a <see cref="BindingAttribute"/>.
        /// </summary>
        public static IServiceCollection AddBindings(this IServiceCollection services, params Assembly[] assemblies)
        {
            foreach (var type in assemblies.SelectMany(assembly => assembly.GetTypes()))
            {
                foreach (var binding in type.GetCustomAttributes<BindingAttribute>())
                {
                    // Add appends rather than replaces. A second binding for the same service type
                    // wins single resolutions, while IEnumerable resolutions get both.
                    services.Add(new ServiceDescriptor(binding.ServiceType, type, binding.Lifetime));
                }
            }

            return services;
        }
    }
}
