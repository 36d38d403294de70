using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Norbetec.Components;
using Norbetec.Config;
using Norbetec.Config.Enums;

namespace Norbetec.UI
{
    /// <summary>
    /// Class for the Add Notice Form
    /// </summary>
    public partial class AddNoticeForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Fields

        private bool isLoading;
        private string initialDirectory;
        private bool hasPendingChanges;
        private bool allSelected = true;
        private Config.NoticeOptions noticeSettings;
        private DataTable filterTable;
        private Norbetec.Db.ActManager noticeProcessor = Norbetec.Db.ActManager.Instance;
        private IContainer components;
        private TextBox titleTextBox;
        private Label titleLabel;
        private TextBox filePathTextBox;
        private Label filePathLabel;
        private Button browseButton;
        private GroupBox generalGroupBox;
        private GroupBox customFilterGroup;
        private CheckBox enabledCheckBox;
        private Label descriptionLabel;
        private Label sendTimeLabel;
        private GroupBox mailGroupBox;
        private TextBox bccTextBox;
        private Label bccLabel;
        private TextBox ccTextBox;
        private Label ccLabel;
        private Button saveButton;
        private Button closeButton;
        private TabControl mainTabs;
        private TabPage generalTab;
        private TabPage recipientsTab;
        private TabPage scheduleTab;
        private ComboBox tableComboBox;
        private Label filterInfoLabel;
        private GroupBox recipientsGroupBox;
        private GroupBox criteriaGroupBox;
        private DataGridView criteriaGrid;
        private Button criteriaRemoveButton;
        private Button criteriaEditButton;
        private Button criteriaAddButton;
        private TextBox subjectTextBox;
        private Label messageLabel;
        private Label recipientLabel;
        private GroupBox attachmentGroupBox;
        private Label attachmentLabel;
        private ComboBox recordTypeComboBox;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private Label templateLabel;
        private TabPage filtersTab;
        private GroupBox filterOptionsGroupBox;
        private ComboBox historyTypeComboBox;
        private CheckBox recordHistoryCheckBox;
        private Label categoryLabel;
        private Label priorityLabel;
        private CheckBox attachMessageCheckBox;
        private Label urgentLabel;
        private GroupBox filterGroupBox;
        private DataGridView activityGrid;
        private Button activityDeleteButton;
        private Button activityEditButton;
        private Button activityAddButton;
        private Button filterUpButton;
        private GroupBox exclusionGroupBox;
        private GroupBox reportGroupBox;
        private ComboBox frequencyComboBox;
        private Button languageButton;
        private TextBox reportAddressTextBox;
        private Label subjectFilterLabel;
        private Label sourceLabel;
        private Label scopeLabel;
        private Label modeLabel;
        private RadioButton sendReportRadioButton;
        private RadioButton sendToContactRadioButton;
        private Label frequencyLabel;
        private Label startDateLabel;
        private Label scheduleHintLabel;
        private TabPage attachmentsTab;
        private ComboBox triggerComboBox;
        private Label reportLabel;
        private TablessControl tabControl;
        private TabPage noTriggerTab;
        private TabPage dateFieldTab;
        private TabPage dayOfWeekTab;
        private GroupBox historyGroupBox;
        private ComboBox dateFieldComboBox;
        private Label historyLabel;
        private Label historyDateLabel;
        private Label historyStatusLabel;
        private DataGridView dayGrid;
        private Button dayDeleteButton;
        private Button dayEditButton;
        private Button dayAddButton;
        private Label previewLabel;
        private TabPage dayOfMonthTab;
        private CheckedListBox daysOfWeekList;
        private Label recipientsListLabel;
        private CheckedListBox daysOfMonthList;
        private Label departmentsLabel;
        private Button daysOfWeekToggleButton;
        private Button daysOfMonthToggleButton;
        private CheckBox noDateFieldCheckBox;
        private DevExpress.XtraEditors.CheckedComboBoxEdit contactEmailFields;
        private CheckBox contactEmailFieldsCheckBox;
        private CheckBox primaryEmailCheckBox;
        private DevExpress.XtraEditors.CheckedComboBoxEdit customEmailFieldsEdit;
        private CheckBox customEmailFieldsCheckBox;
        private GroupBox logGroupBox;
        private DataGridView fieldUpdateGrid;
        private Button fieldUpdateDeleteButton;
        private Button fieldUpdateAddButton;
        private Button fieldUpdateEditButton;
        private Label logLabel;
        private CheckBox bccRecordManagerCheckBox;
        private CheckBox ccRecordManagerCheckBox;
        private TextBox replyToTextBox;
        private CheckBox replyToCheckBox;
        #endregion

