/*
 * Ribbon and grid handlers that let the user edit, run, delete, copy and reorder the notices held
 * in Config.NoticeOptions, plus the main form's save/exit logic, version check, mail merge, e-mail
 * options and Windows service status display. Notice handlers map the focused grid row to a list
 * position, change the in-memory list, then call populateGrid and BindGrid so the grid reflects
 * the new order. List edits stay in memory until SaveAndExit writes Config through ConfigManager
 * and sets _saved, which FormClosing checks before letting the form close unprompted. Running a
 * notice does not execute it here; it only drops a file into ConfigManager.TriggerFolder.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using Norbetec.Config;
using Norbetec.Config.Enums;
using EVLEVAN.Logging;
using Norbetec.Components;
using Norbetec.Db;
using Norbetec.Db.Enums;
using Norbetec.Mail;
using EVLEVAN.OAuth;
using System.Text;
using Norbetec.License;
using System.Data;
using Norbetec.UI;
using System.ServiceProcess;
using Norbetec.Common;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using Norbetec.Localization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;

namespace Norbetec.Forms
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Opens the notice wizard on a clone of the focused notice and, when the wizard returns
        /// Yes, puts its result back at the same list position.
        /// </summary>
        private void EditNotice_Click(object sender, EventArgs e)
        {
            if (gridViewNotice.FocusedRowHandle < 0)
            {
                return;
            }

            using (AddNoticeForm wizard = new AddNoticeForm())
            {
                wizard.InitialDirectory = ActManager.Instance.GetTemplatesFolder();

                int rowHandle = gridViewNotice.FocusedRowHandle;
                // The list position comes from the row's "ID" column, not from the row handle.
                int index = int.Parse(gridViewNotice.GetDataRow(rowHandle)["ID"].ToString());

                // Cloning means a cancelled wizard leaves the stored notice untouched.
                NoticeOptions options = Config.NoticeOptions[index].Clone();
                // Legacy notices are opened as e-mail notices, so saving from the wizard converts them
                // to that type.
                if (options.IsLegacy)
                {
                    options.NoticeType = NoticeType.EmailNotice;
                }

                wizard.SetNoticeOptions(options);

                if (wizard.ShowDialog() == DialogResult.Yes)
                {
                    try
                    {
                        // Removing and then inserting at the same index replaces the notice in
                        // place, so its order in the list is kept.
                        Config.NoticeOptions.RemoveAt(index);
                        Config.NoticeOptions.Insert(index, wizard.GetNoticeOptions());
                        populateGrid();
                        BindGrid();
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Requests a run of the focused notice by writing a trigger file rather than executing the
        /// notice in this process.
        /// </summary>
        private void RunNotice_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridViewNotice.FocusedRowHandle < 0)
                {
                    return;
                }

                int index = gridViewNotice.GetDataSourceRowIndex(gridViewNotice.FocusedRowHandle);

                if (XtraMessageBox.Show("Run the notice '" + Config.NoticeOptions[index].Name + "'?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                if (!Directory.Exists(ConfigManager.TriggerFolder))
                {
                    Directory.CreateDirectory(ConfigManager.TriggerFolder);
                }

                List<NoticeOptions> notices = Config.NoticeOptions;
                // The file is named with the current tick count and holds only the notice name, in
                // UTF-8, so each request produces a separate file.
                File.WriteAllText(ConfigManager.TriggerFolder + "\\" + DateTime.Now.Ticks.ToString(), notices[index].Name, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The deletion only changes the in-memory list; it reaches disk only when the
        /// configuration is saved.
        /// </summary>
        private void DeleteNotice_Click(object sender, EventArgs e)
        {
            if (gridViewNotice.FocusedRowHandle < 0)
            {
                return;
            }

            int index = gridViewNotice.GetDataSourceRowIndex(gridViewNotice.FocusedRowHandle);

            if (XtraMessageBox.Show("Delete the notice '" + Config.NoticeOptions[index].Name + "'?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            Config.NoticeOptions.RemoveAt(index);
            populateGrid();
            BindGrid();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// _saved is set only by SaveAndExit, so any other close asks first; answering No cancels
        /// the close and keeps the form open.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_saved)
            {
                if (XtraMessageBox.Show("Exit without saving changes?", Strings.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// _saved must be set before Close so that FormClosing does not ask for confirmation again.
        /// </summary>
        private void SaveAndExit_Click(object sender, EventArgs e)
        {
            try
            {
                new ConfigManager().Save(Config);
                _saved = true;
                Close();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Error saving configuration: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With an API connection, warns when the database version is below the minimum; a version
        /// string that Version.Parse cannot read throws and is shown by the catch.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                if (ActManager.Instance.ConnectionType == ActConnectionType.Api)
                {
                    Version databaseVersion = Version.Parse(ActManager.Instance.DatabaseVersion);
                    Version minimumVersion = new Version(1, 1, 596, 1);
                    if (databaseVersion < minimumVersion)
                    {
                        XtraMessageBox.Show(Strings.ActVersionNotSupported + minimumVersion?.ToString(), Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CopyNotice_Click(object sender, EventArgs e)
        {
            if (gridViewNotice.FocusedRowHandle < 0)
            {
                return;
            }

            int index = gridViewNotice.GetDataSourceRowIndex(gridViewNotice.FocusedRowHandle);
            // The copy is disabled and appended to the end of the list, so it does not take the
            // original's position.
            NoticeOptions copy = Config.NoticeOptions[index].Clone();
            copy.NoticeEnabled = false;
            copy.Name = "Copy of " + copy.Name;
            Config.NoticeOptions.Add(copy);
            populateGrid();
            BindGrid();
        }

        private void MoveNoticeUp_Click(object sender, EventArgs e)
        {
            if (gridViewNotice.FocusedRowHandle < 0)
            {
                return;
            }

            // Index 0 is already first. Example with [A, B, C] and C focused (index 2): RemoveAt
            // gives [A, B], Insert at 1 gives [A, C, B].
            int index = gridViewNotice.GetDataSourceRowIndex(gridViewNotice.FocusedRowHandle);
            if (index == 0)
            {
                return;
            }

            if (Config.NoticeOptions.Count > 1)
            {
                NoticeOptions notice = Config.NoticeOptions[index];
                Config.NoticeOptions.RemoveAt(index);
                Config.NoticeOptions.Insert(index - 1, notice);
                populateGrid();
                BindGrid();
            }
        }

        private void MoveNoticeDown_Click(object sender, EventArgs e)
        {
            if (gridViewNotice.FocusedRowHandle < 0)
            {
                return;
            }

            // The last index cannot move down. Example with [A, B, C] and A focused (index 0):
            // RemoveAt gives [B, C], Insert at 1 gives [B, A, C].
            int index = gridViewNotice.GetDataSourceRowIndex(gridViewNotice.FocusedRowHandle);
            if (index == Config.NoticeOptions.Count - 1)
            {
                return;
            }

            if (Config.NoticeOptions.Count > 1)
            {
                NoticeOptions notice = Config.NoticeOptions[index];
                Config.NoticeOptions.RemoveAt(index);
                Config.NoticeOptions.Insert(index + 1, notice);
                populateGrid();
                BindGrid();
            }
        }

        /// <summary>
        /// Loads sample data and the table/field list while a wait form is shown, then opens the
        /// mail merge designer.
        /// </summary>
        private void MailMerge_Click(object sender, EventArgs e)
        {
            WaitFormHelper.Show(this);
            try
            {
                DataTable data = ActManager.Instance.GetSampleData();
                using (MailMergeForm mailMergeForm = new MailMergeForm("MailMerge"))
                {
                    mailMergeForm.DataSource = data;
                    mailMergeForm.TablesAndFields = ActManager.Instance.GenerateTablesAndFieldsList();
                    // The wait form is closed before ShowDialog so it is gone while the modal
                    // designer is open; the finally block closes it when an exception skips this
                    // line.
                    WaitFormHelper.Close();
                    mailMergeForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Strings.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                WaitFormHelper.Close();
            }
        }

        private void About_Click(object sender, EventArgs e)
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog();
            }
        }

        /// <summary>
        /// E-mail options are saved to disk straight away when the dialog returns Yes, separately
        /// from the Save and Exit path, and _saved is not changed.
        /// </summary>
        private void EmailOptions_Click(object sender, EventArgs e)
        {
            using EmailOptionsForm emailOptionsForm = new EmailOptionsForm();
            emailOptionsForm.EmailOptions = Config.EmailOptions;

            if (emailOptionsForm.ShowDialog() != DialogResult.Yes)
            {
                return;
            }

            try
            {
                ConfigManager configManager = new ConfigManager();
                Config.EmailOptions = emailOptionsForm.EmailOptions;
                configManager.Save(Config);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the status label colour and the start/stop button to match the service state; a
        /// missing service is shown as stopped and the label text is left as it was.
        /// </summary>
        private void UpdateServiceStatus()
        {
            // Checked first because ServiceController.Status throws for a service that is not
            // installed.
            if (!ServiceExists(_serviceName))
            {
                SetServiceStopped();
                return;
            }

            ServiceController controller = new ServiceController(_serviceName);

            // StopPending counts as stopped; every other status, including StartPending and
            // Paused, shows the Stop button.
            if (controller.Status == ServiceControllerStatus.Stopped || controller.Status == ServiceControllerStatus.StopPending)
            {
                SetServiceStopped();
            }
            else
            {
                SetServiceRunning();
            }

            // The label shows the raw enum name, such as "Running" or "StopPending".
            lblServiceStatus.Text = controller.Status.ToString();
        }

        private void SetServiceRunning()
        {
            lblServiceStatus.ForeColor = Color.Green;
            btnStartStop.ImageOptions.Image = Properties.Resources.StopService;
            btnStartStop.Text = Strings.StopService;
        }

        private void SetServiceStopped()
        {
            lblServiceStatus.ForeColor = Color.Red;
            btnStartStop.ImageOptions.Image = Properties.Resources.StartService;
            btnStartStop.Text = Strings.StartService;
        }

        /// <summary>
        /// Scans all installed services for an exact, case-sensitive match on the service name.
        /// </summary>
        private bool ServiceExists(string serviceName)
        {
            ServiceController[] services = ServiceController.GetServices();
            for (int i = 0; i < services.Length; i++)
            {
                if (services[i].ServiceName == serviceName)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
