using System;
using System.Text.RegularExpressions;
using DevExpress.XtraBars;
using Norbetec.Config;

namespace Norbetec.Forms
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // Set once the settings are saved on the way out, so closing does not ask again.
        bool _saved;
        // What "All" set last: each click of it sets every notice to the other mode.
        bool _allAuto;

        /// <summary>
        /// Writes the settings to the settings file, where the service reads them.
        /// </summary>
        private void SaveSettings()
        {
            new ConfigManager().Save(Config);
        }

        /// <summary>
        /// Rebuild the rows from Config.NoticeOptions and bind them again.
        /// </summary>
        private void RefreshGrid()
        {
            populateGrid();
            BindGrid();
        }

        /// <summary>
        /// Show only the notices whose name holds the search text. The filter keeps every row in
        /// the table, so a row's data-source index is still its place in Config.NoticeOptions.
        /// </summary>
        private void Search()
        {
            string text = Regex.Replace(txtSearch.Text.Replace("'", "''"), @"[\[\]*%]", "[$0]");
            bindingSource.Filter = text.Length == 0 ? null : "Name LIKE '%" + text + "%'";
        }

        /// <summary>
        /// An automatic notice is run by the service on its own; a manual one only when asked.
        /// </summary>
        private void SetNoticeAuto(NoticeOptions notice, bool auto)
        {
            notice.NoticeEnabled = auto;
        }

        /// <summary>
        /// Before the auto/manual menu opens: the commands for the selected notices are offered
        /// only while a notice is focused.
        /// </summary>
        private void EnableMenuItems(PopupMenu menu)
        {
            bool focused = gridViewNotice.FocusedRowHandle >= 0;
            barButtonItem2.Enabled = focused;
            barButtonItem3.Enabled = focused;
        }

        /// <summary>
        /// Show the service status. Where the service cannot be asked (Mono has no service
        /// control) it shows as stopped, with the reason as its status.
        /// </summary>
        private void UpdateStatus()
        {
            try
            {
                UpdateServiceStatus();
            }
            catch (Exception ex)
            {
                SetServiceStopped();
                lblServiceStatus.Text = ex.Message;
            }
        }
    }
}
