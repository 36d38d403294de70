/*
 * Holds the application settings that ConfigManager writes to and reads from its JSON file. The
 * constructor starts every instance with an empty EmailOptions and an empty notice list. Clone
 * builds an independent copy by serializing this instance and reading it back.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Norbetec.Config.Enums;

namespace Norbetec.Config
{
    [Serializable]
    public class Settings
    {
        private string _databasePath;

        private string _username;

        private string _password;

        private EmailOptions _emailOptions;

        private List<NoticeOptions> _noticeOptions;

        public string DatabaseLocation
        {
            get
            {
                return this._databasePath;
            }
            set
            {
                this._databasePath = value;
            }
        }

        public string Username
        {
            get
            {
                return this._username;
            }
            set
            {
                this._username = value;
            }
        }

        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }

        public EmailOptions EmailOptions
        {
            get
            {
                return this._emailOptions;
            }
            set
            {
                this._emailOptions = value;
            }
        }

        public List<NoticeOptions> NoticeOptions
        {
            get
            {
                return this._noticeOptions;
            }
            set
            {
                this._noticeOptions = value;
            }
        }

        /// <summary>
        /// Web API or local database (SDK).
        /// </summary>
        public ConnectionType ConnectionType { get; set; }

        public string DatabaseName { get; set; }

        /// <summary>
        /// Json.NET calls this parameterless constructor when deserializing, so a file that omits
        /// the EmailOptions or NoticeOptions keys still yields non-null members.
        /// </summary>
        public Settings()
        {
            this.EmailOptions = new EmailOptions();
            this.NoticeOptions = new List<NoticeOptions>();
        }

        /// <summary>
        /// Deep copy made by a JSON round trip, like NoticeOptions.Clone, so a dialog can edit
        /// the copy and the caller keeps the original on cancel.
        /// </summary>
        public Settings Clone()
        {
            // Replace makes Json.NET build fresh EmailOptions and list instances for the copy
            // instead of filling in the ones the constructor just created.
            var settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };
            // Only values that Json.NET writes out are copied, so the result shares no object
            // references with this instance.
            return JsonConvert.DeserializeObject<Settings>(JsonConvert.SerializeObject(this), settings);
        }
    }
}
