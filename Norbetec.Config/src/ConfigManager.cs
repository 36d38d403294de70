using System;
using System.IO;
using Norreren.Utilities;

namespace Norbetec.Config
{
    public class ConfigManager
    {
        public string sConfigPath;

        public ConfigManager()
        {
            this.sConfigPath = Path.Combine(ConfigurationManagerConstants.CONFIG_FOLDER, ConfigurationManagerConstants.JSON_CONFIG_FILE_PATH);
        }

        /// <summary>
        /// Method that Loads Application Configuration Settings
        /// </summary>
        /// <returns>The loaded settings, or null when the config file is missing</returns>
        public Settings Load()
        {
            try
            {
                //Checks if Config File is present
                if (File.Exists(this.sConfigPath))
                {
                    string sReturn = "";
                    using (StreamReader sr = new StreamReader(this.sConfigPath, System.Text.Encoding.UTF8))
                    {
                        String line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            sReturn += line;
                        }
                    }
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<Settings>(sReturn);
                }
                // No config file, return null
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ConfigurationManagerConstants.GET_CONGIFURATION_SETTINGS_ERROR + ex.Message, ex);
            }
        }
        /// <summary>
        /// Save Configurationfile
        /// </summary>
        /// <returns>True when the file was written</returns>
        public Boolean Save(Settings ConfigurationItem)
        {
            try
            {
                //Transforms class to JSON string
                string sSerializedObject = Newtonsoft.Json.JsonConvert.SerializeObject(ConfigurationItem);

                // Check if Config File exist, if so we delete it to create a new one
                if (File.Exists(this.sConfigPath))
                {
                    // If file found, delete it    
                    File.Delete(this.sConfigPath);
                }

                // Write JSON string to config file
                Directory.CreateDirectory(Path.GetDirectoryName(this.sConfigPath));
                using (TextWriter writer = File.CreateText(this.sConfigPath))
                {
                    writer.Write(sSerializedObject);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ConfigurationManagerConstants.SAVING_CONFIGURATION_FILE_ERROR + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as Save.
        /// </summary>
        public Boolean SaveConfiguration(Settings settings)
        {
            return Save(settings);
        }

        /// <summary>
        /// The manual-run folder: the desktop program writes one file per run request there (the
        /// file holds the notice name) and the service runs and deletes them.
        /// </summary>
        public static string TriggerFolder
        {
            get { return Path.Combine(ConfigurationManagerConstants.CONFIG_FOLDER, ConfigurationManagerConstants.TRIGGER_FOLDER); }
        }

        /// <summary>
        /// Encrypts a password for the settings file (SimpleAES, three digits per byte).
        /// </summary>
        public static string Encrypt(string plainText)
        {
            return new SimpleAES().EncryptToString(plainText);
        }

        /// <summary>
        /// Reverses Encrypt; an empty or null text gives an empty string.
        /// </summary>
        public static string Decrypt(string encryptedText)
        {
            return new SimpleAES().DecryptString(encryptedText);
        }
    }
}
