using System;
using System.Runtime.CompilerServices;
using System.IO;

namespace Norbetec.Config
{
    public class ConfigurationManager
    {
        public string sConfigPath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationManager()
        {
            this.sConfigPath = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManagerCsts.J_SON_CONFIG_FILE_PATH;
        }

        /// <summary>
        /// Method that Loads Application Configuration Settings
        /// </summary>
        /// <returns>The loaded settings, or null when the config file is missing</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationItem LoadConfig()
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
                    ConfigurationItem oCongurationItem = Newtonsoft.Json.JsonConvert.DeserializeObject<ConfigurationItem>(sReturn);
                    return oCongurationItem;
                }
                // No config file, return null
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ConfigurationManagerCsts.GET_CONGIFURATION_SETTINGS_ERROR + ex.Message, ex);
            }
        }
        /// <summary>
        /// Save Configurationfile
        /// </summary>
        /// <returns>True when the file was written</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean SaveConfig(ConfigurationItem ConfigurationItem)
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
                using (TextWriter writer = File.CreateText(this.sConfigPath))
                {
                    writer.Write(sSerializedObject);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ConfigurationManagerCsts.SAVING_CONFIGURATION_FILE_ERROR + ex.Message, ex);
            }
        }
    }
}
