using System.IO;
using Newtonsoft.Json;

namespace Norbetec.Config
{
    /// <summary>
    /// Keeps the mail account's sign-in tokens in a JSON file beside the settings file.
    /// </summary>
    public class TokenManager
    {
        private readonly string _path = Path.Combine(ConfigurationManagerConstants.CONFIG_FOLDER, ConfigurationManagerConstants.TOKEN_FILE_PATH);

        /// <summary>
        /// Returns null when no tokens were saved yet.
        /// </summary>
        public OAuthTokens LoadConfig()
        {
            return File.Exists(_path) ? JsonConvert.DeserializeObject<OAuthTokens>(File.ReadAllText(_path)) : null;
        }

        public void SaveConfig(OAuthTokens tokens)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonConvert.SerializeObject(tokens));
        }

        // The names the e-mail options dialog uses.
        public OAuthTokens GetOAuthTokens() { return LoadConfig(); }
        public void SaveOAuthTokens(OAuthTokens tokens) { SaveConfig(tokens); }
    }
}