        #region Properties

        /// <summary>
        /// Indicates if the form is still loading.
        /// </summary>
        public bool IsLoading
        {
            // The constructor sets this to true before InitializeComponent runs, so it is already
            // true while the designer code creates the controls.
            get { return this.isLoading; }
            set { this.isLoading = value; }
        }

        /// <summary>
        /// The initial directory for files that the user browses.
        /// </summary>
        public string InitialDirectory
        {
            get { return this.initialDirectory; }
            set { this.initialDirectory = value; }
        }
        #endregion

        #region Class Interface

        /// <summary>
        /// Constructor
        /// </summary>
        public AddNoticeForm()
            {
            /*--- Init Class Data ---------------------------*/
            IsLoading = true;

            /*--- Init UI -----------------------------------*/
            InitializeComponent();
            }


        /// <summary>
        /// Passes in the Options for this Notice - must be called before form is loaded
        /// </summary>
        /// <param name="pOptions">The notice's options</param>
        public void SetNoticeOptions(Config.NoticeOptions pOptions) {

            // This must run before the form loads and before Save, because OnSaveClick writes
            // directly into this object. The caller's instance is the one that gets modified.
            this.noticeSettings = pOptions;
        }

        /// <summary>
        /// Gets the Notice options used in this notice .. this should be called after form
        /// is closed.
        /// </summary>
        /// <returns></returns>
        public Config.NoticeOptions GetNoticeOptions() {

            // Returns the same instance passed to SetNoticeOptions. It reflects the dialog's
            // values only after a Save that passed validation.
            return this.noticeSettings;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Responds to the Browse Button
        /// </summary>
        private void OnBrowseClick(object sender, EventArgs e)
            {
            string qqMyPath;

            using OpenFileDialog qqFileDialog = new OpenFileDialog();
            // A null or empty InitialDirectory leaves the dialog at its default folder.
            qqFileDialog.InitialDirectory = this.InitialDirectory;
            // Filter text is a description and pattern pair separated by "|". This one allows any
            // file.
            qqFileDialog.Filter = "*.* | *.*";

            // Cancelling the dialog leaves the current path text unchanged.
            if (qqFileDialog.ShowDialog() == DialogResult.OK) 
                {
                qqMyPath = qqFileDialog.FileName;
                this.filePathTextBox.Text = qqMyPath;
                }

            }


        /// <summary>
        ///  Respond to Save Button (Ribbon)
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {

            /*--- Validate History Settings --------------------------------*/
            if (this.recordHistoryCheckBox.Checked && string.IsNullOrEmpty(this.historyTypeComboBox.Text)) {

                MessageBox.Show("The history settings are incomplete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
                }

            /*--- Validate Date Field --------------------------------------*/
            if (this.triggerComboBox.SelectedIndex == 0 && string.IsNullOrEmpty(this.dateFieldComboBox.Text) && this.sendToContactRadioButton.Checked) {

                MessageBox.Show("The date field settings are incomplete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
                }

            // When sendReportRadioButton is checked, an empty date field is accepted only if
            // noDateFieldCheckBox is checked. That box is the value stored as
            // DoesNotNeedDateField below.
            if (this.sendReportRadioButton.Checked && string.IsNullOrEmpty(this.dateFieldComboBox.Text) && !this.noDateFieldCheckBox.Checked) {

                MessageBox.Show("The date field settings are incomplete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
                }

            /*--- Write the values in the UI into the Options -------------------------------*/
            this.noticeSettings.Name = this.titleTextBox.Text;
            this.noticeSettings.TemplatePath = this.filePathTextBox.Text;
            this.noticeSettings.NoticeEnabled = this.enabledCheckBox.Checked;
            this.noticeSettings.TableName = this.tableComboBox.Text;
            // A record type or trigger that the boxes do not list (a notice the service runs but this
            // form cannot make) is kept as it is.
            if (this.recordTypeComboBox.SelectedIndex >= 0) {
                this.noticeSettings.RecordType = RecordTypes[this.recordTypeComboBox.SelectedIndex];
                }
            this.noticeSettings.RenewalField = this.dateFieldComboBox.Text;
            this.noticeSettings.RecordHistory = this.recordHistoryCheckBox.Checked;

            /*--- Write Mail Settings --------------------------------------*/
            this.noticeSettings.CC = this.ccTextBox.Text;
            this.noticeSettings.BCC = this.bccTextBox.Text;
            this.noticeSettings.Subject = this.subjectTextBox.Text;
            this.noticeSettings.HistoryType = this.historyTypeComboBox.Text;
            this.noticeSettings.AttachMessageFile = this.attachMessageCheckBox.Checked;
            this.noticeSettings.ReportEmailAddress = this.reportAddressTextBox.Text;
            this.noticeSettings.Frequency = (Frequency)this.frequencyComboBox.SelectedIndex;
            this.noticeSettings.SendEmailToContact = this.sendToContactRadioButton.Checked;
            this.noticeSettings.SendReportToEmail = this.sendReportRadioButton.Checked;

            // The service runs a notice by its kind: a report to an address is a report notice, sent
            // in the body unless it is set to go as an attachment. Other kinds keep theirs.
            if (this.noticeSettings.NoticeType == NoticeType.EmailNotice || this.noticeSettings.NoticeType == NoticeType.EmailReportNotice) {
                this.noticeSettings.NoticeType = this.sendReportRadioButton.Checked ? NoticeType.EmailReportNotice : NoticeType.EmailNotice;
                }
            this.noticeSettings.ReportAsBody |= this.sendReportRadioButton.Checked && !this.noticeSettings.ReportAsAttachment;
            this.noticeSettings.DoesNotNeedDateField = this.noDateFieldCheckBox.Checked;
            this.noticeSettings.UsePrimaryEmailField = this.primaryEmailCheckBox.Checked;
            this.noticeSettings.UseContactEmailFields = this.contactEmailFieldsCheckBox.Checked;
            this.noticeSettings.UseCustomEmailFields = this.customEmailFieldsCheckBox.Checked;
            this.noticeSettings.CCRecordManager = this.ccRecordManagerCheckBox.Checked;
            this.noticeSettings.BCCRecordManager = this.bccRecordManagerCheckBox.Checked;
            this.noticeSettings.ChangeReplyToCustom = this.replyToCheckBox.Checked;
            this.noticeSettings.ReplyToAddress = this.replyToTextBox.Text;

            /*--- Write Day Of Weeks ---------------------------------------*/
            this.noticeSettings.DOWList = new List<string>();

            // The list is rebuilt on every save, so days unchecked since the last save are dropped
            // rather than kept. CheckedIndices is in item order, so the stored days follow list
            // order, not the order they were ticked. Nothing checked gives an empty list, not
            // null.
            for (int qqIndex = 0; qqIndex < this.daysOfWeekList.CheckedIndices.Count; qqIndex++) {

                // GetItemText stores the displayed text of each item, so the saved value follows
                // whatever the list shows.
                string qqItem = this.daysOfWeekList.GetItemText(this.daysOfWeekList.Items[this.daysOfWeekList.CheckedIndices[qqIndex]]);

                this.noticeSettings.DOWList.Add(qqItem);
                }

            /*--- Write Day Of Months --------------------------------------*/
            this.noticeSettings.DOMList = new List<string>();

            // Same rebuild rule as the day-of-week list: each save replaces the list, and no
            // checked items gives an empty list.
            for (int qqIndex = 0; qqIndex < this.daysOfMonthList.CheckedIndices.Count; qqIndex++) {

                string qqItem = this.daysOfMonthList.GetItemText(this.daysOfMonthList.Items[this.daysOfMonthList.CheckedIndices[qqIndex]]);

                this.noticeSettings.DOMList.Add(qqItem);
                }

            // Stores the displayed trigger text. The date-field check above tests the selected
            // index of the same combo box.
            if (this.triggerComboBox.SelectedIndex >= 0) {
                this.noticeSettings.TriggerType = this.triggerComboBox.Text;
                }

            /*--- Write Contact Email Fields -------------------------------*/
            this.noticeSettings.ListOfContactEmailFields = "";

            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem qqItem in this.contactEmailFields.Properties.Items) {

                if (qqItem.CheckState == CheckState.Checked) {

                    // Every checked value gets a trailing separator, so checking A and B stores
                    // "A;B;". A null Value contributes only ";". No checked items leaves an empty
                    // string.
                    this.noticeSettings.ListOfContactEmailFields += qqItem.Value?.ToString() + ";";
                    }
                }

            /*--- Write Custom Email Fields --------------------------------*/
            this.noticeSettings.ListOfCustomEmailFields = "";

            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem qqItem in this.customEmailFieldsEdit.Properties.Items) {

                if (qqItem.CheckState == CheckState.Checked) {

                    // Same format as the contact field list, for example "X;Y;" for two checked
                    // items.
                    this.noticeSettings.ListOfCustomEmailFields += qqItem.Value?.ToString() + ";";
                    }
                }

            // Setting DialogResult on a form shown with ShowDialog closes it. Callers should
            // compare against Yes, not OK, before reading GetNoticeOptions.
            this.DialogResult = DialogResult.Yes;

            }

        /// <summary>
        /// Responds to the Close Button
        /// </summary>
        private void OnCloseClick(object sender, EventArgs e)
            {
            // Closing this way sets no Yes result. When the form is shown modally the result is
            // Cancel, and the settings object is left as it was unless a save ran earlier.
            this.Close();
            }

        /// <summary>
        /// Fills the lists from the database and shows the notice in the controls: the inverse of
        /// OnSaveClick. The table is set before the record type, whose date fields may be the
        /// table's.
        /// </summary>
        private void HandleLoad(object sender, EventArgs e)
        {
            this.filterTable = new DataTable();
            this.filterTable.Columns.Add(ResolveService(3580), typeof(int));
            this.filterTable.Columns.Add("FieldName");
            this.filterTable.Columns.Add("Operator");
            this.filterTable.Columns.Add("Value");

            // A stored table raises OnTableChanged, which fills the lists that depend on it;
            // otherwise they are filled here once.
            LoadTableNames();
            this.tableComboBox.SelectedIndex = this.tableComboBox.Items.IndexOf(this.noticeSettings.TableName ?? "");
            if (this.tableComboBox.SelectedIndex < 0)
            {
                InitializeNoticeOptions();
            }
            this.recordTypeComboBox.SelectedIndex = Array.IndexOf(RecordTypes, this.noticeSettings.RecordType);

            // The trigger texts are the ones the service reads.
            this.triggerComboBox.Items.AddRange(new object[] { "Date Field", "Day of Week", "Date of Month" });
            this.triggerComboBox.SelectedIndex = this.triggerComboBox.Items.IndexOf(this.noticeSettings.TriggerType ?? "");

            this.titleTextBox.Text = this.noticeSettings.Name;
            this.filePathTextBox.Text = this.noticeSettings.TemplatePath;
            this.enabledCheckBox.Checked = this.noticeSettings.NoticeEnabled;
            this.dateFieldComboBox.SelectedIndex = this.dateFieldComboBox.Items.IndexOf(this.noticeSettings.RenewalField ?? "");
            this.recordHistoryCheckBox.Checked = this.noticeSettings.RecordHistory;
            this.ccTextBox.Text = this.noticeSettings.CC;
            this.bccTextBox.Text = this.noticeSettings.BCC;
            this.subjectTextBox.Text = this.noticeSettings.Subject;
            this.historyTypeComboBox.SelectedIndex = this.historyTypeComboBox.Items.IndexOf(this.noticeSettings.HistoryType ?? "");
            this.attachMessageCheckBox.Checked = this.noticeSettings.AttachMessageFile;
            this.reportAddressTextBox.Text = this.noticeSettings.ReportEmailAddress;
            this.frequencyComboBox.SelectedIndex = (int)this.noticeSettings.Frequency;
            // The two radio buttons exclude each other; the send-to-contact one is checked by default.
            this.sendReportRadioButton.Checked = this.noticeSettings.SendReportToEmail || this.noticeSettings.NoticeType == NoticeType.EmailReportNotice;
            this.noDateFieldCheckBox.Checked = this.noticeSettings.DoesNotNeedDateField;
            this.primaryEmailCheckBox.Checked = this.noticeSettings.UsePrimaryEmailField;
            this.contactEmailFieldsCheckBox.Checked = this.noticeSettings.UseContactEmailFields;
            this.customEmailFieldsCheckBox.Checked = this.noticeSettings.UseCustomEmailFields;
            this.ccRecordManagerCheckBox.Checked = this.noticeSettings.CCRecordManager;
            this.bccRecordManagerCheckBox.Checked = this.noticeSettings.BCCRecordManager;
            this.replyToCheckBox.Checked = this.noticeSettings.ChangeReplyToCustom;
            this.replyToTextBox.Text = this.noticeSettings.ReplyToAddress;

            for (int qqIndex = 0; qqIndex < this.daysOfWeekList.Items.Count; qqIndex++) {
                this.daysOfWeekList.SetItemChecked(qqIndex, this.noticeSettings.DOWList.Contains(this.daysOfWeekList.GetItemText(this.daysOfWeekList.Items[qqIndex])));
                }
            for (int qqIndex = 0; qqIndex < this.daysOfMonthList.Items.Count; qqIndex++) {
                this.daysOfMonthList.SetItemChecked(qqIndex, this.noticeSettings.DOMList.Contains(this.daysOfMonthList.GetItemText(this.daysOfMonthList.Items[qqIndex])));
                }

            // The field lists are stored as "A;B;"; the editors take the values joined by their
            // separator and check those items.
            this.contactEmailFields.EditValue = string.Join(this.contactEmailFields.Properties.SeparatorChar.ToString(), this.noticeSettings.ListOfContactEmailFields.TrimEnd(';').Split(';'));
            this.customEmailFieldsEdit.EditValue = string.Join(this.customEmailFieldsEdit.Properties.SeparatorChar.ToString(), this.noticeSettings.ListOfCustomEmailFields.TrimEnd(';').Split(';'));

            PopulateCriteriaGrid();
            ConfigureGridColumns();
            PopulateDayGrid();
            LoadActivityGrid();
            UpdateGridView();
            this.IsLoading = false;
        }
        #endregion
        #region Local Routines

        /// <summary>
        /// Loads the custom criteria grid 
        /// </summary>
        private void PopulateCriteriaGrid() {

            // The first column is a zero-based position, so a row's index value matches the
            // criterion's position in noticeSettings.QueryList.
            int qqIndex = 0;

            // Clearing first lets the grid be reloaded repeatedly without duplicating rows.
            this.filterTable.Clear();

            foreach (CriteriaObject qqCustom in this.noticeSettings.QueryList) {

                // Values go in column order: index, field name, operator, value. filterTable must
                // already hold these four columns in this order.
                this.filterTable.Rows.Add(new object[] { qqIndex,
                                                        qqCustom.FieldName,
                                                        qqCustom.OperatorObject,
                                                        qqCustom.Value
                                                        });
                qqIndex++;
                }
            }

        /// <summary>
        /// Shows filterTable in the criteria grid; the index column is only read, not shown. The
        /// columns are made here rather than by the binding, which makes them again (all shown)
        /// when the grid binds anew.
        /// </summary>
        private void ConfigureGridColumns()
        {
            if (this.criteriaGrid.Columns.Count == 0)
            {
                this.criteriaGrid.AutoGenerateColumns = false;
                foreach (DataColumn qqColumn in this.filterTable.Columns)
                {
                    this.criteriaGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = qqColumn.ColumnName, HeaderText = qqColumn.ColumnName, DataPropertyName = qqColumn.ColumnName, Visible = qqColumn.Ordinal > 0, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
                }
            }
            this.criteriaGrid.DataSource = this.filterTable;
        }

        /// <summary>
        /// Loads the day grid; its rows follow DaySettings, which edit and delete rely on.
        /// </summary>
        private void PopulateDayGrid()
        {
            this.dayGrid.Rows.Clear();
            this.dayGrid.Columns.Clear();
            this.dayGrid.Columns.Add("Day", "Day");
            this.dayGrid.Columns.Add("BeforeOrAfter", "Before or after");
            foreach (DayObject qqDay in this.noticeSettings.DaySettings)
            {
                this.dayGrid.Rows.Add(qqDay.Day, qqDay.BeforeOrAfter);
            }
            foreach (DataGridViewColumn qqColumn in this.dayGrid.Columns)
            {
                qqColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                qqColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        // The record types of recordTypeComboBox's three items, in their order.
        private static readonly RecordType[] RecordTypes = { RecordType.Contact, RecordType.Opportunity, RecordType.CustomTable };

        /// <summary>
        /// The table of the chosen record type: Act!'s contact or opportunity table, or the
        /// custom table chosen.
        /// </summary>
        private string GetRecordTableName()
        {
            if (this.recordTypeComboBox.SelectedIndex == 0) {
                return Norbetec.Db.Helpers.TableName.CONTACT;
                }
            if (this.recordTypeComboBox.SelectedIndex == 1) {
                return Norbetec.Db.Helpers.TableName.OPPORTUNITY;
                }
            return this.tableComboBox.Text;
        }

        /// <summary>
        /// The criteria dialog lists Account and Contact, and any other table third.
        /// </summary>
        private int GetCriteriaTableIndex()
        {
            return GetRecordTableName() == Norbetec.Db.Helpers.TableName.CONTACT ? 1 : 2;
        }

        /// <summary>
        /// ActManager keeps fields per table of the database; a table it lacks (none chosen yet)
        /// has none.
        /// </summary>
        private bool HasTable(string pTable)
        {
            return this.Processor.DatabaseFields.ContainsKey(pTable ?? "");
        }

        private List<string> GetFieldNames(string pTable)
        {
            return HasTable(pTable) ? this.Processor.GetAllFields(pTable).ConvertAll(f => f.FieldDisplayName) : new List<string>();
        }

        private string ResolveService(int pKey)
        {
            return ResourceKeys.Lookup.Resolve(pKey);
        }

        private string GetProductName()
        {
            return Application.ProductName;
        }

        private System.Drawing.Color GetControlColor()
        {
            return System.Drawing.SystemColors.Control;
        }

        private Cursor GetGridCursor()
        {
            return Cursors.Hand;
        }

        private static void SetCustomFilterFieldName(CriteriaObject pCriteria, string pValue) { pCriteria.FieldName = pValue; }
        private static void SetCustomFilterComparisonOperator(CriteriaObject pCriteria, object pValue) { pCriteria.OperatorObject = (QueryOperator)pValue; }
        private static void SetCustomFilterValue(CriteriaObject pCriteria, string pValue) { pCriteria.Value = pValue; }
        private static string GetCustomFilterFieldName(CriteriaObject pCriteria) { return pCriteria.FieldName; }
        private static QueryOperator GetCustomFilterComparisonOperator(CriteriaObject pCriteria) { return pCriteria.OperatorObject; }
        private static string GetCustomFilterValue(CriteriaObject pCriteria) { return pCriteria.Value; }

        // A day of the week or of the month is day 0 of its trigger; DayObject keeps its text.
        private static void SetDayObjectDowDomFlag(DayObject pDay, bool pValue) { pDay.IsSelected = pValue; }
        private static void SetDayObjectDowDomValue(DayObject pDay, string pValue) { pDay.DowDomValue = pValue; }

        private static string GetActivityTypeName(ActivitySetting pActivity) { return pActivity.ActivityCategory; }
        private static DayObject GetDaySetting(ActivitySetting pActivity) { return pActivity.DaySetting; }
        private static string GetScheduleWith(ActivitySetting pActivity) { return pActivity.ScheduleWith; }
        private static string GetRegarding(ActivitySetting pActivity) { return pActivity.Regarding; }
        #endregion
        }
    }
