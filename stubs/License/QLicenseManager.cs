// Stand-in for the licence manager, which talks to the licence server. There is no licence server
// here, so this stand-in always refuses: the licence is not activated and not a trial, it holds no
// key, and its expiry date is valid and lies before any date it is checked against. No key, setting
// or date makes it pass.
using System;

namespace Norbetec.License
{
    public class QLicenseManager
    {
        public delegate void LicenseDeletedEventHandler(object sender, EventArgs e);

        private static readonly QLicenseManager instance = new QLicenseManager();

        public static QLicenseManager GetInstance
        {
            get { return instance; }
        }

        public event LicenseDeletedEventHandler LicenseDeleted;

        public bool IsActivated
        {
            get { return false; }
        }

        public bool IsTrial
        {
            get { return false; }
        }

        public bool IsLicenseExpirationDateValid
        {
            get { return true; }
        }

        public DateTime LicenseExpirationDate
        {
            get { return DateTime.MinValue; }
        }

        public string LicenseKey
        {
            get { return string.Empty; }
        }

        public string LicensePrefix
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The licence server would be reached here; without one there is nothing to load.
        /// </summary>
        public void Initialize()
        {
        }

        public void ShowActivationWindow()
        {
            throw new InvalidOperationException("Activation needs the licence server, which is not available.");
        }

        /// <summary>
        /// Removes the licence from this computer and tells the subscribers it is gone.
        /// </summary>
        public void Unregister()
        {
            LicenseDeleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
