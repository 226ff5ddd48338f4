using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Events
{
    /// <summary>
    /// Events of one user's session, handed to whoever listens.
    /// </summary>
    [Binding(typeof(IEventService), Lifetime = ServiceLifetime.Scoped)]
    public class EventService : IEventService
    {
        public event Action<string, object> Published;

        public void Publish(string routingKey, object payload) => Published?.Invoke(routingKey, payload);
    }
}
