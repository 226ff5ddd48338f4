namespace DalleRio.Application.Localization.Resources
{
    /// <summary>
    /// The shared texts of the components (SharedResource.resx), read through MudComponentBase.L.
    /// </summary>
    public class SharedResource
    {
    }
}
