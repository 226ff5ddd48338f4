using Microsoft.Extensions.DependencyInjection;

namespace DalleRio
{
    /// <summary>
    /// Marks a class that <see cref="BindingServiceCollectionExtensions.AddBindings"/> registers
    /// under <see cref="ServiceType"/> with <see cref="Lifetime"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class BindingAttribute : Attribute
    {
        public BindingAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }

        public ServiceLifetime Lifetime { get; set; } = ServiceLifetime.Transient;
    }
}
