using Norbetec.Localization;

namespace Norbetec.Forms
{
    partial class MainForm
    {
        private DevExpress.XtraEditors.TextEdit txtSearch;
        private DevExpress.XtraEditors.LabelControl lblServiceStatus;
        private DevExpress.XtraEditors.SimpleButton btnStartStop;
        private DevExpress.XtraGrid.Columns.GridColumn colNotify;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem bbiEmailOptions;
        private DevExpress.XtraBars.BarButtonItem bbiMailMerge;
        private DevExpress.XtraBars.BarButtonItem bbiWhatsNew;
        private DevExpress.XtraBars.BarButtonItem bbiLogViewer;
        private DevExpress.XtraBars.BarButtonItem bbiAbout;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.bbiEmailOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMailMerge = new DevExpress.XtraBars.BarButtonItem();
            this.bbiWhatsNew = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLogViewer = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.svgImageBoxLogo = new DevExpress.XtraEditors.SvgImageBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnHome = new DevExpress.XtraEditors.SimpleButton();
            this.btnNotices = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddNotice = new DevExpress.XtraEditors.SimpleButton();
            this.btnEmailConfig = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblServiceStatus = new DevExpress.XtraEditors.LabelControl();
            this.btnStartStop = new DevExpress.XtraEditors.SimpleButton();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.txtSearch = new DevExpress.XtraEditors.TextEdit();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.gridNotice = new DevExpress.XtraGrid.GridControl();
            this.gridViewNotice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotify = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNotice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.bbiEmailOptions,
            this.bbiMailMerge,
            this.bbiWhatsNew,
            this.bbiLogViewer,
            this.bbiAbout,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 9;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl.Size = new System.Drawing.Size(1000, 31);
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ribbonPage
            // 
            this.ribbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup});
            this.ribbonPage.Name = "ribbonPage";
            this.ribbonPage.Text = "Home";
            // 
            // ribbonPageGroup
            // 
            this.ribbonPageGroup.ItemLinks.Add(this.bbiEmailOptions);
            this.ribbonPageGroup.ItemLinks.Add(this.bbiMailMerge);
            this.ribbonPageGroup.ItemLinks.Add(this.bbiWhatsNew);
            this.ribbonPageGroup.ItemLinks.Add(this.bbiLogViewer);
            this.ribbonPageGroup.ItemLinks.Add(this.bbiAbout);
            this.ribbonPageGroup.Name = "ribbonPageGroup";
            // 
            // bbiEmailOptions
            // 
            this.bbiEmailOptions.Caption = Strings.MainForm_LoadStrings_Settings;
            this.bbiEmailOptions.Id = 1;
            this.bbiEmailOptions.Name = "bbiEmailOptions";
            this.bbiEmailOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EmailOptions_Click);
            // 
            // bbiMailMerge
            // 
            this.bbiMailMerge.Caption = Strings.MainForm_LoadStrings_Template_Editor;
            this.bbiMailMerge.Id = 2;
            this.bbiMailMerge.Name = "bbiMailMerge";
            this.bbiMailMerge.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MailMerge_Click);
            // 
            // bbiWhatsNew
            // 
            this.bbiWhatsNew.Caption = Strings.WhatsNewForm_LoadStrings_What_s_New;
            this.bbiWhatsNew.Id = 3;
            this.bbiWhatsNew.Name = "bbiWhatsNew";
            this.bbiWhatsNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bhWhatsNew_ItemClick);
            // 
            // bbiLogViewer
            // 
            this.bbiLogViewer.Caption = Strings.LogViewerForm_LoadStrings_Log_Viewer;
            this.bbiLogViewer.Id = 4;
            this.bbiLogViewer.Name = "bbiLogViewer";
            this.bbiLogViewer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bhLogViewer_ItemClick);
            // 
            // bbiAbout
            // 
            this.bbiAbout.Caption = Strings.MainForm_LoadStrings_About;
            this.bbiAbout.Id = 5;
            this.bbiAbout.Name = "bbiAbout";
            this.bbiAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.About_Click);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "All";
            this.barButtonItem1.Id = 6;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bhrAll_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Auto";
            this.barButtonItem2.Id = 7;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bhrAuto_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Manual";
            this.barButtonItem3.Id = 8;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bhrManual_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.barButtonItem1);
            this.popupMenu1.ItemLinks.Add(this.barButtonItem2);
            this.popupMenu1.ItemLinks.Add(this.barButtonItem3);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbonControl;
            this.popupMenu1.BeforePopup += new System.EventHandler(this.ddbtnMenu_BeforePopup);
            // 
            // svgImageBoxLogo
            // 
            this.svgImageBoxLogo.Location = new System.Drawing.Point(12, 42);
            this.svgImageBoxLogo.Name = "svgImageBoxLogo";
            this.svgImageBoxLogo.Size = new System.Drawing.Size(32, 32);
            this.svgImageBoxLogo.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgImageBoxLogo.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(50, 48);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = Norbetec.Common.ProgramHelper.ProgramName;
            // 
            // btnHome
            // 
            this.btnHome.Location = new System.Drawing.Point(12, 90);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(150, 30);
            this.btnHome.TabIndex = 1;
            this.btnHome.Text = "Home";
            // 
            // btnNotices
            // 
            this.btnNotices.Location = new System.Drawing.Point(12, 126);
            this.btnNotices.Name = "btnNotices";
            this.btnNotices.Size = new System.Drawing.Size(150, 30);
            this.btnNotices.TabIndex = 2;
            // 
            // btnAddNotice
            // 
            this.btnAddNotice.Location = new System.Drawing.Point(12, 162);
            this.btnAddNotice.Name = "btnAddNotice";
            this.btnAddNotice.Size = new System.Drawing.Size(150, 30);
            this.btnAddNotice.TabIndex = 3;
            this.btnAddNotice.Click += new System.EventHandler(this.btnAddNotice_Click);
            // 
            // btnEmailConfig
            // 
            this.btnEmailConfig.Location = new System.Drawing.Point(12, 198);
            this.btnEmailConfig.Name = "btnEmailConfig";
            this.btnEmailConfig.Size = new System.Drawing.Size(150, 30);
            this.btnEmailConfig.TabIndex = 4;
            this.btnEmailConfig.Click += new System.EventHandler(this.btnEmailConfig_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 250);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Service:";
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.AutoSize = false;
            this.lblServiceStatus.Location = new System.Drawing.Point(12, 270);
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Size = new System.Drawing.Size(150, 42);
            // 
            // btnStartStop
            // 
            this.btnStartStop.Location = new System.Drawing.Point(12, 316);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Size = new System.Drawing.Size(150, 30);
            this.btnStartStop.TabIndex = 5;
            this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(180, 48);
            this.lblTitle.Name = "lblTitle";
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Location = new System.Drawing.Point(590, 46);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(220, 20);
            this.txtSearch.TabIndex = 6;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dropDownButton1.DropDownControl = this.popupMenu1;
            this.dropDownButton1.Location = new System.Drawing.Point(820, 43);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(168, 26);
            this.dropDownButton1.TabIndex = 7;
            this.dropDownButton1.Text = "Auto / Manual";
            // 
            // gridNotice
            // 
            this.gridNotice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridNotice.Location = new System.Drawing.Point(180, 78);
            this.gridNotice.MainView = this.gridViewNotice;
            this.gridNotice.Name = "gridNotice";
            this.gridNotice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gridNotice.Size = new System.Drawing.Size(808, 420);
            this.gridNotice.TabIndex = 8;
            this.gridNotice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewNotice});
            // 
            // gridViewNotice
            // 
            this.gridViewNotice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colId,
            this.colName,
            this.colNotify});
            this.gridViewNotice.GridControl = this.gridNotice;
            this.gridViewNotice.Name = "gridViewNotice";
            this.gridViewNotice.OptionsSelection.MultiSelect = true;
            this.gridViewNotice.OptionsView.ShowGroupPanel = false;
            this.gridViewNotice.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_ShowingEditor);
            // 
            // colId
            // 
            this.colId.Caption = "ID";
            this.colId.FieldName = "ID";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.AllowEdit = false;
            this.colId.Visible = true;
            this.colId.VisibleIndex = 0;
            this.colId.Width = 50;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.ColumnEdit = this.repositoryItemTextEdit1;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 420;
            // 
            // colNotify
            // 
            this.colNotify.Caption = "Auto";
            this.colNotify.FieldName = "Auto";
            this.colNotify.Name = "notifyAndNegotiate";
            this.colNotify.Visible = true;
            this.colNotify.VisibleIndex = 2;
            this.colNotify.Width = 60;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton1.Location = new System.Drawing.Point(180, 506);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(128, 28);
            this.simpleButton1.TabIndex = 9;
            this.simpleButton1.Text = Strings.MainForm_AddGridColumns_Edit_Notice;
            this.simpleButton1.Click += new System.EventHandler(this.EditNotice_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton2.Location = new System.Drawing.Point(314, 506);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(128, 28);
            this.simpleButton2.TabIndex = 10;
            this.simpleButton2.Text = Strings.MainForm_AddGridColumns_Duplicate_Notice;
            this.simpleButton2.Click += new System.EventHandler(this.CopyNotice_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton3.Location = new System.Drawing.Point(448, 506);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(128, 28);
            this.simpleButton3.TabIndex = 11;
            this.simpleButton3.Text = Strings.MainForm_AddGridColumns_Delete_Notice;
            this.simpleButton3.Click += new System.EventHandler(this.DeleteNotice_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton4.Location = new System.Drawing.Point(582, 506);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(128, 28);
            this.simpleButton4.TabIndex = 12;
            this.simpleButton4.Text = Strings.MainForm_AddGridColumns_Move_Up;
            this.simpleButton4.Click += new System.EventHandler(this.MoveNoticeUp_Click);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton5.Location = new System.Drawing.Point(716, 506);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(128, 28);
            this.simpleButton5.TabIndex = 13;
            this.simpleButton5.Text = Strings.MainForm_AddGridColumns_Move_Down;
            this.simpleButton5.Click += new System.EventHandler(this.MoveNoticeDown_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton6.Location = new System.Drawing.Point(850, 506);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(128, 28);
            this.simpleButton6.TabIndex = 14;
            this.simpleButton6.Text = Strings.MainForm_AddGridColumns_Run_Notice;
            this.simpleButton6.Click += new System.EventHandler(this.RunNotice_Click);
            // 
            // simpleButton9
            // 
            this.simpleButton9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton9.Location = new System.Drawing.Point(626, 550);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new System.Drawing.Size(116, 28);
            this.simpleButton9.TabIndex = 15;
            this.simpleButton9.Text = "Save";
            this.simpleButton9.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton8.Location = new System.Drawing.Point(748, 550);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new System.Drawing.Size(116, 28);
            this.simpleButton8.TabIndex = 16;
            this.simpleButton8.Text = "Save and Exit";
            this.simpleButton8.Click += new System.EventHandler(this.SaveAndExit_Click);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton7.Location = new System.Drawing.Point(870, 550);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new System.Drawing.Size(116, 28);
            this.simpleButton7.TabIndex = 17;
            this.simpleButton7.Text = Strings.LoginForm_LoadStrings__Close;
            this.simpleButton7.Click += new System.EventHandler(this.Close_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 590);
            this.Controls.Add(this.simpleButton7);
            this.Controls.Add(this.simpleButton8);
            this.Controls.Add(this.simpleButton9);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.gridNotice);
            this.Controls.Add(this.dropDownButton1);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnStartStop);
            this.Controls.Add(this.lblServiceStatus);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnEmailConfig);
            this.Controls.Add(this.btnAddNotice);
            this.Controls.Add(this.btnNotices);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.svgImageBoxLogo);
            this.Controls.Add(this.ribbonControl);
            this.IconOptions.Image = Properties.Resources.AppIcon;
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Norbetec.Common.ProgramHelper.ProgramName;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNotice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
