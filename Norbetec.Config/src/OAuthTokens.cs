using System;

namespace Norbetec.Config
{
    /// <summary>
    /// Sign-in tokens of the Google or Outlook mail account.
    /// </summary>
    public class OAuthTokens
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTimeOffset ExpiryTime { get; set; }
    }
}
