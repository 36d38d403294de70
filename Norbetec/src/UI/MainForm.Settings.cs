/*
 * Backs the main form's start-up, exit, about and notice-settings handlers. Each notice handler
 * changes Configuration.NoticeOptions in place and then calls LoadNoticeRows and
 * ConfigureGridColumns to rebuild the grid, so the list and the grid rows stay in the same order.
 * SaveSettings copies the text boxes into Configuration, saves it through ConfigManager, sets
 * IsInitialized and closes the form. ConfirmAndClose reads that same IsInitialized flag when the
 * form is closing.
 */
using Norreren.Utilities;
using Norbetec.CTM;
using Norbetec.Config;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Norbetec.UI
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Start-up & Exit

        /// <summary>
        /// Builds a map from table name to field names: "Contacts" and "Opportunities" first, then
        /// each custom table keyed by its DisplayName. If any lookup fails, or two tables share a
        /// key (Dictionary.Add throws), an error box is shown and the entries added so far are
        /// returned.
        /// </summary>
        Dictionary<string, List<string>> BuildTableFieldMap(CustomTableManager ctm)
        {
            var dict = new Dictionary<string, List<string>>();

            try
            {
                List<CustomTableObject> list = ctm.GetAllCustomTables();

                list.Insert(0, new CustomTableObject() { Name = "Contacts", DisplayName = "Contacts" });
                list.Insert(0, new CustomTableObject() { Name = "Opportunities", DisplayName = "Opportunities" });

                List<string> contactFields = ctm.GetContactFields();
                List<string> oppFields = ctm.GetOppFields();

                dict.Add("Contacts", contactFields);
                dict.Add("Opportunities", oppFields);

                foreach (CustomTableObject obj in list)
                {
                    // Case-insensitive check, so the two inserted entries are skipped because
                    // their fields were already added above. A custom table named "CONTACTS" would
                    // also be skipped.
                    if (obj.Name.ToLower() != "contacts" && obj.Name.ToLower() != "opportunities")
                    {
                        List<string> fields = ctm.GetAllFieldsByTableName(obj.Name);

                        dict.Add(obj.DisplayName, new List<string>());

                        foreach (string field in fields)
                        {
                            dict[obj.DisplayName].Add(field);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to get contact and opportunity fields.\r\n\r\nRaw Error: " + ex.Message, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return dict;
        }
        /// <summary>
        /// Asks before closing only while IsInitialized is false. Answering anything but Yes sets
        /// e.Cancel, which keeps the form open.
        /// </summary>
        void ConfirmAndClose(object sender, FormClosingEventArgs e)
        {
            if (!IsInitialized)
            {
                if (MessageBox.Show("A background maintenance task is currently running. Are you sure you want to shut down?", Assembly.GetExecutingAssembly().GetName().Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }
        void SaveSettings(object sender, EventArgs e)
        {
            try
            {
                SetDatabasePath(Configuration, FilePathTextBox.Text);
                SetUsername(Configuration, ValueTextBox.Text);
                // The password is stored encrypted with a new SimpleAES instance, never as plain
                // text from the box.
                SetPassword(Configuration, EncryptText(new SimpleAES(), PasswordTextBox.Text));

                ConfigManager.Save(Configuration);

                // Set before Close, so when ConfirmAndClose handles this close it finds
                // IsInitialized true and does not prompt. If Save throws, this line and Close are
                // skipped and the form stays open, though Configuration already holds the new
                // values.
                IsInitialized = true;

                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to persist configurations.\r\n\r\nRaw Error: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region General Tab

        void ShowAboutForm(object sender, EventArgs e)
        {
            var aboutForm = new AboutForm();

            aboutForm.ShowDialog();
        }
        void DoNothing(object sender, EventArgs e)
        {

        }

        #endregion

        #region Settings Tab

        /// <summary>
        /// Duplicates the notice behind the first selected cell and appends the copy to the end of
        /// the list. The copy is deactivated and its name gets a prefix.
        /// </summary>
        void AddNoticeOption(object sender, EventArgs e)
        {
            if (noticeGrid.SelectedCells.Count <= 0) return;

            int row = noticeGrid.SelectedCells[0].RowIndex;
            // The list index comes from a cell of the selected row rather than from the row
            // position. For example, a cell holding "2" clones NoticeOptions[2].
            int i = int.Parse(noticeGrid.Rows[row].Cells[ResourceKeys.Lookup.Resolve(3580)].Value.ToString());

            var setting = (NoticeSettings)CloneNoticeSettings(Configuration.NoticeOptions[i]);

            ManageNoticeActivation(setting, false);
            SetNoticeName(setting, ResourceKeys.Lookup.Resolve(38624) + GetNoticeName(setting));

            Configuration.NoticeOptions.Add(setting);

            LoadNoticeRows();
            ConfigureGridColumns();
        }
        /// <summary>
        /// Flips IsReady and applies it to every notice, so all notices end up in one shared state
        /// whatever their earlier individual states were.
        /// </summary>
        void ToggleAllNotices(object sender, EventArgs e)
        {
            IsReady = !IsReady;

            foreach (NoticeSettings setting in Configuration.NoticeOptions)
            {
                ManageNoticeActivation(setting, IsReady);
            }

            LoadNoticeRows();
            ConfigureGridColumns();
        }
        void EnableAllNotices(object sender, EventArgs e)
        {
            if (noticeGrid.SelectedCells.Count <= 0) return;

            for (int i = 0; i < noticeGrid.SelectedCells.Count; i++)
            {
                // Uses the grid row index directly as the list index, which relies on the grid
                // rows matching NoticeOptions order. A row with several selected cells is visited
                // once per cell.
                ManageNoticeActivation(Configuration.NoticeOptions[noticeGrid.SelectedCells[i].RowIndex], true);
            }

            LoadNoticeRows();
            ConfigureGridColumns();
        }
        void DisableAllNotices(object sender, EventArgs e)
        {
            if (noticeGrid.SelectedCells.Count <= 0) return;

            for (int i = 0; i < noticeGrid.SelectedCells.Count; i++)
            {
                ManageNoticeActivation(Configuration.NoticeOptions[noticeGrid.SelectedCells[i].RowIndex], false);
            }

            LoadNoticeRows();
            ConfigureGridColumns();
        }
        /// <summary>
        /// Runs the same contact lookup twice and collects the rows of the second result that are
        /// missing from the first. DataRowComparer.Default compares the rows by value.
        /// </summary>
        void MeasureLookupDuration(object sender, EventArgs e)
        {
            var engine = (LookupEngine)GetLookupEngine();
            var columns = new List<CustomizeColumnsObject>()
            {
                new CustomizeColumnsObject(CRecordType.Contact, "Contacts"),
                new CustomizeColumnsObject(CRecordType.Contact, ResourceKeys.Lookup.Resolve(38644))
            };

            long before = GC.GetTotalMemory(true);

            DataTable table = engine.LookupAllRecords("Contacts", columns).Tables[0];

            DataTable second = engine.LookupAllRecords("Contacts", columns).Tables[0];
            List<DataRow> difference = second.AsEnumerable().Except(table.AsEnumerable(), DataRowComparer.Default).ToList();

            // GetTotalMemory(true) forces a collection before reading, so the difference is the
            // managed memory still held. For example, 3145728 bytes / 1048576 gives 3 MB.
            float usedMegabytes = (GC.GetTotalMemory(true) - before) / 1048576f;
            // These calls keep the tables reachable until after the second memory reading, so they
            // are counted rather than collected.
            GC.KeepAlive(table);
            GC.KeepAlive(second);
            GC.KeepAlive(difference);
        }
        /// <summary>
        /// Moves the selected notice one place up. For example, index 3 is removed and reinserted
        /// at 2, then row 2 is selected so the selection follows the item after the reload.
        /// </summary>
        void MoveNoticeUp(object sender, EventArgs e)
        {
            if (noticeGrid.SelectedRows.Count <= 0) return;

            int sel = noticeGrid.SelectedRows[0].Index;

            if (sel == 0)
                return;

            if (Configuration.NoticeOptions.Count <= 1) return;

            NoticeSettings buffer = Configuration.NoticeOptions[sel];

            Configuration.NoticeOptions.RemoveAt(sel);
            Configuration.NoticeOptions.Insert(sel - 1, buffer);

            LoadNoticeRows();
            ConfigureGridColumns();

            noticeGrid.ClearSelection();
            noticeGrid.Rows[sel - 1].Selected = true;
        }
        void MoveNoticeDown(object sender, EventArgs e)
        {
            if (noticeGrid.SelectedRows.Count <= 0) return;

            int sel = noticeGrid.SelectedRows[0].Index;

            // The last item cannot move down, so sel + 1 never passes the end of the list.
            if (sel == Configuration.NoticeOptions.Count - 1)
                return;

            if (Configuration.NoticeOptions.Count <= 1) return;

            NoticeSettings buffer = Configuration.NoticeOptions[sel];

            Configuration.NoticeOptions.RemoveAt(sel);
            Configuration.NoticeOptions.Insert(sel + 1, buffer);

            LoadNoticeRows();
            ConfigureGridColumns();

            noticeGrid.ClearSelection();
            noticeGrid.Rows[sel + 1].Selected = true;
        }
        void HandleReserved(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Disposes the Components container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) { if (Components != null) Components.Dispose(); }

            base.Dispose(disposing);
        }
    }
}
