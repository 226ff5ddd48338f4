using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace DalleRio
{
    /// <summary>
    /// Marks a class that <see cref="BindingServiceCollectionExtensions.AddBindings"/> registers
    /// under <see cref="ServiceType"/> with <see cref="Lifetime"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class BindingAttribute(Type serviceType) : Attribute
    {
        public Type ServiceType { get; } = serviceType;

        public ServiceLifetime Lifetime { get; set; } = ServiceLifetime.Transient;
    }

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
                    services.Add(new ServiceDescriptor(binding.ServiceType, type, binding.Lifetime));
                }
            }

            return services;
        }
    }
}
