/*
 * Manages the notice list on the main form together with saving connection settings, exporting the
 * configuration and opening the mail merge form. LoadNoticeRows turns Configuration.NoticeOptions
 * into rows of NoticeTable, and ConfigureGridColumns binds that table to noticeGrid. Each row's
 * hidden Id is the notice's index in NoticeOptions, and the edit and delete handlers read it back
 * to find the notice. After any change to the list, both methods are called again in that order so
 * the Ids and the list stay aligned.
 */
using Act.Framework;
using Act.Shared.Collections;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraWizard;
using Norbetec.Config;
using Norbetec.CTM;
using Norbetec.UI.Forms;
using Norreren.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using System.DirectoryServices.AccountManagement;

namespace Norbetec.UI
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Fills the notice table with one row per notice, including the list of its scheduled days.
        /// </summary>
        private void LoadNoticeRows()
        {
            NoticeTable.Clear();

            // Row Id equals the notice's position in NoticeOptions; EditNotice and
            // DeleteNoticeClick parse it back as a list index.
            int i = 0;
            foreach (NoticeSettings settings in Configuration.NoticeOptions)
            {
                string comboBoxText = "";

                for (int d = 0; d < settings.DaySettings.Count; d++)
                {
                    DayObject day = settings.DaySettings[d];

                    // Before days are shown negative and After days positive, so Day 3 Before
                    // gives "-3" and Day 5 After gives "5".
                    if (day.BeforeOrAfter == BeforeOrAfter.Before)
                        comboBoxText += (day.Day * -1).ToString();
                    else
                        comboBoxText += (day.Day).ToString();

                    // The separator goes between entries only, so three days give two separators
                    // and a single day gives none.
                    if (d != settings.DaySettings.Count - 1)
                        comboBoxText += (string)ResolveByIndex(37200);
                }

                // Values are added positionally, so their order must match the column order
                // NoticeTable was created with.
                NoticeTable.Rows.Add(i,
                    settings.Enabled,
                    settings.Name,
                    comboBoxText,
                    settings.TemplatePath,
                    settings.RecordHistory
                    );

                ++i;
            }
        }
        
        /// <summary>
        /// Binds the notice table to the grid, hides the Id column and columns without a name and lets the others fill the width.
        /// </summary>
        private void ConfigureGridColumns()
        {
            // Clearing and resetting DataSource makes the grid bind to the table again after it
            // has been refilled.
            noticeGrid.DataSource = null;
            noticeGrid.DataSource = NoticeTable;

            foreach (DataGridViewColumn column in noticeGrid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

                // Id stays in the data but is hidden, because the edit and delete handlers still
                // read Cells["Id"].
                if (column.Name == "Id")
                {
                    column.Visible = false;
                }
                else if (column.Name == "")
                {
                    column.Visible = false;
                }
                else
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }

            noticeGrid.Refresh();
        }

        private void SaveSettingsClick(object sender, EventArgs e)
        {
            try
            {
                // Fields assigned before a failure keep their new values in Configuration, even
                // though the catch reports an error.
                Configuration.DatabasePath = FilePathTextBox.Text;
                Configuration.Username = ValueTextBox.Text;
                // Only the string returned by SimpleAES.Encrypt is stored, not the typed password.
                Configuration.Password = new SimpleAES().Encrypt(PasswordTextBox.Text);

                ConfigManager.SaveConfiguration(Configuration);

                MessageBox.Show("Saved","", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception x)
            {
                MessageBox.Show("Unexpected Error: " + x.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void EditNotice(object sender, EventArgs e)
        {
            ConfigureNoticeWizardForm form;

            // With no selected cell the handler does nothing and no wizard is created.
            if (noticeGrid.SelectedCells.Count <= 0)
                return;

            form = new ConfigureNoticeWizardForm();
            form.InitialDirectory = NoticeProcessor.TemplatesFolder;
            form.Processor = NoticeProcessor;
            form.GeneralSettings = Configuration.EmailOptions;

            // Only the row of the first selected cell is used, even when cells in several rows are
            // selected.
            int rowIndex = noticeGrid.SelectedCells[0].RowIndex;
            int n = int.Parse(noticeGrid.Rows[rowIndex].Cells["Id"].Value.ToString());
            // The wizard works on the object Clone returns, and the list entry is replaced only
            // when the dialog returns OK.
            NoticeSettings current = (NoticeSettings)Configuration.NoticeOptions[n].Clone();

            // A notice with EmailReport set is always opened in the wizard as Scheduled.
            if (current.EmailReport)
                current.NoticeType = NoticeType.Scheduled;

            // Criteria are turned into query lines only when QueryList is empty, so a notice that
            // already has lines goes to the wizard unchanged.
            if (current.QueryList.Count == 0)
            {
                try
                {
                    if (current.Criteria.Count > 0)
                    {
                        foreach (CustomFilterCriteria filter in current.Criteria)
                        {
                            // These two operator names are rewritten to the text QueryOperator
                            // produces, so the matching below can find them.
                            if (filter.Operator == "NotIn")
                                filter.Operator = (new QueryOperator(QueryOperatorEnum.NotIn)).ToString();
                            if (filter.Operator == "LastModifiedDateTime")
                                filter.Operator = (new QueryOperator(QueryOperatorEnum.When)).ToString();

                            if (current.RecordType == (string)ResolveByIndex(37318))
                                current.RecordType = CRecordType.Opportunity.ToString();

                            List<QueryOperator> operators = QueryOperator.GetAllOperators();
                            QueryOperatorEnum queryLineOperator = QueryOperatorEnum.Invalid;

                            // Matching on display text ignores case; if several operators match,
                            // the last one wins.
                            foreach (QueryOperator op in operators)
                            {
                                if (op.ToString().ToLower() == filter.Operator.ToLower())
                                    queryLineOperator = op.QueryOperatorEnum;
                            }

                            // When no display text matches, the operator is matched against the
                            // enum member names instead.
                            if (queryLineOperator == QueryOperatorEnum.Invalid)
                            {
                                foreach (QueryOperator op in operators)
                                {
                                    QueryOperatorEnum queryOperator = op.QueryOperatorEnum;
                                    if (queryOperator.ToString().ToString().ToLower() == filter.Operator.ToLower())
                                        queryLineOperator = op.QueryOperatorEnum;
                                }
                            }

                            // A single criterion with no recognizable operator aborts the whole edit;
                            // the catch below shows the message and opens no wizard.
                            if (queryLineOperator == QueryOperatorEnum.Invalid)
                                throw new Exception("Operator/FieldName/ScalarType not valid!");

                            // queryList is the notice's own QueryList, so each added line becomes
                            // part of the notice passed to the wizard.
                            List<QueryLineItem> queryList = current.QueryList;
                            QueryLineItem queryLine = new QueryLineItem();
                            queryLine.Operator = new QueryOperator(queryLineOperator);
                            queryLine.Text = "( ";
                            queryLine.FieldName = filter.Name;
                            // Enum.Parse throws when RecordType is not a CRecordType name, and the
                            // catch below then ends the edit.
                            queryLine.FieldType = (CRecordType)Enum.Parse(typeof(CRecordType), current.RecordType);
                            queryLine.FieldValue = filter.Persister;
                            queryList.Add(queryLine);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // This path returns before the Dispose at the end, so the form is disposed
                    // here.
                    form.Dispose();
                    return;
                }
            }

            form.populateForEdit(current);
            form.IsEditMode = true;
            if (form.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Removing and inserting at the same index keeps the notice in its place, so
                    // the other rows keep their Ids.
                    Configuration.NoticeOptions.RemoveAt(n);
                    Configuration.NoticeOptions.Insert(n, form.Notice);

                    // The rows are rebuilt from NoticeOptions before the grid is bound to them
                    // again.
                    LoadNoticeRows();
                    ConfigureGridColumns();
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            form.Dispose();
        }

        /// <summary>
        /// Deleting shifts every later notice down one index; for three notices, deleting index 1
        /// moves the notice at index 2 to index 1.
        /// </summary>
        private void DeleteNoticeClick(object sender, EventArgs e)
        {
            if (noticeGrid.SelectedCells.Count <= 0)
                return;

            int rowIndex = noticeGrid.SelectedCells[0].RowIndex;
            int n = int.Parse(noticeGrid.Rows[rowIndex].Cells["Id"].Value.ToString());
            NoticeSettings notice = Configuration.NoticeOptions[n];

            DialogResult dialogResult = MessageBox.Show("Do you want to delete " + notice.Name + "?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                Configuration.NoticeOptions.RemoveAt(n);

                // Rebuilding the rows renumbers the Ids so they match the shortened list.
                LoadNoticeRows();

                ConfigureGridColumns();
            }
        }

        private void ExitClick(object sender, EventArgs e)
        {
            Close();
        }
        
        #region "Export"
        private void ExportClick(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show("Export Disabled", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = (string)ResolveByIndex(37972);
                // FilterIndex counts from 1, so this selects the second entry of the filter
                // string.
                saveFileDialog.FilterIndex = 2;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = (string)ResolveByIndex(38062);
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (File.Exists(saveFileDialog.FileName))
                        File.Delete(saveFileDialog.FileName);

                    // The text from ConfigurationManager.ExportConfiguration is written to the
                    // chosen path as a whole file.
                    File.WriteAllText(saveFileDialog.FileName, ConfigurationManager.ExportConfiguration());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Export Error: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void MailMergeClick(object sender, EventArgs e)
        {
            // StartWorkerThread is called before the loading steps, and RunOnUiThread is called
            // before the dialog is shown.
            StartWorkerThread();
            try
            {
                // Each xnow call passes a progress message to LoaderForm while the data is loaded.
                LoaderForm.xnow("Making MessageDocument");
                // The helper and the table manager are both built on the framework object held by
                // NoticeProcessor.
                MailMergeHelper mmh = new MailMergeHelper(NoticeProcessor._actFwk);
                CustomTableManager customTableManager = new CustomTableManager(NoticeProcessor._actFwk);

                string messageDocumentNodeIds = mmh.MessageDocumentNodeIDs;

                DataTable table = mmh.MailMergeMessageDocumentTable;
                LoaderForm.xnow("Retrieved MessageDoc");
                LoaderForm.xnow("Building Tables and Fields");
                // The form is built from the helper's message document node IDs, gets the table
                // read above, and gets the map BuildTableFieldMap builds from the custom tables.
                MailMergeForm mailMergeForm = new MailMergeForm(mmh.MessageDocumentNodeIDs);
                mailMergeForm.MMDataTable = table;
                mailMergeForm.TablesAndFields = BuildTableFieldMap(customTableManager);

                RunOnUiThread();
                mailMergeForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MailMerge Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This call runs after the try as well, so it is also reached when an exception was
            // shown.
            RunOnUiThread();
        }
    }
}
