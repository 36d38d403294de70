using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace Norbetec.Config
{
    [Serializable]
    public class ConfigurationItem
    {
        private string _databasePath;

        private string _username;

        private string _password;

        private EmailOptions _emailOptions;

        private List<NoticeSettings> _noticeOptions;

        public string DatabasePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._databasePath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._databasePath = value;
            }
        }

        public string Username
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._username;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._username = value;
            }
        }

        public string Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._password;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._password = value;
            }
        }

        public EmailOptions EmailOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._emailOptions;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._emailOptions = value;
            }
        }

        public List<NoticeSettings> NoticeOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._noticeOptions;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._noticeOptions = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationItem()
        {
            this.EmailOptions = new EmailOptions();
            this.NoticeOptions = new List<NoticeSettings>();
        }
    }
}
