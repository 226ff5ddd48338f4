
/*
 * Exposes a settable async callback for handling an invalid reference token.
 */
namespace DalleRio.Identity.Components.Login.Services
{
    public interface IIdentityModalBridge
    {
        Func<Task> HandleInvalidReferenceToken { get; set; }
    }
}
