namespace DalleRio.Identity.Components.Mud.Pin
{
    /// <summary>
    /// What EmailPinValidationLayout cascades to its page once the PIN was right.
    /// </summary>
    public class PinResult
    {
        public PinToken PinToken { get; set; }
    }
}
