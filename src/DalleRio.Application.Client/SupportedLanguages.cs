/*
 * The languages the application supports, listed as Bs and En.
 */
namespace DalleRio.Application.Localization
{
    public enum SupportedLanguages
    {
        Bs,
        En
    }
}
