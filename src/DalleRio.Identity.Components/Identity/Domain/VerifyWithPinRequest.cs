/*
 * Carries only the PIN for the verify-pin endpoint.
 */
namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class VerifyWithPinRequest
    {
        public string Pin { get; set; }
    }
}
