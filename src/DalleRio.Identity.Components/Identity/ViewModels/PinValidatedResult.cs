using DalleRio.Application.Authorization;

namespace DalleRio.Identity.ViewModels
{
    /// <summary>
    /// A PIN-validated page's answer: the new reference token when it succeeded, else the errors
    /// (their messages are localizer keys).
    /// </summary>
    public class PinValidatedResult
    {
        public bool Succeeded { get; set; }
        public ApplicationReferenceToken ReferenceToken { get; set; }
        public List<PinValidatedResultError> Errors { get; set; } = [];
    }
}
