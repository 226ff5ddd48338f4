/*
 * Asks for a reset link to be sent to an e-mail address, in the chosen language.
 */
using DalleRio.Application.Localization;

namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class SendPasswordResetLinkRequest
    {
        public string Email { get; set; }
        public SupportedLanguages EmailLanguage { get; set; }
    }
}
