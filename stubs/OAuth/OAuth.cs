// Stand-in for the Google/Microsoft sign-in service (EVLEVAN.OAuth): it contacts nothing. Sign-in
// hands out a new token set at once, a refresh gives a new access token with a new expiry. Only
// the members the program calls are here.
using System;
using EVLEVAN.OAuth.Enums;
using EVLEVAN.OAuth.Events;

namespace EVLEVAN.OAuth.Enums
{
    /// <summary>
    /// One below the matching Norbetec.Config.Enums.EmailType (Office365 = 1, Google = 2).
    /// </summary>
    public enum OAuthType
    {
        Outlook,
        Google
    }
}

namespace EVLEVAN.OAuth.Events
{
    public class OAuthCompletedEventArgs : EventArgs
    {
        public OAuthCompletedEventArgs(OAuthTokens tokens)
        {
            Tokens = tokens;
        }

        public OAuthTokens Tokens { get; }
    }
}

namespace EVLEVAN.OAuth
{
    public class OAuthTokens
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTimeOffset ExpiryTime { get; set; }
    }

    public class OAuthFramework
    {
        public delegate void OAuthCompletedEventHandler(object sender, OAuthCompletedEventArgs e);

        public event OAuthCompletedEventHandler OAuthCompleted;

        /// <summary>
        /// Signs the account in and raises OAuthCompleted with a new token set.
        /// </summary>
        public void Authorize(OAuthType type)
        {
            OAuthCompleted?.Invoke(this, new OAuthCompletedEventArgs(NewTokens(type, Guid.NewGuid().ToString("N"))));
        }

        /// <summary>
        /// A new access token valid for one hour; null without a refresh token.
        /// </summary>
        public OAuthTokens RefreshToken(OAuthType type, string refreshToken)
        {
            return string.IsNullOrEmpty(refreshToken) ? null : NewTokens(type, refreshToken);
        }

        private static OAuthTokens NewTokens(OAuthType type, string refreshToken)
        {
            return new OAuthTokens
            {
                AccessToken = type + "." + Guid.NewGuid().ToString("N"),
                RefreshToken = refreshToken,
                ExpiryTime = DateTimeOffset.Now.AddHours(1)
            };
        }
    }
}
