namespace DalleRio.Application.Authorization
{
    /// <summary>
    /// The token the identity API issues at login. It is sent as a bearer token until it expires;
    /// the refresh token then asks the API for a new one.
    /// </summary>
    public class ApplicationReferenceToken
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public Guid UserId { get; set; }
        public DateTimeOffset ExpiresAt { get; set; }

        public ReferenceTokenValidationResult Validate() => new(ExpiresAt > DateTimeOffset.UtcNow);
    }
}
