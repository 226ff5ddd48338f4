using Microsoft.Extensions.DependencyInjection;

namespace DalleRio.Application.Events
{
    public static class ClientEventRoutingKeys
    {
        public static class User
        {
            public static class Store
            {
                public const string Selected = "user.store.selected";
            }
        }
    }

    public interface IEventService
    {
        /// <summary>
        /// Raised for each published event with its routing key and payload.
        /// </summary>
        event Action<string, object> Published;

        void Publish(string routingKey, object payload);
    }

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
