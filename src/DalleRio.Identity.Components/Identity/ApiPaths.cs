namespace DalleRio.Identity.Components
{
    /// <summary>
    /// Identity API paths of the PIN-validated pages; each posts with the PIN token in its header.
    /// </summary>
    public static class ApiPaths
    {
        public const string PinToken = "/auth/pin-token";
        public const string EmailLoginExecute = "/auth/email-login";
        public const string ResetPassword = "/auth/reset-password";
        public const string ChangePassword = "/auth/change-password";
        public const string XPinTokenHeader = "X-Pin-Token";
    }
}
