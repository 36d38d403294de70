using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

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
        private Config.NoticeSettings noticeSettings;
        private DataTable filterTable;
        private Norbetec.Mail.NoticeProcessor noticeProcessor;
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
        private GroupBox scheduleGroupBox;
        private TextBox bodyTextBox;
        private Label bodyLabel;
        private TextBox linkTextBox;
        private Label linkLabel;
        private Button addButton;
        private Button removeButton;
        private TabControl mainTabs;
        private TabPage generalTab;
        private TabPage recipientsTab;
        private TabPage scheduleTab;
        private ComboBox categoryComboBox;
        private Label tableNameLabel;
        private GroupBox recipientsGroupBox;
        private GroupBox criteriaGroupBox;
        private DataGridView criteriaGrid;
        private Button criteriaAddButton;
        private Button criteriaEditButton;
        private Button criteriaDeleteButton;
        private TextBox hoursTextBox;
        private Label messageLabel;
        private Label recipientLabel;
        private GroupBox attachmentGroupBox;
        private Label attachmentLabel;
        private ComboBox categoryComboBox3;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private Label templateLabel;
        private TabPage filtersTab;
        private GroupBox recordHistoryGroupBox;
        private ComboBox categoryComboBox2;
        private CheckBox recordHistoryCheckBox;
        private Label categoryLabel;
        private Label priorityLabel;
        private CheckBox repeatCheckBox;
        private Label urgentLabel;
        private GroupBox filterGroupBox;
        private DataGridView activityGrid;
        private Button filterAddButton;
        private Button filterEditButton;
        private Button filterDeleteButton;
        private Button filterUpButton;
        private GroupBox exclusionGroupBox;
        private GroupBox criteriaGroup;
        private ComboBox languageComboBox;
        private Button languageButton;
        private TextBox keywordTextBox;
        private Label subjectFilterLabel;
        private Label sourceLabel;
        private Label scopeLabel;
        private Label modeLabel;
        private RadioButton allUsersRadioButton;
        private RadioButton dailyRadioButton;
        private Label frequencyLabel;
        private Label startDateLabel;
        private Label scheduleNoteLabel;
        private TabPage attachmentsTab;
        private ComboBox reportComboBox;
        private Label reportLabel;
        private TablessControl tabControl;
        private TabPage logTab;
        private TabPage customTab;
        private TabPage contactTab;
        private GroupBox historyGroupBox;
        private ComboBox dateFieldComboBox;
        private Label historyLabel;
        private Label historyDateLabel;
        private Label historyStatusLabel;
        private DataGridView dayGrid;
        private Button historyRefreshButton;
        private Button historyExportButton;
        private Button historyClearButton;
        private Label previewLabel;
        private TabPage opportunityTab;
        private CheckedListBox daysOfWeekCheckList;
        private Label recipientsListLabel;
        private CheckedListBox activityCheckList;
        private Label departmentsLabel;
        private Button departmentsSelectAllButton;
        private Button departmentsClearButton;
        private CheckBox includeSubfoldersCheckBox;
        private DevExpress.XtraEditors.CheckedComboBoxEdit contactEmailFields;
        private CheckBox isRecurringCheckBox;
        private CheckBox allowSnoozeCheckBox;
        private DevExpress.XtraEditors.CheckedComboBoxEdit contactFieldsEdit;
        private CheckBox contactCheck;
        private GroupBox logGroupBox;
        private DataGridView logGrid;
        private Button logRefreshButton;
        private Button logExportButton;
        private Button logClearButton;
        private Label logLabel;
        private CheckBox bccRecordManagerCheckBox;
        private CheckBox logOnlyCheckBox;
        private TextBox durationTextBox;
        private CheckBox isPermanentCheckBox;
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
        public void SetNoticeOptions(Config.NoticeSettings pOptions) {

            // This must run before the form loads and before Save, because OnSaveClick writes
            // directly into this object. The caller's instance is the one that gets modified.
            this.noticeSettings = pOptions;
        }

        /// <summary>
        /// Gets the Notice options used in this notice .. this should be called after form
        /// is closed.
        /// </summary>
        /// <returns></returns>
        public Config.NoticeSettings GetNoticeOptions() {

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

            OpenFileDialog qqFileDialog = new OpenFileDialog();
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
            if (this.recordHistoryCheckBox.Checked && string.IsNullOrEmpty(this.categoryComboBox2.Text)) {

                MessageBox.Show("The history settings are incomplete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
                }

            /*--- Validate Date Field --------------------------------------*/
            if (this.reportComboBox.SelectedIndex == 0 && string.IsNullOrEmpty(this.dateFieldComboBox.Text) && this.dailyRadioButton.Checked) {

                MessageBox.Show("The date field settings are incomplete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
                }

            // When allUsersRadioButton is checked, an empty date field is accepted only if
            // includeSubfoldersCheckBox is checked. That box is the value stored as
            // DoesNotNeedDateField below.
            if (this.allUsersRadioButton.Checked && string.IsNullOrEmpty(this.dateFieldComboBox.Text) && !this.includeSubfoldersCheckBox.Checked) {

                MessageBox.Show("The date field settings are incomplete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
                }

            /*--- Write the values in the UI into the Options -------------------------------*/
            this.noticeSettings.Name = this.titleTextBox.Text;
            this.noticeSettings.TemplatePath = this.filePathTextBox.Text;
            this.noticeSettings.Enabled = this.enabledCheckBox.Checked;
            this.noticeSettings.TableName = this.categoryComboBox.Text;
            this.noticeSettings.RecordType = this.categoryComboBox3.Text;
            this.noticeSettings.RenewalField = this.dateFieldComboBox.Text;
            this.noticeSettings.RecordHistory = this.recordHistoryCheckBox.Checked;

            /*--- Write Mail Settings --------------------------------------*/
            this.noticeSettings.Cc = this.linkTextBox.Text;
            this.noticeSettings.Bcc = this.bodyTextBox.Text;
            this.noticeSettings.Subject = this.hoursTextBox.Text;
            this.noticeSettings.HistoryType = this.categoryComboBox2.Text;
            this.noticeSettings.AttachMessageFile = this.repeatCheckBox.Checked;
            this.noticeSettings.ReportEmailAddress = this.keywordTextBox.Text;
            this.noticeSettings.Frequency = this.languageComboBox.Text;
            this.noticeSettings.SendEmailToContact = this.dailyRadioButton.Checked;
            this.noticeSettings.SendReportToEmail = this.allUsersRadioButton.Checked;
            this.noticeSettings.DoesNotNeedDateField = this.includeSubfoldersCheckBox.Checked;
            this.noticeSettings.UsePrimaryEmailField = this.allowSnoozeCheckBox.Checked;
            this.noticeSettings.UseContactEmailFields = this.isRecurringCheckBox.Checked;
            this.noticeSettings.UseCustomEmailFields = this.contactCheck.Checked;
            this.noticeSettings.CcRecordManager = this.logOnlyCheckBox.Checked;
            this.noticeSettings.BccRecordManager = this.bccRecordManagerCheckBox.Checked;
            this.noticeSettings.ChangeReplyToCustom = this.isPermanentCheckBox.Checked;
            this.noticeSettings.ReplyToAddress = this.durationTextBox.Text;

            /*--- Write Day Of Weeks ---------------------------------------*/
            this.noticeSettings.DOWList = new List<string>();

            // The list is rebuilt on every save, so days unchecked since the last save are dropped
            // rather than kept. CheckedIndices is in item order, so the stored days follow list
            // order, not the order they were ticked. Nothing checked gives an empty list, not
            // null.
            for (int qqIndex = 0; qqIndex < this.daysOfWeekCheckList.CheckedIndices.Count; qqIndex++) {

                // GetItemText stores the displayed text of each item, so the saved value follows
                // whatever the list shows.
                string qqItem = this.daysOfWeekCheckList.GetItemText(this.daysOfWeekCheckList.Items[this.daysOfWeekCheckList.CheckedIndices[qqIndex]]);

                this.noticeSettings.DOWList.Add(qqItem);
                }

            /*--- Write Day Of Months --------------------------------------*/
            this.noticeSettings.DOMList = new List<string>();

            // Same rebuild rule as the day-of-week list: each save replaces the list, and no
            // checked items gives an empty list.
            for (int qqIndex = 0; qqIndex < this.activityCheckList.CheckedIndices.Count; qqIndex++) {

                string qqItem = this.activityCheckList.GetItemText(this.activityCheckList.Items[this.activityCheckList.CheckedIndices[qqIndex]]);

                this.noticeSettings.DOMList.Add(qqItem);
                }

            // Stores the displayed trigger text. The date-field check above tests the selected
            // index of the same combo box.
            this.noticeSettings.TriggerType = this.reportComboBox.Text;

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

            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem qqItem in this.contactFieldsEdit.Properties.Items) {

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
        #endregion
        #region Local Routines

        /// <summary>
        /// Loads the custom criteria grid 
        /// </summary>
        private void PopulateCriteriaGrid() {

            // The first column is a zero-based position, so a row's index value matches the
            // criterion's position in noticeSettings.Criteria.
            int qqIndex = 0;

            // Clearing first lets the grid be reloaded repeatedly without duplicating rows.
            this.filterTable.Clear();

            foreach (Norbetec.CTM.CustomFilterCriteria qqCustom in this.noticeSettings.Criteria) {

                // Values go in column order: index, field name, operator, value. filterTable must
                // already hold these four columns in this order.
                this.filterTable.Rows.Add(new object[] { qqIndex,
                                                        qqCustom.FieldName,
                                                        qqCustom.ComparisonOperator,
                                                        qqCustom.Value
                                                        });
                qqIndex++;
                }
            }
        #endregion
        }
    }
