/*
 * Routing keys for IEventService.Publish, nested so that each class name mirrors one dot-separated
 * segment.
 */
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
}
