namespace DalleRio.Application.Events
{
    public interface IEventService
    {
        /// <summary>
        /// Raised for each published event with its routing key and payload.
        /// </summary>
        event Action<string, object> Published;

        void Publish(string routingKey, object payload);
    }
}
