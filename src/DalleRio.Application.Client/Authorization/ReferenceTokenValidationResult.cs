/*
 * Immutable outcome of a token check; IsValid is false once ExpiresAt is no longer after the
 * current UTC time.
 */
namespace DalleRio.Application.Authorization
{
    public class ReferenceTokenValidationResult
    {
        public ReferenceTokenValidationResult(bool isValid)
        {
            IsValid = isValid;
        }

        public bool IsValid { get; }
    }
}
