namespace Norbetec.UI
{
    public partial class AddNoticeForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Builds the dialog's control tree; every name and caption comes from ResolveService
        /// lookups.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNoticeForm));
            titleTextBox = new System.Windows.Forms.TextBox();
            titleLabel = new System.Windows.Forms.Label();
            filePathTextBox = new System.Windows.Forms.TextBox();
            filePathLabel = new System.Windows.Forms.Label();
            browseButton = new System.Windows.Forms.Button();
            generalGroupBox = new System.Windows.Forms.GroupBox();
            enabledCheckBox = new System.Windows.Forms.CheckBox();
            descriptionLabel = new System.Windows.Forms.Label();
            customFilterGroup = new System.Windows.Forms.GroupBox();
            tableComboBox = new System.Windows.Forms.ComboBox();
            sendTimeLabel = new System.Windows.Forms.Label();
            mailGroupBox = new System.Windows.Forms.GroupBox();
            replyToTextBox = new System.Windows.Forms.TextBox();
            replyToCheckBox = new System.Windows.Forms.CheckBox();
            bccRecordManagerCheckBox = new System.Windows.Forms.CheckBox();
            ccRecordManagerCheckBox = new System.Windows.Forms.CheckBox();
            subjectTextBox = new System.Windows.Forms.TextBox();
            messageLabel = new System.Windows.Forms.Label();
            recipientLabel = new System.Windows.Forms.Label();
            scheduleHintLabel = new System.Windows.Forms.Label();
            bccTextBox = new System.Windows.Forms.TextBox();
            bccLabel = new System.Windows.Forms.Label();
            ccTextBox = new System.Windows.Forms.TextBox();
            ccLabel = new System.Windows.Forms.Label();
            saveButton = new System.Windows.Forms.Button();
            closeButton = new System.Windows.Forms.Button();
            mainTabs = new System.Windows.Forms.TabControl();
            generalTab = new System.Windows.Forms.TabPage();
            recipientsTab = new System.Windows.Forms.TabPage();
            attachmentGroupBox = new System.Windows.Forms.GroupBox();
            recordTypeComboBox = new System.Windows.Forms.ComboBox();
            attachmentLabel = new System.Windows.Forms.Label();
            recipientsGroupBox = new System.Windows.Forms.GroupBox();
            filterUpButton = new System.Windows.Forms.Button();
            templateLabel = new System.Windows.Forms.Label();
            criteriaGroupBox = new System.Windows.Forms.GroupBox();
            criteriaGrid = new System.Windows.Forms.DataGridView();
            criteriaRemoveButton = new System.Windows.Forms.Button();
            criteriaEditButton = new System.Windows.Forms.Button();
            criteriaAddButton = new System.Windows.Forms.Button();
            attachmentsTab = new System.Windows.Forms.TabPage();
            tabControl = new Norbetec.Components.TablessControl();
            noTriggerTab = new System.Windows.Forms.TabPage();
            dateFieldTab = new System.Windows.Forms.TabPage();
            dayGrid = new System.Windows.Forms.DataGridView();
            dayDeleteButton = new System.Windows.Forms.Button();
            dayEditButton = new System.Windows.Forms.Button();
            dayAddButton = new System.Windows.Forms.Button();
            previewLabel = new System.Windows.Forms.Label();
            historyGroupBox = new System.Windows.Forms.GroupBox();
            dateFieldComboBox = new System.Windows.Forms.ComboBox();
            historyLabel = new System.Windows.Forms.Label();
            historyDateLabel = new System.Windows.Forms.Label();
            historyStatusLabel = new System.Windows.Forms.Label();
            dayOfWeekTab = new System.Windows.Forms.TabPage();
            daysOfWeekToggleButton = new System.Windows.Forms.Button();
            daysOfWeekList = new System.Windows.Forms.CheckedListBox();
            recipientsListLabel = new System.Windows.Forms.Label();
            dayOfMonthTab = new System.Windows.Forms.TabPage();
            daysOfMonthToggleButton = new System.Windows.Forms.Button();
            daysOfMonthList = new System.Windows.Forms.CheckedListBox();
            departmentsLabel = new System.Windows.Forms.Label();
            triggerComboBox = new System.Windows.Forms.ComboBox();
            reportLabel = new System.Windows.Forms.Label();
            scheduleTab = new System.Windows.Forms.TabPage();
            exclusionGroupBox = new System.Windows.Forms.GroupBox();
            customEmailFieldsEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            customEmailFieldsCheckBox = new System.Windows.Forms.CheckBox();
            contactEmailFields = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            contactEmailFieldsCheckBox = new System.Windows.Forms.CheckBox();
            primaryEmailCheckBox = new System.Windows.Forms.CheckBox();
            noDateFieldCheckBox = new System.Windows.Forms.CheckBox();
            reportGroupBox = new System.Windows.Forms.GroupBox();
            frequencyComboBox = new System.Windows.Forms.ComboBox();
            languageButton = new System.Windows.Forms.Button();
            reportAddressTextBox = new System.Windows.Forms.TextBox();
            subjectFilterLabel = new System.Windows.Forms.Label();
            sourceLabel = new System.Windows.Forms.Label();
            scopeLabel = new System.Windows.Forms.Label();
            modeLabel = new System.Windows.Forms.Label();
            sendReportRadioButton = new System.Windows.Forms.RadioButton();
            sendToContactRadioButton = new System.Windows.Forms.RadioButton();
            frequencyLabel = new System.Windows.Forms.Label();
            filtersTab = new System.Windows.Forms.TabPage();
            logGroupBox = new System.Windows.Forms.GroupBox();
            logLabel = new System.Windows.Forms.Label();
            fieldUpdateGrid = new System.Windows.Forms.DataGridView();
            fieldUpdateDeleteButton = new System.Windows.Forms.Button();
            fieldUpdateAddButton = new System.Windows.Forms.Button();
            fieldUpdateEditButton = new System.Windows.Forms.Button();
            filterGroupBox = new System.Windows.Forms.GroupBox();
            activityGrid = new System.Windows.Forms.DataGridView();
            activityDeleteButton = new System.Windows.Forms.Button();
            activityEditButton = new System.Windows.Forms.Button();
            activityAddButton = new System.Windows.Forms.Button();
            startDateLabel = new System.Windows.Forms.Label();
            filterOptionsGroupBox = new System.Windows.Forms.GroupBox();
            attachMessageCheckBox = new System.Windows.Forms.CheckBox();
            historyTypeComboBox = new System.Windows.Forms.ComboBox();
            recordHistoryCheckBox = new System.Windows.Forms.CheckBox();
            urgentLabel = new System.Windows.Forms.Label();
            filterInfoLabel = new System.Windows.Forms.Label();
            categoryLabel = new System.Windows.Forms.Label();
            priorityLabel = new System.Windows.Forms.Label();
            generalGroupBox.SuspendLayout();
            customFilterGroup.SuspendLayout();
            mailGroupBox.SuspendLayout();
            mainTabs.SuspendLayout();
            generalTab.SuspendLayout();
            recipientsTab.SuspendLayout();
            attachmentGroupBox.SuspendLayout();
            recipientsGroupBox.SuspendLayout();
            criteriaGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)criteriaGrid).BeginInit();
            attachmentsTab.SuspendLayout();
            tabControl.SuspendLayout();
            dateFieldTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dayGrid).BeginInit();
            historyGroupBox.SuspendLayout();
            dayOfWeekTab.SuspendLayout();
            dayOfMonthTab.SuspendLayout();
            scheduleTab.SuspendLayout();
            exclusionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)customEmailFieldsEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contactEmailFields.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ribbon).BeginInit();
            reportGroupBox.SuspendLayout();
            filtersTab.SuspendLayout();
            logGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)fieldUpdateGrid).BeginInit();
            filterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)activityGrid).BeginInit();
            filterOptionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleTextBox
            // 
            titleTextBox.Location = new System.Drawing.Point(116, 20);
            titleTextBox.Name = (string)ResolveService(4950);
            titleTextBox.Size = new System.Drawing.Size(382, 21);
            titleTextBox.TabIndex = 0;
            // 
            // titleLabel
            // 
            titleLabel.AutoSize = true;
            titleLabel.Location = new System.Drawing.Point(6, 26);
            titleLabel.Name = (string)ResolveService(446);
            titleLabel.Size = new System.Drawing.Size(71, 13);
            titleLabel.TabIndex = 1;
            titleLabel.Text = (string)ResolveService(4966);
            // 
            // filePathTextBox
            // 
            filePathTextBox.Location = new System.Drawing.Point(116, 46);
            filePathTextBox.Name = (string)ResolveService(4994);
            filePathTextBox.Size = new System.Drawing.Size(382, 21);
            filePathTextBox.TabIndex = 1;
            // 
            // filePathLabel
            // 
            filePathLabel.AutoSize = true;
            filePathLabel.Location = new System.Drawing.Point(6, 52);
            filePathLabel.Name = (string)ResolveService(860);
            filePathLabel.Size = new System.Drawing.Size(80, 13);
            filePathLabel.TabIndex = 1;
            filePathLabel.Text = (string)ResolveService(5018);
            // 
            // browseButton
            // 
            browseButton.Location = new System.Drawing.Point(504, 45);
            browseButton.Name = (string)ResolveService(5050);
            browseButton.Size = new System.Drawing.Size(32, 23);
            browseButton.TabIndex = 2;
            browseButton.Text = (string)ResolveService(1726);
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += new System.EventHandler(OnBrowseClick);
            // 
            // generalGroupBox
            // 
            generalGroupBox.Controls.Add(enabledCheckBox);
            generalGroupBox.Controls.Add(descriptionLabel);
            generalGroupBox.Controls.Add(titleLabel);
            generalGroupBox.Controls.Add(titleTextBox);
            generalGroupBox.Controls.Add(filePathTextBox);
            generalGroupBox.Controls.Add(filePathLabel);
            generalGroupBox.Controls.Add(browseButton);
            generalGroupBox.Location = new System.Drawing.Point(6, 7);
            generalGroupBox.Name = (string)ResolveService(1386);
            generalGroupBox.Size = new System.Drawing.Size(542, 435);
            generalGroupBox.TabIndex = 6;
            generalGroupBox.TabStop = false;
            generalGroupBox.Text = (string)ResolveService(5068);
            // 
            // enabledCheckBox
            // 
            enabledCheckBox.AutoSize = true;
            enabledCheckBox.Location = new System.Drawing.Point(116, 76);
            enabledCheckBox.Name = (string)ResolveService(5104);
            enabledCheckBox.Size = new System.Drawing.Size(15, 14);
            enabledCheckBox.TabIndex = 3;
            enabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // descriptionLabel
            // 
            descriptionLabel.AutoSize = true;
            descriptionLabel.Location = new System.Drawing.Point(6, 76);
            descriptionLabel.Name = (string)ResolveService(2384);
            descriptionLabel.Size = new System.Drawing.Size(82, 13);
            descriptionLabel.TabIndex = 6;
            descriptionLabel.Text = (string)ResolveService(5140);
            // 
            // customFilterGroup
            // 
            customFilterGroup.Controls.Add(tableComboBox);
            customFilterGroup.Controls.Add(sendTimeLabel);
            customFilterGroup.Enabled = false;
            customFilterGroup.Location = new System.Drawing.Point(6, 66);
            customFilterGroup.Name = (string)ResolveService(5174);
            customFilterGroup.Size = new System.Drawing.Size(538, 57);
            customFilterGroup.TabIndex = 7;
            customFilterGroup.TabStop = false;
            customFilterGroup.Text = (string)ResolveService(5204);
            // 
            // tableComboBox
            // 
            tableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            tableComboBox.FormattingEnabled = true;
            tableComboBox.Location = new System.Drawing.Point(118, 19);
            tableComboBox.Name = (string)ResolveService(5260);
            tableComboBox.Size = new System.Drawing.Size(311, 21);
            tableComboBox.Sorted = true;
            tableComboBox.TabIndex = 1;
            tableComboBox.SelectedIndexChanged += new System.EventHandler(OnTableChanged);
            // 
            // sendTimeLabel
            // 
            sendTimeLabel.AutoSize = true;
            sendTimeLabel.Location = new System.Drawing.Point(6, 22);
            sendTimeLabel.Name = (string)ResolveService(2346);
            sendTimeLabel.Size = new System.Drawing.Size(132, 13);
            sendTimeLabel.TabIndex = 6;
            sendTimeLabel.Text = (string)ResolveService(5290);
            // 
            // mailGroupBox
            // 
            mailGroupBox.Controls.Add(replyToTextBox);
            mailGroupBox.Controls.Add(replyToCheckBox);
            mailGroupBox.Controls.Add(bccRecordManagerCheckBox);
            mailGroupBox.Controls.Add(ccRecordManagerCheckBox);
            mailGroupBox.Controls.Add(subjectTextBox);
            mailGroupBox.Controls.Add(messageLabel);
            mailGroupBox.Controls.Add(recipientLabel);
            mailGroupBox.Controls.Add(scheduleHintLabel);
            mailGroupBox.Controls.Add(bccTextBox);
            mailGroupBox.Controls.Add(bccLabel);
            mailGroupBox.Controls.Add(ccTextBox);
            mailGroupBox.Controls.Add(ccLabel);
            mailGroupBox.Location = new System.Drawing.Point(3, 7);
            mailGroupBox.Name = (string)ResolveService(5340);
            mailGroupBox.Size = new System.Drawing.Size(548, 170);
            mailGroupBox.TabIndex = 8;
            mailGroupBox.TabStop = false;
            mailGroupBox.Text = (string)ResolveService(5362);
            // 
            // replyToTextBox
            // 
            replyToTextBox.Enabled = false;
            replyToTextBox.Location = new System.Drawing.Point(143, 136);
            replyToTextBox.Name = (string)ResolveService(5394);
            replyToTextBox.Size = new System.Drawing.Size(252, 21);
            replyToTextBox.TabIndex = 18;
            // 
            // replyToCheckBox
            // 
            replyToCheckBox.AutoSize = true;
            replyToCheckBox.Location = new System.Drawing.Point(6, 138);
            replyToCheckBox.Name = (string)ResolveService(5416);
            replyToCheckBox.Size = new System.Drawing.Size(137, 17);
            replyToCheckBox.TabIndex = 17;
            replyToCheckBox.Text = (string)ResolveService(5452);
            replyToCheckBox.UseVisualStyleBackColor = true;
            replyToCheckBox.CheckedChanged += new System.EventHandler(SyncReplyToAddressEnabled);
            // 
            // bccRecordManagerCheckBox
            // 
            bccRecordManagerCheckBox.AutoSize = true;
            bccRecordManagerCheckBox.Location = new System.Drawing.Point(399, 90);
            bccRecordManagerCheckBox.Name = (string)ResolveService(5500);
            bccRecordManagerCheckBox.Size = new System.Drawing.Size(128, 17);
            bccRecordManagerCheckBox.TabIndex = 16;
            bccRecordManagerCheckBox.Text = (string)ResolveService(5528);
            bccRecordManagerCheckBox.UseVisualStyleBackColor = true;
            // 
            // ccRecordManagerCheckBox
            // 
            ccRecordManagerCheckBox.AutoSize = true;
            ccRecordManagerCheckBox.Location = new System.Drawing.Point(399, 64);
            ccRecordManagerCheckBox.Name = (string)ResolveService(5568);
            ccRecordManagerCheckBox.Size = new System.Drawing.Size(122, 17);
            ccRecordManagerCheckBox.TabIndex = 15;
            ccRecordManagerCheckBox.Text = (string)ResolveService(5594);
            ccRecordManagerCheckBox.UseVisualStyleBackColor = true;
            // 
            // subjectTextBox
            // 
            subjectTextBox.Location = new System.Drawing.Point(143, 19);
            subjectTextBox.Name = (string)ResolveService(5632);
            subjectTextBox.Size = new System.Drawing.Size(252, 21);
            subjectTextBox.TabIndex = 0;
            // 
            // messageLabel
            // 
            messageLabel.AutoSize = true;
            messageLabel.Location = new System.Drawing.Point(4, 22);
            messageLabel.Name = (string)ResolveService(1794);
            messageLabel.Size = new System.Drawing.Size(74, 13);
            messageLabel.TabIndex = 10;
            messageLabel.Text = (string)ResolveService(5654);
            // 
            // recipientLabel
            // 
            recipientLabel.AutoSize = true;
            recipientLabel.Font = new System.Drawing.Font((string)ResolveService(5686), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            recipientLabel.Location = new System.Drawing.Point(140, 42);
            recipientLabel.Name = (string)ResolveService(1834);
            recipientLabel.Size = new System.Drawing.Size(269, 13);
            recipientLabel.TabIndex = 11;
            recipientLabel.Text = (string)ResolveService(5730);
            // 
            // scheduleHintLabel
            // 
            scheduleHintLabel.AutoSize = true;
            scheduleHintLabel.Location = new System.Drawing.Point(140, 114);
            scheduleHintLabel.Name = (string)ResolveService(1868);
            scheduleHintLabel.Size = new System.Drawing.Size(245, 13);
            scheduleHintLabel.TabIndex = 8;
            scheduleHintLabel.Text = (string)ResolveService(5840);
            // 
            // bccTextBox
            // 
            bccTextBox.Location = new System.Drawing.Point(143, 88);
            bccTextBox.Name = (string)ResolveService(5940);
            bccTextBox.Size = new System.Drawing.Size(252, 21);
            bccTextBox.TabIndex = 2;
            // 
            // bccLabel
            // 
            bccLabel.AutoSize = true;
            bccLabel.Location = new System.Drawing.Point(5, 91);
            bccLabel.Name = (string)ResolveService(5954);
            bccLabel.Size = new System.Drawing.Size(84, 13);
            bccLabel.TabIndex = 6;
            bccLabel.Text = (string)ResolveService(5972);
            // 
            // ccTextBox
            // 
            ccTextBox.Location = new System.Drawing.Point(143, 62);
            ccTextBox.Name = (string)ResolveService(6004);
            ccTextBox.Size = new System.Drawing.Size(252, 21);
            ccTextBox.TabIndex = 1;
            // 
            // ccLabel
            // 
            ccLabel.AutoSize = true;
            ccLabel.Location = new System.Drawing.Point(5, 65);
            ccLabel.Name = (string)ResolveService(6016);
            ccLabel.Size = new System.Drawing.Size(78, 13);
            ccLabel.TabIndex = 6;
            ccLabel.Text = (string)ResolveService(6034);
            // 
            // saveButton
            // 
            saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            saveButton.Location = new System.Drawing.Point(423, 646);
            saveButton.Name = (string)ResolveService(6064);
            saveButton.Size = new System.Drawing.Size(75, 23);
            saveButton.TabIndex = 9;
            saveButton.Text = (string)ResolveService(538);
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += new System.EventHandler(OnSaveClick);
            // 
            // closeButton
            // 
            closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            closeButton.Location = new System.Drawing.Point(504, 646);
            closeButton.Name = (string)ResolveService(548);
            closeButton.Size = new System.Drawing.Size(75, 23);
            closeButton.TabIndex = 10;
            closeButton.Text = (string)ResolveService(570);
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new System.EventHandler(OnCloseClick);
            // 
            // mainTabs
            // 
            mainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            mainTabs.Controls.Add(generalTab);
            mainTabs.Controls.Add(recipientsTab);
            mainTabs.Controls.Add(attachmentsTab);
            mainTabs.Controls.Add(scheduleTab);
            mainTabs.Controls.Add(filtersTab);
            mainTabs.Location = new System.Drawing.Point(5, 37);
            mainTabs.Name = (string)ResolveService(6082);
            mainTabs.SelectedIndex = 0;
            mainTabs.Size = new System.Drawing.Size(578, 603);
            mainTabs.TabIndex = 11;
            // 
            // generalTab
            // 
            generalTab.BackColor = GetControlColor();
            generalTab.Controls.Add(generalGroupBox);
            generalTab.Location = new System.Drawing.Point(4, 22);
            generalTab.Name = (string)ResolveService(6108);
            generalTab.Padding = new System.Windows.Forms.Padding(3);
            generalTab.Size = new System.Drawing.Size(570, 577);
            generalTab.TabIndex = 0;
            generalTab.Text = (string)ResolveService(6128);
            // 
            // recipientsTab
            // 
            recipientsTab.BackColor = GetControlColor();
            recipientsTab.Controls.Add(attachmentGroupBox);
            recipientsTab.Controls.Add(recipientsGroupBox);
            recipientsTab.Controls.Add(customFilterGroup);
            recipientsTab.Location = new System.Drawing.Point(4, 22);
            recipientsTab.Name = (string)ResolveService(6146);
            recipientsTab.Padding = new System.Windows.Forms.Padding(3);
            recipientsTab.Size = new System.Drawing.Size(570, 577);
            recipientsTab.TabIndex = 1;
            recipientsTab.Text = (string)ResolveService(6166);
            // 
            // attachmentGroupBox
            // 
            attachmentGroupBox.Controls.Add(recordTypeComboBox);
            attachmentGroupBox.Controls.Add(attachmentLabel);
            attachmentGroupBox.Location = new System.Drawing.Point(8, 6);
            attachmentGroupBox.Name = (string)ResolveService(6200);
            attachmentGroupBox.Size = new System.Drawing.Size(538, 54);
            attachmentGroupBox.TabIndex = 16;
            attachmentGroupBox.TabStop = false;
            attachmentGroupBox.Text = (string)ResolveService(6222);
            // 
            // recordTypeComboBox
            // 
            recordTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            recordTypeComboBox.FormattingEnabled = true;
            recordTypeComboBox.Items.AddRange(new object[] {
            ResolveService(678),
            ResolveService(696),
            ResolveService(4734)});
            recordTypeComboBox.Location = new System.Drawing.Point(117, 19);
            recordTypeComboBox.Name = (string)ResolveService(6264);
            recordTypeComboBox.Size = new System.Drawing.Size(310, 21);
            recordTypeComboBox.TabIndex = 0;
            recordTypeComboBox.SelectedIndexChanged += new System.EventHandler(UpdateControlStates);
            // 
            // attachmentLabel
            // 
            attachmentLabel.AutoSize = true;
            attachmentLabel.Location = new System.Drawing.Point(6, 22);
            attachmentLabel.Name = (string)ResolveService(1908);
            attachmentLabel.Size = new System.Drawing.Size(72, 13);
            attachmentLabel.TabIndex = 6;
            attachmentLabel.Text = (string)ResolveService(6292);
            // 
            // recipientsGroupBox
            // 
            recipientsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            recipientsGroupBox.Controls.Add(filterUpButton);
            recipientsGroupBox.Controls.Add(templateLabel);
            recipientsGroupBox.Controls.Add(criteriaGroupBox);
            recipientsGroupBox.Controls.Add(criteriaRemoveButton);
            recipientsGroupBox.Controls.Add(criteriaEditButton);
            recipientsGroupBox.Controls.Add(criteriaAddButton);
            recipientsGroupBox.Location = new System.Drawing.Point(6, 129);
            recipientsGroupBox.Name = (string)ResolveService(6320);
            recipientsGroupBox.Size = new System.Drawing.Size(538, 315);
            recipientsGroupBox.TabIndex = 15;
            recipientsGroupBox.TabStop = false;
            recipientsGroupBox.Text = (string)ResolveService(6356);
            // 
            // filterUpButton
            // 
            filterUpButton.Location = new System.Drawing.Point(438, 191);
            filterUpButton.Name = (string)ResolveService(6390);
            filterUpButton.Size = new System.Drawing.Size(94, 23);
            filterUpButton.TabIndex = 7;
            filterUpButton.Text = (string)ResolveService(6414);
            filterUpButton.UseVisualStyleBackColor = true;
            filterUpButton.Click += new System.EventHandler(ValidateInput);
            // 
            // templateLabel
            // 
            templateLabel.Location = new System.Drawing.Point(12, 23);
            templateLabel.Name = (string)ResolveService(2930);
            templateLabel.Size = new System.Drawing.Size(520, 35);
            templateLabel.TabIndex = 5;
            templateLabel.Text = (string)ResolveService(6434);
            // 
            // criteriaGroupBox
            // 
            criteriaGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            criteriaGroupBox.Controls.Add(criteriaGrid);
            criteriaGroupBox.Location = new System.Drawing.Point(12, 61);
            criteriaGroupBox.Name = (string)ResolveService(6730);
            criteriaGroupBox.Size = new System.Drawing.Size(420, 247);
            criteriaGroupBox.TabIndex = 4;
            criteriaGroupBox.TabStop = false;
            // 
            // criteriaGrid
            // 
            criteriaGrid.AllowUserToAddRows = false;
            criteriaGrid.AllowUserToDeleteRows = false;
            criteriaGrid.AllowUserToResizeRows = false;
            criteriaGrid.BackgroundColor = GetControlColor();
            criteriaGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            criteriaGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            criteriaGrid.Cursor = GetGridCursor();
            criteriaGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            criteriaGrid.Location = new System.Drawing.Point(3, 17);
            criteriaGrid.Name = (string)ResolveService(6752);
            criteriaGrid.ReadOnly = true;
            criteriaGrid.RowHeadersVisible = false;
            criteriaGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            criteriaGrid.Size = new System.Drawing.Size(414, 227);
            criteriaGrid.TabIndex = 3;
            // 
            // criteriaRemoveButton
            // 
            criteriaRemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            criteriaRemoveButton.Location = new System.Drawing.Point(438, 129);
            criteriaRemoveButton.Name = (string)ResolveService(2852);
            criteriaRemoveButton.Size = new System.Drawing.Size(94, 23);
            criteriaRemoveButton.TabIndex = 6;
            criteriaRemoveButton.Text = (string)ResolveService(6762);
            criteriaRemoveButton.UseVisualStyleBackColor = true;
            criteriaRemoveButton.Click += new System.EventHandler(RemoveFilterCriteria);
            // 
            // criteriaEditButton
            // 
            criteriaEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            criteriaEditButton.Location = new System.Drawing.Point(438, 100);
            criteriaEditButton.Name = (string)ResolveService(6780);
            criteriaEditButton.Size = new System.Drawing.Size(94, 23);
            criteriaEditButton.TabIndex = 5;
            criteriaEditButton.Text = (string)ResolveService(6798);
            criteriaEditButton.UseVisualStyleBackColor = true;
            criteriaEditButton.Click += new System.EventHandler(EditFilterCriteria);
            // 
            // criteriaAddButton
            // 
            criteriaAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            criteriaAddButton.Location = new System.Drawing.Point(438, 71);
            criteriaAddButton.Name = (string)ResolveService(6812);
            criteriaAddButton.Size = new System.Drawing.Size(94, 23);
            criteriaAddButton.TabIndex = 4;
            criteriaAddButton.Text = (string)ResolveService(6828);
            criteriaAddButton.UseVisualStyleBackColor = true;
            criteriaAddButton.Click += new System.EventHandler(AddFilterCriteria);
            // 
            // attachmentsTab
            // 
            attachmentsTab.BackColor = GetControlColor();
            attachmentsTab.Controls.Add(tabControl);
            attachmentsTab.Controls.Add(triggerComboBox);
            attachmentsTab.Controls.Add(reportLabel);
            attachmentsTab.Location = new System.Drawing.Point(4, 22);
            attachmentsTab.Name = (string)ResolveService(6840);
            attachmentsTab.Size = new System.Drawing.Size(570, 577);
            attachmentsTab.TabIndex = 4;
            attachmentsTab.Text = (string)ResolveService(6860);
            // 
            // tabControl
            // 
            tabControl.Controls.Add(noTriggerTab);
            tabControl.Controls.Add(dateFieldTab);
            tabControl.Controls.Add(dayOfWeekTab);
            tabControl.Controls.Add(dayOfMonthTab);
            tabControl.Location = new System.Drawing.Point(11, 50);
            tabControl.Name = (string)ResolveService(6896);
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(540, 392);
            tabControl.TabIndex = 2;
            // 
            // noTriggerTab
            // 
            noTriggerTab.BackColor = GetControlColor();
            noTriggerTab.Location = new System.Drawing.Point(4, 22);
            noTriggerTab.Name = (string)ResolveService(6920);
            noTriggerTab.Padding = new System.Windows.Forms.Padding(3);
            noTriggerTab.Size = new System.Drawing.Size(532, 366);
            noTriggerTab.TabIndex = 0;
            noTriggerTab.Text = (string)ResolveService(6938);
            // 
            // dateFieldTab
            // 
            dateFieldTab.BackColor = GetControlColor();
            dateFieldTab.Controls.Add(dayGrid);
            dateFieldTab.Controls.Add(dayDeleteButton);
            dateFieldTab.Controls.Add(dayEditButton);
            dateFieldTab.Controls.Add(dayAddButton);
            dateFieldTab.Controls.Add(previewLabel);
            dateFieldTab.Controls.Add(historyGroupBox);
            dateFieldTab.Location = new System.Drawing.Point(4, 22);
            dateFieldTab.Name = (string)ResolveService(6952);
            dateFieldTab.Padding = new System.Windows.Forms.Padding(3);
            dateFieldTab.Size = new System.Drawing.Size(532, 366);
            dateFieldTab.TabIndex = 1;
            dateFieldTab.Text = (string)ResolveService(3682);
            // 
            // dayGrid
            // 
            dayGrid.AllowUserToAddRows = false;
            dayGrid.AllowUserToDeleteRows = false;
            dayGrid.AllowUserToResizeRows = false;
            dayGrid.BackgroundColor = GetControlColor();
            dayGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dayGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dayGrid.Cursor = GetGridCursor();
            dayGrid.Location = new System.Drawing.Point(6, 127);
            dayGrid.Name = (string)ResolveService(6978);
            dayGrid.ReadOnly = true;
            dayGrid.RowHeadersVisible = false;
            dayGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dayGrid.Size = new System.Drawing.Size(428, 237);
            dayGrid.TabIndex = 16;
            // 
            // dayDeleteButton
            // 
            dayDeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            dayDeleteButton.Location = new System.Drawing.Point(444, 185);
            dayDeleteButton.Name = (string)ResolveService(6996);
            dayDeleteButton.Size = new System.Drawing.Size(85, 23);
            dayDeleteButton.TabIndex = 19;
            dayDeleteButton.Text = (string)ResolveService(6762);
            dayDeleteButton.UseVisualStyleBackColor = true;
            dayDeleteButton.Click += new System.EventHandler(DeleteDay);
            // 
            // dayEditButton
            // 
            dayEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            dayEditButton.Location = new System.Drawing.Point(444, 156);
            dayEditButton.Name = (string)ResolveService(7024);
            dayEditButton.Size = new System.Drawing.Size(85, 23);
            dayEditButton.TabIndex = 18;
            dayEditButton.Text = (string)ResolveService(6798);
            dayEditButton.UseVisualStyleBackColor = true;
            dayEditButton.Click += new System.EventHandler(EditDay);
            // 
            // dayAddButton
            // 
            dayAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            dayAddButton.Location = new System.Drawing.Point(444, 127);
            dayAddButton.Name = (string)ResolveService(7048);
            dayAddButton.Size = new System.Drawing.Size(85, 23);
            dayAddButton.TabIndex = 17;
            dayAddButton.Text = (string)ResolveService(6828);
            dayAddButton.UseVisualStyleBackColor = true;
            dayAddButton.Click += new System.EventHandler(AddDay);
            // 
            // previewLabel
            // 
            previewLabel.Location = new System.Drawing.Point(3, 98);
            previewLabel.Name = (string)ResolveService(494);
            previewLabel.Size = new System.Drawing.Size(523, 26);
            previewLabel.TabIndex = 15;
            previewLabel.Text = (string)ResolveService(7070);
            // 
            // historyGroupBox
            // 
            historyGroupBox.Controls.Add(dateFieldComboBox);
            historyGroupBox.Controls.Add(historyLabel);
            historyGroupBox.Controls.Add(historyDateLabel);
            historyGroupBox.Controls.Add(historyStatusLabel);
            historyGroupBox.Location = new System.Drawing.Point(2, 6);
            historyGroupBox.Name = (string)ResolveService(7308);
            historyGroupBox.Size = new System.Drawing.Size(530, 86);
            historyGroupBox.TabIndex = 11;
            historyGroupBox.TabStop = false;
            historyGroupBox.Text = (string)ResolveService(7330);
            // 
            // dateFieldComboBox
            // 
            dateFieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            dateFieldComboBox.FormattingEnabled = true;
            dateFieldComboBox.Location = new System.Drawing.Point(118, 41);
            dateFieldComboBox.Name = (string)ResolveService(7376);
            dateFieldComboBox.Size = new System.Drawing.Size(314, 21);
            dateFieldComboBox.Sorted = true;
            dateFieldComboBox.TabIndex = 2;
            dateFieldComboBox.SelectedIndexChanged += new System.EventHandler(OnDateFieldChanged);
            // 
            // historyLabel
            // 
            historyLabel.AutoSize = true;
            historyLabel.Location = new System.Drawing.Point(10, 20);
            historyLabel.Name = (string)ResolveService(7416);
            historyLabel.Size = new System.Drawing.Size(139, 13);
            historyLabel.TabIndex = 9;
            historyLabel.Text = (string)ResolveService(7434);
            // 
            // historyDateLabel
            // 
            historyDateLabel.AutoSize = true;
            historyDateLabel.Location = new System.Drawing.Point(115, 65);
            historyDateLabel.Name = (string)ResolveService(2994);
            historyDateLabel.Size = new System.Drawing.Size(358, 13);
            historyDateLabel.TabIndex = 6;
            historyDateLabel.Text = (string)ResolveService(7494);
            // 
            // historyStatusLabel
            // 
            historyStatusLabel.AutoSize = true;
            historyStatusLabel.Location = new System.Drawing.Point(12, 45);
            historyStatusLabel.Name = (string)ResolveService(2242);
            historyStatusLabel.Size = new System.Drawing.Size(63, 13);
            historyStatusLabel.TabIndex = 6;
            historyStatusLabel.Text = (string)ResolveService(7644);
            // 
            // dayOfWeekTab
            // 
            dayOfWeekTab.BackColor = GetControlColor();
            dayOfWeekTab.Controls.Add(daysOfWeekToggleButton);
            dayOfWeekTab.Controls.Add(daysOfWeekList);
            dayOfWeekTab.Controls.Add(recipientsListLabel);
            dayOfWeekTab.Location = new System.Drawing.Point(4, 22);
            dayOfWeekTab.Name = (string)ResolveService(7670);
            dayOfWeekTab.Size = new System.Drawing.Size(532, 366);
            dayOfWeekTab.TabIndex = 2;
            dayOfWeekTab.Text = (string)ResolveService(3706);
            // 
            // daysOfWeekToggleButton
            // 
            daysOfWeekToggleButton.Location = new System.Drawing.Point(15, 149);
            daysOfWeekToggleButton.Name = (string)ResolveService(7684);
            daysOfWeekToggleButton.Size = new System.Drawing.Size(138, 23);
            daysOfWeekToggleButton.TabIndex = 1;
            daysOfWeekToggleButton.Text = (string)ResolveService(7718);
            daysOfWeekToggleButton.UseVisualStyleBackColor = true;
            daysOfWeekToggleButton.Click += new System.EventHandler(ToggleAllDaysOfWeek);
            // 
            // daysOfWeekList
            // 
            daysOfWeekList.CheckOnClick = true;
            daysOfWeekList.FormattingEnabled = true;
            daysOfWeekList.Items.AddRange(new object[] {
            ResolveService(7766),
            ResolveService(7782),
            ResolveService(7800),
            ResolveService(7822),
            ResolveService(7842),
            ResolveService(7858),
            ResolveService(7878)});
            daysOfWeekList.Location = new System.Drawing.Point(15, 27);
            daysOfWeekList.Name = (string)ResolveService(7894);
            daysOfWeekList.Size = new System.Drawing.Size(291, 116);
            daysOfWeekList.TabIndex = 0;
            // 
            // recipientsListLabel
            // 
            recipientsListLabel.AutoSize = true;
            recipientsListLabel.Location = new System.Drawing.Point(12, 11);
            recipientsListLabel.Name = (string)ResolveService(7912);
            recipientsListLabel.Size = new System.Drawing.Size(482, 13);
            recipientsListLabel.TabIndex = 0;
            recipientsListLabel.Text = (string)ResolveService(7930);
            // 
            // dayOfMonthTab
            // 
            dayOfMonthTab.BackColor = GetControlColor();
            dayOfMonthTab.Controls.Add(daysOfMonthToggleButton);
            dayOfMonthTab.Controls.Add(daysOfMonthList);
            dayOfMonthTab.Controls.Add(departmentsLabel);
            dayOfMonthTab.Location = new System.Drawing.Point(4, 22);
            dayOfMonthTab.Name = (string)ResolveService(8138);
            dayOfMonthTab.Padding = new System.Windows.Forms.Padding(3);
            dayOfMonthTab.Size = new System.Drawing.Size(532, 366);
            dayOfMonthTab.TabIndex = 3;
            dayOfMonthTab.Text = (string)ResolveService(3732);
            // 
            // daysOfMonthToggleButton
            // 
            daysOfMonthToggleButton.Location = new System.Drawing.Point(15, 332);
            daysOfMonthToggleButton.Name = (string)ResolveService(8152);
            daysOfMonthToggleButton.Size = new System.Drawing.Size(138, 23);
            daysOfMonthToggleButton.TabIndex = 3;
            daysOfMonthToggleButton.Text = (string)ResolveService(7718);
            daysOfMonthToggleButton.UseVisualStyleBackColor = true;
            daysOfMonthToggleButton.Click += new System.EventHandler(ToggleAllDaysOfMonth);
            // 
            // daysOfMonthList
            // 
            daysOfMonthList.CheckOnClick = true;
            daysOfMonthList.FormattingEnabled = true;
            daysOfMonthList.Items.AddRange(new object[] {
            ResolveService(8186),
            ResolveService(8192),
            ResolveService(8198),
            ResolveService(8204),
            ResolveService(8210),
            ResolveService(8216),
            ResolveService(8222),
            ResolveService(8228),
            ResolveService(8234),
            ResolveService(8240),
            ResolveService(8248),
            ResolveService(8256),
            ResolveService(8264),
            ResolveService(8272),
            ResolveService(8280),
            ResolveService(8288),
            ResolveService(8296),
            ResolveService(8304),
            ResolveService(8312),
            ResolveService(8320),
            ResolveService(8328),
            ResolveService(8336),
            ResolveService(8344),
            ResolveService(8352),
            ResolveService(8360),
            ResolveService(8368),
            ResolveService(8376),
            ResolveService(8384),
            ResolveService(8392),
            ResolveService(8400),
            ResolveService(8408),
            ResolveService(8416)});
            daysOfMonthList.Location = new System.Drawing.Point(15, 50);
            daysOfMonthList.Name = (string)ResolveService(8454);
            daysOfMonthList.Size = new System.Drawing.Size(291, 276);
            daysOfMonthList.TabIndex = 1;
            // 
            // departmentsLabel
            // 
            departmentsLabel.Location = new System.Drawing.Point(12, 11);
            departmentsLabel.Name = (string)ResolveService(8472);
            departmentsLabel.Size = new System.Drawing.Size(517, 36);
            departmentsLabel.TabIndex = 2;
            departmentsLabel.Text = resources.GetString((string)ResolveService(8490));
            // 
            // triggerComboBox
            // 
            triggerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            triggerComboBox.FormattingEnabled = true;
            triggerComboBox.Location = new System.Drawing.Point(23, 24);
            triggerComboBox.Name = (string)ResolveService(8518);
            triggerComboBox.Size = new System.Drawing.Size(220, 21);
            triggerComboBox.TabIndex = 1;
            triggerComboBox.SelectedIndexChanged += new System.EventHandler(OnTabSelectorChanged);
            // 
            // reportLabel
            // 
            reportLabel.AutoSize = true;
            reportLabel.Location = new System.Drawing.Point(20, 8);
            reportLabel.Name = (string)ResolveService(8548);
            reportLabel.Size = new System.Drawing.Size(223, 13);
            reportLabel.TabIndex = 0;
            reportLabel.Text = (string)ResolveService(8566);
            // 
            // scheduleTab
            // 
            scheduleTab.BackColor = GetControlColor();
            scheduleTab.Controls.Add(exclusionGroupBox);
            scheduleTab.Controls.Add(mailGroupBox);
            scheduleTab.Location = new System.Drawing.Point(4, 22);
            scheduleTab.Name = (string)ResolveService(8664);
            scheduleTab.Size = new System.Drawing.Size(570, 577);
            scheduleTab.TabIndex = 2;
            scheduleTab.Text = (string)ResolveService(5362);
            // 
            // exclusionGroupBox
            // 
            exclusionGroupBox.Controls.Add(customEmailFieldsEdit);
            exclusionGroupBox.Controls.Add(customEmailFieldsCheckBox);
            exclusionGroupBox.Controls.Add(contactEmailFields);
            exclusionGroupBox.Controls.Add(contactEmailFieldsCheckBox);
            exclusionGroupBox.Controls.Add(primaryEmailCheckBox);
            exclusionGroupBox.Controls.Add(noDateFieldCheckBox);
            exclusionGroupBox.Controls.Add(reportGroupBox);
            exclusionGroupBox.Controls.Add(sendReportRadioButton);
            exclusionGroupBox.Controls.Add(sendToContactRadioButton);
            exclusionGroupBox.Controls.Add(frequencyLabel);
            exclusionGroupBox.Location = new System.Drawing.Point(3, 183);
            exclusionGroupBox.Name = (string)ResolveService(8684);
            exclusionGroupBox.Size = new System.Drawing.Size(548, 374);
            exclusionGroupBox.TabIndex = 9;
            exclusionGroupBox.TabStop = false;
            exclusionGroupBox.Text = (string)ResolveService(8706);
            // 
            // customEmailFieldsEdit
            // 
            customEmailFieldsEdit.EditValue = "";
            customEmailFieldsEdit.Enabled = false;
            customEmailFieldsEdit.Location = new System.Drawing.Point(190, 138);
            customEmailFieldsEdit.Name = (string)ResolveService(8730);
            customEmailFieldsEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            customEmailFieldsEdit.Size = new System.Drawing.Size(267, 20);
            customEmailFieldsEdit.TabIndex = 14;
            // 
            // customEmailFieldsCheckBox
            // 
            customEmailFieldsCheckBox.AutoSize = true;
            customEmailFieldsCheckBox.Location = new System.Drawing.Point(50, 141);
            customEmailFieldsCheckBox.Name = (string)ResolveService(8772);
            customEmailFieldsCheckBox.Size = new System.Drawing.Size(136, 17);
            customEmailFieldsCheckBox.TabIndex = 13;
            customEmailFieldsCheckBox.Text = (string)ResolveService(8822);
            customEmailFieldsCheckBox.UseVisualStyleBackColor = true;
            customEmailFieldsCheckBox.CheckedChanged += new System.EventHandler(SyncCustomEmailFieldsEnabled);
            // 
            // contactEmailFields
            // 
            contactEmailFields.EditValue = "";
            contactEmailFields.Enabled = false;
            contactEmailFields.Location = new System.Drawing.Point(190, 112);
            contactEmailFields.MenuManager = ribbon;
            contactEmailFields.Name = (string)ResolveService(8872);
            contactEmailFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            contactEmailFields.Size = new System.Drawing.Size(267, 20);
            contactEmailFields.TabIndex = 14;
            // 
            // ribbon
            // 
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            ribbon.ExpandCollapseItem});
            ribbon.Location = new System.Drawing.Point(0, 0);
            ribbon.MaxItemId = 1;
            ribbon.Name = (string)ResolveService(588);
            ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowCategoryInCaption = false;
            ribbon.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            ribbon.ShowQatLocationSelector = false;
            ribbon.ShowToolbarCustomizeItem = false;
            ribbon.Size = new System.Drawing.Size(595, 32);
            ribbon.Toolbar.ShowCustomizeItem = false;
            ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            ribbon.Click += new System.EventHandler(HandleNoOpClick);
            // 
            // contactEmailFieldsCheckBox
            // 
            contactEmailFieldsCheckBox.AutoSize = true;
            contactEmailFieldsCheckBox.Location = new System.Drawing.Point(50, 115);
            contactEmailFieldsCheckBox.Name = (string)ResolveService(8916);
            contactEmailFieldsCheckBox.Size = new System.Drawing.Size(111, 17);
            contactEmailFieldsCheckBox.TabIndex = 13;
            contactEmailFieldsCheckBox.Text = (string)ResolveService(8968);
            contactEmailFieldsCheckBox.UseVisualStyleBackColor = true;
            contactEmailFieldsCheckBox.CheckedChanged += new System.EventHandler(SyncContactEmailFieldsEnabled);
            // 
            // primaryEmailCheckBox
            // 
            primaryEmailCheckBox.AutoSize = true;
            primaryEmailCheckBox.Location = new System.Drawing.Point(50, 89);
            primaryEmailCheckBox.Name = (string)ResolveService(9008);
            primaryEmailCheckBox.Size = new System.Drawing.Size(190, 17);
            primaryEmailCheckBox.TabIndex = 12;
            primaryEmailCheckBox.Text = (string)ResolveService(9042);
            primaryEmailCheckBox.UseVisualStyleBackColor = true;
            // 
            // noDateFieldCheckBox
            // 
            noDateFieldCheckBox.AutoSize = true;
            noDateFieldCheckBox.Location = new System.Drawing.Point(281, 167);
            noDateFieldCheckBox.Name = (string)ResolveService(9112);
            noDateFieldCheckBox.Size = new System.Drawing.Size(240, 17);
            noDateFieldCheckBox.TabIndex = 11;
            noDateFieldCheckBox.Text = (string)ResolveService(9164);
            noDateFieldCheckBox.UseVisualStyleBackColor = true;
            // 
            // reportGroupBox
            // 
            reportGroupBox.Controls.Add(frequencyComboBox);
            reportGroupBox.Controls.Add(languageButton);
            reportGroupBox.Controls.Add(reportAddressTextBox);
            reportGroupBox.Controls.Add(subjectFilterLabel);
            reportGroupBox.Controls.Add(sourceLabel);
            reportGroupBox.Controls.Add(scopeLabel);
            reportGroupBox.Controls.Add(modeLabel);
            reportGroupBox.Enabled = false;
            reportGroupBox.Location = new System.Drawing.Point(6, 194);
            reportGroupBox.Name = (string)ResolveService(9256);
            reportGroupBox.Size = new System.Drawing.Size(536, 174);
            reportGroupBox.TabIndex = 10;
            reportGroupBox.TabStop = false;
            reportGroupBox.Text = (string)ResolveService(9292);
            // 
            // frequencyComboBox
            // 
            frequencyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            frequencyComboBox.FormattingEnabled = true;
            frequencyComboBox.Location = new System.Drawing.Point(126, 132);
            frequencyComboBox.Name = (string)ResolveService(9326);
            frequencyComboBox.Size = new System.Drawing.Size(252, 21);
            frequencyComboBox.TabIndex = 10;
            // 
            // languageButton
            // 
            languageButton.Location = new System.Drawing.Point(384, 18);
            languageButton.Name = (string)ResolveService(9352);
            languageButton.Size = new System.Drawing.Size(141, 23);
            languageButton.TabIndex = 9;
            languageButton.Text = (string)ResolveService(9370);
            languageButton.UseVisualStyleBackColor = true;
            languageButton.Click += new System.EventHandler(ConfigureReportColumnsClick);
            // 
            // reportAddressTextBox
            // 
            reportAddressTextBox.Location = new System.Drawing.Point(126, 20);
            reportAddressTextBox.Name = (string)ResolveService(9414);
            reportAddressTextBox.Size = new System.Drawing.Size(252, 21);
            reportAddressTextBox.TabIndex = 3;
            // 
            // subjectFilterLabel
            // 
            subjectFilterLabel.Location = new System.Drawing.Point(19, 76);
            subjectFilterLabel.Name = (string)ResolveService(9444);
            subjectFilterLabel.Size = new System.Drawing.Size(506, 48);
            subjectFilterLabel.TabIndex = 6;
            subjectFilterLabel.Text = resources.GetString((string)ResolveService(9462));
            // 
            // sourceLabel
            // 
            sourceLabel.AutoSize = true;
            sourceLabel.Location = new System.Drawing.Point(19, 135);
            sourceLabel.Name = (string)ResolveService(9490);
            sourceLabel.Size = new System.Drawing.Size(62, 13);
            sourceLabel.TabIndex = 6;
            sourceLabel.Text = (string)ResolveService(9508);
            // 
            // scopeLabel
            // 
            scopeLabel.AutoSize = true;
            scopeLabel.Location = new System.Drawing.Point(19, 23);
            scopeLabel.Name = (string)ResolveService(9532);
            scopeLabel.Size = new System.Drawing.Size(77, 13);
            scopeLabel.TabIndex = 6;
            scopeLabel.Text = (string)ResolveService(9550);
            // 
            // modeLabel
            // 
            modeLabel.AutoSize = true;
            modeLabel.Location = new System.Drawing.Point(123, 44);
            modeLabel.Name = (string)ResolveService(9582);
            modeLabel.Size = new System.Drawing.Size(245, 13);
            modeLabel.TabIndex = 8;
            modeLabel.Text = (string)ResolveService(5840);
            // 
            // sendReportRadioButton
            // 
            sendReportRadioButton.AutoSize = true;
            sendReportRadioButton.Location = new System.Drawing.Point(21, 166);
            sendReportRadioButton.Name = (string)ResolveService(9600);
            sendReportRadioButton.Size = new System.Drawing.Size(253, 17);
            sendReportRadioButton.TabIndex = 2;
            sendReportRadioButton.Text = (string)ResolveService(9634);
            sendReportRadioButton.UseVisualStyleBackColor = true;
            sendReportRadioButton.CheckedChanged += new System.EventHandler(OnSendReportCheckedChanged);
            // 
            // sendToContactRadioButton
            // 
            sendToContactRadioButton.AutoSize = true;
            sendToContactRadioButton.Checked = true;
            sendToContactRadioButton.Location = new System.Drawing.Point(21, 66);
            sendToContactRadioButton.Name = (string)ResolveService(9734);
            sendToContactRadioButton.Size = new System.Drawing.Size(130, 17);
            sendToContactRadioButton.TabIndex = 1;
            sendToContactRadioButton.TabStop = true;
            sendToContactRadioButton.Text = (string)ResolveService(9778);
            sendToContactRadioButton.UseVisualStyleBackColor = true;
            sendToContactRadioButton.CheckedChanged += new System.EventHandler(SyncReportGroupEnabled);
            // 
            // frequencyLabel
            // 
            frequencyLabel.Location = new System.Drawing.Point(6, 20);
            frequencyLabel.Name = (string)ResolveService(638);
            frequencyLabel.Size = new System.Drawing.Size(536, 43);
            frequencyLabel.TabIndex = 0;
            frequencyLabel.Text = resources.GetString((string)ResolveService(9824));
            // 
            // filtersTab
            // 
            filtersTab.BackColor = GetControlColor();
            filtersTab.Controls.Add(logGroupBox);
            filtersTab.Controls.Add(filterGroupBox);
            filtersTab.Controls.Add(filterOptionsGroupBox);
            filtersTab.Location = new System.Drawing.Point(4, 22);
            filtersTab.Name = (string)ResolveService(9850);
            filtersTab.Size = new System.Drawing.Size(570, 577);
            filtersTab.TabIndex = 3;
            filtersTab.Text = (string)ResolveService(9870);
            // 
            // logGroupBox
            // 
            logGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            logGroupBox.Controls.Add(logLabel);
            logGroupBox.Controls.Add(fieldUpdateGrid);
            logGroupBox.Controls.Add(fieldUpdateDeleteButton);
            logGroupBox.Controls.Add(fieldUpdateAddButton);
            logGroupBox.Controls.Add(fieldUpdateEditButton);
            logGroupBox.Location = new System.Drawing.Point(3, 311);
            logGroupBox.Name = (string)ResolveService(9910);
            logGroupBox.Size = new System.Drawing.Size(539, 167);
            logGroupBox.TabIndex = 12;
            logGroupBox.TabStop = false;
            logGroupBox.Text = (string)ResolveService(9932);
            // 
            // logLabel
            // 
            logLabel.AutoSize = true;
            logLabel.Location = new System.Drawing.Point(8, 17);
            logLabel.Name = (string)ResolveService(9962);
            logLabel.Size = new System.Drawing.Size(365, 13);
            logLabel.TabIndex = 14;
            logLabel.Text = (string)ResolveService(9980);
            // 
            // fieldUpdateGrid
            // 
            fieldUpdateGrid.AllowUserToAddRows = false;
            fieldUpdateGrid.AllowUserToDeleteRows = false;
            fieldUpdateGrid.AllowUserToResizeRows = false;
            fieldUpdateGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            fieldUpdateGrid.BackgroundColor = GetControlColor();
            fieldUpdateGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            fieldUpdateGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            fieldUpdateGrid.Cursor = GetGridCursor();
            fieldUpdateGrid.Location = new System.Drawing.Point(6, 49);
            fieldUpdateGrid.Name = (string)ResolveService(10134);
            fieldUpdateGrid.ReadOnly = true;
            fieldUpdateGrid.RowHeadersVisible = false;
            fieldUpdateGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            fieldUpdateGrid.Size = new System.Drawing.Size(414, 112);
            fieldUpdateGrid.TabIndex = 13;
            // 
            // fieldUpdateDeleteButton
            // 
            fieldUpdateDeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            fieldUpdateDeleteButton.Location = new System.Drawing.Point(437, 107);
            fieldUpdateDeleteButton.Name = (string)ResolveService(10168);
            fieldUpdateDeleteButton.Size = new System.Drawing.Size(94, 23);
            fieldUpdateDeleteButton.TabIndex = 10;
            fieldUpdateDeleteButton.Text = (string)ResolveService(6762);
            fieldUpdateDeleteButton.UseVisualStyleBackColor = true;
            fieldUpdateDeleteButton.Click += new System.EventHandler(DeleteFieldUpdateAction);
            // 
            // fieldUpdateAddButton
            // 
            fieldUpdateAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            fieldUpdateAddButton.Location = new System.Drawing.Point(437, 49);
            fieldUpdateAddButton.Name = (string)ResolveService(10212);
            fieldUpdateAddButton.Size = new System.Drawing.Size(94, 23);
            fieldUpdateAddButton.TabIndex = 8;
            fieldUpdateAddButton.Text = (string)ResolveService(6828);
            fieldUpdateAddButton.UseVisualStyleBackColor = true;
            fieldUpdateAddButton.Click += new System.EventHandler(AddFieldUpdateAction);
            // 
            // fieldUpdateEditButton
            // 
            fieldUpdateEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            fieldUpdateEditButton.Location = new System.Drawing.Point(437, 78);
            fieldUpdateEditButton.Name = (string)ResolveService(10250);
            fieldUpdateEditButton.Size = new System.Drawing.Size(94, 23);
            fieldUpdateEditButton.TabIndex = 9;
            fieldUpdateEditButton.Text = (string)ResolveService(6798);
            fieldUpdateEditButton.UseVisualStyleBackColor = true;
            fieldUpdateEditButton.Click += new System.EventHandler(EditFieldUpdateAction);
            // 
            // filterGroupBox
            // 
            filterGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            filterGroupBox.Controls.Add(activityGrid);
            filterGroupBox.Controls.Add(activityDeleteButton);
            filterGroupBox.Controls.Add(activityEditButton);
            filterGroupBox.Controls.Add(activityAddButton);
            filterGroupBox.Controls.Add(startDateLabel);
            filterGroupBox.Location = new System.Drawing.Point(3, 140);
            filterGroupBox.Name = (string)ResolveService(10290);
            filterGroupBox.Size = new System.Drawing.Size(539, 165);
            filterGroupBox.TabIndex = 11;
            filterGroupBox.TabStop = false;
            filterGroupBox.Text = (string)ResolveService(1564);
            // 
            // activityGrid
            // 
            activityGrid.AllowUserToAddRows = false;
            activityGrid.AllowUserToDeleteRows = false;
            activityGrid.AllowUserToResizeRows = false;
            activityGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            activityGrid.BackgroundColor = GetControlColor();
            activityGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            activityGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            activityGrid.Cursor = GetGridCursor();
            activityGrid.Location = new System.Drawing.Point(6, 47);
            activityGrid.Name = (string)ResolveService(10312);
            activityGrid.ReadOnly = true;
            activityGrid.RowHeadersVisible = false;
            activityGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            activityGrid.Size = new System.Drawing.Size(414, 112);
            activityGrid.TabIndex = 7;
            // 
            // activityDeleteButton
            // 
            activityDeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            activityDeleteButton.Location = new System.Drawing.Point(437, 105);
            activityDeleteButton.Name = (string)ResolveService(10342);
            activityDeleteButton.Size = new System.Drawing.Size(94, 23);
            activityDeleteButton.TabIndex = 10;
            activityDeleteButton.Text = (string)ResolveService(6762);
            activityDeleteButton.UseVisualStyleBackColor = true;
            activityDeleteButton.Click += new System.EventHandler(DeleteActivity);
            // 
            // activityEditButton
            // 
            activityEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            activityEditButton.Location = new System.Drawing.Point(437, 76);
            activityEditButton.Name = (string)ResolveService(10380);
            activityEditButton.Size = new System.Drawing.Size(94, 23);
            activityEditButton.TabIndex = 9;
            activityEditButton.Text = (string)ResolveService(6798);
            activityEditButton.UseVisualStyleBackColor = true;
            activityEditButton.Click += new System.EventHandler(EditActivity);
            // 
            // activityAddButton
            // 
            activityAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            activityAddButton.Location = new System.Drawing.Point(437, 47);
            activityAddButton.Name = (string)ResolveService(10414);
            activityAddButton.Size = new System.Drawing.Size(94, 23);
            activityAddButton.TabIndex = 8;
            activityAddButton.Text = (string)ResolveService(6828);
            activityAddButton.UseVisualStyleBackColor = true;
            activityAddButton.Click += new System.EventHandler(AddActivity);
            // 
            // startDateLabel
            // 
            startDateLabel.AutoSize = true;
            startDateLabel.Location = new System.Drawing.Point(8, 22);
            startDateLabel.Name = (string)ResolveService(10446);
            startDateLabel.Size = new System.Drawing.Size(437, 13);
            startDateLabel.TabIndex = 6;
            startDateLabel.Text = (string)ResolveService(10464);
            // 
            // filterOptionsGroupBox
            // 
            filterOptionsGroupBox.Controls.Add(attachMessageCheckBox);
            filterOptionsGroupBox.Controls.Add(historyTypeComboBox);
            filterOptionsGroupBox.Controls.Add(recordHistoryCheckBox);
            filterOptionsGroupBox.Controls.Add(urgentLabel);
            filterOptionsGroupBox.Controls.Add(filterInfoLabel);
            filterOptionsGroupBox.Controls.Add(categoryLabel);
            filterOptionsGroupBox.Controls.Add(priorityLabel);
            filterOptionsGroupBox.Location = new System.Drawing.Point(3, 12);
            filterOptionsGroupBox.Name = (string)ResolveService(1542);
            filterOptionsGroupBox.Size = new System.Drawing.Size(548, 122);
            filterOptionsGroupBox.TabIndex = 10;
            filterOptionsGroupBox.TabStop = false;
            filterOptionsGroupBox.Text = (string)ResolveService(10646);
            // 
            // attachMessageCheckBox
            // 
            attachMessageCheckBox.AutoSize = true;
            attachMessageCheckBox.Location = new System.Drawing.Point(162, 95);
            attachMessageCheckBox.Name = (string)ResolveService(10682);
            attachMessageCheckBox.Size = new System.Drawing.Size(15, 14);
            attachMessageCheckBox.TabIndex = 8;
            attachMessageCheckBox.UseVisualStyleBackColor = true;
            // 
            // historyTypeComboBox
            // 
            historyTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            historyTypeComboBox.FormattingEnabled = true;
            historyTypeComboBox.Location = new System.Drawing.Point(162, 67);
            historyTypeComboBox.Name = (string)ResolveService(10710);
            historyTypeComboBox.Size = new System.Drawing.Size(260, 21);
            historyTypeComboBox.Sorted = true;
            historyTypeComboBox.TabIndex = 7;
            // 
            // recordHistoryCheckBox
            // 
            recordHistoryCheckBox.AutoSize = true;
            recordHistoryCheckBox.Location = new System.Drawing.Point(162, 47);
            recordHistoryCheckBox.Name = (string)ResolveService(10740);
            recordHistoryCheckBox.Size = new System.Drawing.Size(15, 14);
            recordHistoryCheckBox.TabIndex = 3;
            recordHistoryCheckBox.UseVisualStyleBackColor = true;
            // 
            // urgentLabel
            // 
            urgentLabel.AutoSize = true;
            urgentLabel.Location = new System.Drawing.Point(5, 95);
            urgentLabel.Name = (string)ResolveService(10776);
            urgentLabel.Size = new System.Drawing.Size(150, 13);
            urgentLabel.TabIndex = 6;
            urgentLabel.Text = (string)ResolveService(10794);
            // 
            // filterInfoLabel
            // 
            filterInfoLabel.AutoSize = true;
            filterInfoLabel.Location = new System.Drawing.Point(5, 20);
            filterInfoLabel.Name = (string)ResolveService(10858);
            filterInfoLabel.Size = new System.Drawing.Size(522, 13);
            filterInfoLabel.TabIndex = 6;
            filterInfoLabel.Text = (string)ResolveService(10876);
            // 
            // categoryLabel
            // 
            categoryLabel.AutoSize = true;
            categoryLabel.Location = new System.Drawing.Point(5, 71);
            categoryLabel.Name = (string)ResolveService(11094);
            categoryLabel.Size = new System.Drawing.Size(72, 13);
            categoryLabel.TabIndex = 6;
            categoryLabel.Text = (string)ResolveService(11112);
            // 
            // priorityLabel
            // 
            priorityLabel.AutoSize = true;
            priorityLabel.Location = new System.Drawing.Point(5, 48);
            priorityLabel.Name = (string)ResolveService(11142);
            priorityLabel.Size = new System.Drawing.Size(82, 13);
            priorityLabel.TabIndex = 6;
            priorityLabel.Text = (string)ResolveService(11160);
            // 
            // AddNoticeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 681);
            this.Controls.Add(mainTabs);
            this.Controls.Add(closeButton);
            this.Controls.Add(saveButton);
            this.Controls.Add(ribbon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject((string)ResolveService(774))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = (string)ResolveService(11194);
            this.Ribbon = ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = (string)ResolveService(11224);
            this.Load += new System.EventHandler(HandleLoad);
            generalGroupBox.ResumeLayout(false);
            generalGroupBox.PerformLayout();
            customFilterGroup.ResumeLayout(false);
            customFilterGroup.PerformLayout();
            mailGroupBox.ResumeLayout(false);
            mailGroupBox.PerformLayout();
            mainTabs.ResumeLayout(false);
            generalTab.ResumeLayout(false);
            recipientsTab.ResumeLayout(false);
            attachmentGroupBox.ResumeLayout(false);
            attachmentGroupBox.PerformLayout();
            recipientsGroupBox.ResumeLayout(false);
            criteriaGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)criteriaGrid).EndInit();
            attachmentsTab.ResumeLayout(false);
            attachmentsTab.PerformLayout();
            tabControl.ResumeLayout(false);
            dateFieldTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dayGrid).EndInit();
            historyGroupBox.ResumeLayout(false);
            historyGroupBox.PerformLayout();
            dayOfWeekTab.ResumeLayout(false);
            dayOfWeekTab.PerformLayout();
            dayOfMonthTab.ResumeLayout(false);
            scheduleTab.ResumeLayout(false);
            exclusionGroupBox.ResumeLayout(false);
            exclusionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)customEmailFieldsEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)contactEmailFields.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ribbon).EndInit();
            reportGroupBox.ResumeLayout(false);
            reportGroupBox.PerformLayout();
            filtersTab.ResumeLayout(false);
            logGroupBox.ResumeLayout(false);
            logGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)fieldUpdateGrid).EndInit();
            filterGroupBox.ResumeLayout(false);
            filterGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)activityGrid).EndInit();
            filterOptionsGroupBox.ResumeLayout(false);
            filterOptionsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
