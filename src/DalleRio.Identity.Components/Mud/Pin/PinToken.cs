/*
 * Carries the PIN token string that the password pages send as a header.
 */
namespace DalleRio.Identity.Components.Mud.Pin
{
    public class PinToken
    {
        public string Token { get; set; }
    }
}
