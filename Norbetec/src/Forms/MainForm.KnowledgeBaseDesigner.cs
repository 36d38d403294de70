using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Norbetec.Properties;

namespace Norbetec.Forms
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btni_ViewTopLink = new DevExpress.XtraBars.BarButtonItem();
            this.btni_AddTopLink = new DevExpress.XtraBars.BarButtonItem();
            this.btni_EditTopLink = new DevExpress.XtraBars.BarButtonItem();
            this.btni_DropTopLink = new DevExpress.XtraBars.BarButtonItem();
            this.btni_AddBottomLink = new DevExpress.XtraBars.BarButtonItem();
            this.btni_EditBottomLink = new DevExpress.XtraBars.BarButtonItem();
            this.btni_DropBottomLink = new DevExpress.XtraBars.BarButtonItem();
            this.btni_RestoreAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_RestoreExported = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_Translations = new DevExpress.XtraBars.BarButtonItem();
            this.btna_AddOwnTranslation = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.pg_KnowledgeBase = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pgr_Knowledges = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.btnI_AddNote = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_ViewNote = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_Duplicate = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_EditNote = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_DelNote = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_EndNote = new DevExpress.XtraBars.BarButtonItem();
            this.btni_ViewFile = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_PrintNote = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_ViewVersions = new DevExpress.XtraBars.BarButtonItem();
            this.pgr_Notifications = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.btnI_PublishNote = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_ReadTermsNote = new DevExpress.XtraBars.BarButtonItem();
            this.btnI_DisableTermsNote = new DevExpress.XtraBars.BarButtonItem();
            this.gridC_Notes = new DevExpress.XtraGrid.GridControl();
            this.gridV_Notes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colN_Ident = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repT_Ident = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colB_Humans = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colB_Systems = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colT_ValidFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repIC_Expire = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repM_Content = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.panelC_RichText = new DevExpress.XtraEditors.DropDownButton();
            this.partC_UpSplitter = new DevExpress.XtraEditors.PanelControl();
            this.partC_BottomSplitter = new DevExpress.XtraEditors.PanelControl();
            this.partC_Middle = new System.Windows.Forms.Panel();
            this.gridC_TBottomLinks = new DevExpress.XtraGrid.GridControl();
            this.gridV_TBottomLinks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colL_NoteIdent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colL_LangCd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colL_Label = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colL_BottomLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.menV_TBottomLinks = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiL_Edit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiL_Remove = new DevExpress.XtraBars.BarButtonItem();
            this.bbiL_Add = new DevExpress.XtraBars.BarButtonItem();
            this.repL_BottomLink = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridC_Notes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridV_Notes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repT_Ident)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIC_Expire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repM_Content)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partC_UpSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partC_BottomSplitter)).BeginInit();
            this.partC_Middle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridC_TBottomLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridV_TBottomLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menV_TBottomLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repL_BottomLink)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barStaticItem1,
            this.btnI_AddNote,
            this.btnI_ViewNote,
            this.btnI_Duplicate,
            this.btnI_EditNote,
            this.btnI_DelNote,
            this.btnI_EndNote,
            this.btnI_PrintNote,
            this.btni_ViewFile,
            this.btnI_ViewVersions,
            this.btnI_PublishNote,
            this.btnI_ReadTermsNote,
            this.btnI_DisableTermsNote,
            this.btnI_Translations,
            this.btna_AddOwnTranslation,
            this.btnI_RestoreExported,
            this.btni_AddTopLink,
            this.btni_DropTopLink,
            this.btni_EditTopLink,
            this.btni_AddBottomLink,
            this.btni_EditBottomLink,
            this.btni_DropBottomLink,
            this.btni_ViewTopLink,
            this.btni_RestoreAll});
            this.ribbonControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ribbonControl1.MaxItemId = 20;
            this.ribbonControl1.OptionsFormCustomizing.ShowQatLocationSelector = true;
            this.ribbonControl1.OptionsPageCategories.ShowCaption = true;
            this.ribbonControl1.OptionsTouch.ShowTouchUI = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            new DevExpress.XtraBars.Ribbon.RibbonPageCategory(resources.GetString("ribbonControl1.PageCategories"), Color.Yellow, true)});
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.pg_KnowledgeBase});
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // btni_ViewTopLink
            // 
            this.btni_ViewTopLink.Caption = "ViewTopLink";
            this.btni_ViewTopLink.CategoryGuid = new System.Guid("4315f64d-8f2a-404a-8fb3-966f8c52eb10");
            this.btni_ViewTopLink.Id = 18;
            this.btni_ViewTopLink.LargeImage = Resources.GetViewImage();
            this.btni_ViewTopLink.Name = "btni_ViewTopLink";
            // 
            // btni_AddTopLink
            // 
            this.btni_AddTopLink.Caption = "AddTopLink";
            this.btni_AddTopLink.CategoryGuid = new System.Guid("4315f64d-8f2a-404a-8fb3-966f8c52eb10");
            this.btni_AddTopLink.Id = 14;
            this.btni_AddTopLink.LargeImage = Resources.GetAddImage();
            this.btni_AddTopLink.Name = "btni_AddTopLink";
            // 
            // btni_EditTopLink
            // 
            this.btni_EditTopLink.Caption = "EditTopLink";
            this.btni_EditTopLink.CategoryGuid = new System.Guid("4315f64d-8f2a-404a-8fb3-966f8c52eb10");
            this.btni_EditTopLink.Id = 16;
            this.btni_EditTopLink.Name = "btni_EditTopLink";
            // 
            // btni_DropTopLink
            // 
            this.btni_DropTopLink.Caption = "DropTopLink";
            this.btni_DropTopLink.CategoryGuid = new System.Guid("4315f64d-8f2a-404a-8fb3-966f8c52eb10");
            this.btni_DropTopLink.Id = 15;
            this.btni_DropTopLink.LargeImage = Resources.GetRemoveImage();
            this.btni_DropTopLink.Name = "btni_DropTopLink";
            // 
            // btni_AddBottomLink
            // 
            this.btni_AddBottomLink.Caption = "AddBottomLink";
            this.btni_AddBottomLink.CategoryGuid = new System.Guid("3168b2ef-ef5f-4698-94f3-42597028dd8b");
            this.btni_AddBottomLink.Id = 17;
            this.btni_AddBottomLink.LargeImage = Resources.GetAddImage();
            this.btni_AddBottomLink.Name = "btni_AddBottomLink";
            // 
            // btni_EditBottomLink
            // 
            this.btni_EditBottomLink.Caption = "EditBottomLink";
            this.btni_EditBottomLink.CategoryGuid = new System.Guid("3168b2ef-ef5f-4698-94f3-42597028dd8b");
            this.btni_EditBottomLink.Id = 19;
            this.btni_EditBottomLink.Name = "btni_EditBottomLink";
            // 
            // btni_DropBottomLink
            // 
            this.btni_DropBottomLink.Caption = "DropBottomLink";
            this.btni_DropBottomLink.CategoryGuid = new System.Guid("3168b2ef-ef5f-4698-94f3-42597028dd8b");
            this.btni_DropBottomLink.Id = 3;
            this.btni_DropBottomLink.LargeImage = Resources.GetRemoveImage();
            this.btni_DropBottomLink.Name = "btni_DropBottomLink";
            // 
            // btni_RestoreAll
            // 
            resources.ApplyResources(this.btni_RestoreAll, "btni_RestoreAll");
            this.btni_RestoreAll.CategoryGuid = new System.Guid("279a1e7a-2679-4144-9555-b087c4170663");
            this.btni_RestoreAll.Id = 24;
            this.btni_RestoreAll.LargeImage = Resources.GetRestoreAllImage();
            this.btni_RestoreAll.Name = "btni_RestoreAll";
            // 
            // btnI_RestoreExported
            // 
            resources.ApplyResources(this.btnI_RestoreExported, "btnI_RestoreExported");
            this.btnI_RestoreExported.CategoryGuid = new System.Guid("279a1e7a-2679-4144-9555-b087c4170663");
            this.btnI_RestoreExported.Id = 23;
            this.btnI_RestoreExported.LargeImage = Resources.GetViewNoteImage();
            this.btnI_RestoreExported.Name = "btnI_RestoreExported";
            // 
            // btnI_Translations
            // 
            resources.ApplyResources(this.btnI_Translations, "btnI_Translations");
            this.btnI_Translations.Id = 21;
            this.btnI_Translations.LargeImage = Resources.GetAddImage();
            this.btnI_Translations.Name = "btnI_Translations";
            // 
            // btna_AddOwnTranslation
            // 
            resources.ApplyResources(this.btna_AddOwnTranslation, "btna_AddOwnTranslation");
            this.btna_AddOwnTranslation.Enabled = false;
            this.btna_AddOwnTranslation.Id = 22;
            this.btna_AddOwnTranslation.LargeImage = Resources.GetDuplicateImage();
            this.btna_AddOwnTranslation.Name = "btna_AddOwnTranslation";
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.CategoryGuid = new System.Guid("16196906-7f83-45a1-895e-9313585ef262");
            this.barStaticItem1.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.barStaticItem1.Id = 1;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // pg_KnowledgeBase
            // 
            this.pg_KnowledgeBase.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pgr_Knowledges,
            this.pgr_Notifications});
            this.pg_KnowledgeBase.MergeOrder = 200;
            this.pg_KnowledgeBase.Name = "pg_KnowledgeBase";
            resources.ApplyResources(this.pg_KnowledgeBase, "pg_KnowledgeBase");
            // 
            // pgr_Knowledges
            // 
            resources.ApplyResources(this.pgr_Knowledges, "pgr_Knowledges");
            this.pgr_Knowledges.ItemLinks.Add(this.btnI_AddNote);
            this.pgr_Knowledges.ItemLinks.Add(this.btnI_ViewNote);
            this.pgr_Knowledges.ItemLinks.Add(this.btnI_Duplicate);
            this.pgr_Knowledges.ItemLinks.Add(this.btnI_EditNote);
            this.pgr_Knowledges.ItemLinks.Add(this.btnI_DelNote);
            this.pgr_Knowledges.ItemLinks.Add(this.btnI_EndNote);
            this.pgr_Knowledges.ItemLinks.Add(this.btni_ViewFile);
            this.pgr_Knowledges.ItemLinks.Add(this.btnI_PrintNote);
            this.pgr_Knowledges.ItemLinks.Add(this.btnI_ViewVersions);
            this.pgr_Knowledges.Name = "pgr_Knowledges";
            // 
            // btnI_AddNote
            // 
            resources.ApplyResources(this.btnI_AddNote, "btnI_AddNote");
            this.btnI_AddNote.CategoryGuid = new System.Guid("279a1e7a-2679-4144-9555-b087c4170663");
            this.btnI_AddNote.Id = 4;
            this.btnI_AddNote.LargeImage = Resources.GetAddImage();
            this.btnI_AddNote.Name = "btnI_AddNote";
            // 
            // btnI_ViewNote
            // 
            resources.ApplyResources(this.btnI_ViewNote, "btnI_ViewNote");
            this.btnI_ViewNote.Id = 5;
            this.btnI_ViewNote.LargeImage = Resources.GetViewNoteImage();
            this.btnI_ViewNote.Name = "btnI_ViewNote";
            // 
            // btnI_Duplicate
            // 
            resources.ApplyResources(this.btnI_Duplicate, "btnI_Duplicate");
            this.btnI_Duplicate.Id = 13;
            this.btnI_Duplicate.LargeImage = Resources.GetDuplicateImage();
            this.btnI_Duplicate.Name = "btnI_Duplicate";
            // 
            // btnI_EditNote
            // 
            resources.ApplyResources(this.btnI_EditNote, "btnI_EditNote");
            this.btnI_EditNote.Id = 6;
            this.btnI_EditNote.Name = "btnI_EditNote";
            // 
            // btnI_DelNote
            // 
            resources.ApplyResources(this.btnI_DelNote, "btnI_DelNote");
            this.btnI_DelNote.CategoryGuid = new System.Guid("fee33b56-4acb-412f-8f18-c9fb1e81e2e4");
            this.btnI_DelNote.Id = 8;
            this.btnI_DelNote.LargeImage = Resources.GetRemoveImage();
            this.btnI_DelNote.Name = "btnI_DelNote";
            // 
            // btnI_EndNote
            // 
            resources.ApplyResources(this.btnI_EndNote, "btnI_EndNote");
            this.btnI_EndNote.CategoryGuid = new System.Guid("fee33b56-4acb-412f-8f18-c9fb1e81e2e4");
            this.btnI_EndNote.Id = 12;
            this.btnI_EndNote.LargeImage = Resources.GetRestoreAllImage();
            this.btnI_EndNote.Name = "btnI_EndNote";
            // 
            // btni_ViewFile
            // 
            resources.ApplyResources(this.btni_ViewFile, "btni_ViewFile");
            this.btni_ViewFile.Id = 7;
            this.btni_ViewFile.LargeImage = Resources.GetViewImage();
            this.btni_ViewFile.Name = "btni_ViewFile";
            // 
            // btnI_PrintNote
            // 
            resources.ApplyResources(this.btnI_PrintNote, "btnI_PrintNote");
            this.btnI_PrintNote.Id = 10;
            this.btnI_PrintNote.Name = "btnI_PrintNote";
            // 
            // btnI_ViewVersions
            // 
            resources.ApplyResources(this.btnI_ViewVersions, "btnI_ViewVersions");
            this.btnI_ViewVersions.Id = 11;
            this.btnI_ViewVersions.LargeImage = Resources.GetViewImage();
            this.btnI_ViewVersions.Name = "btnI_ViewVersions";
            // 
            // pgr_Notifications
            // 
            resources.ApplyResources(this.pgr_Notifications, "pgr_Notifications");
            this.pgr_Notifications.ItemLinks.Add(this.btnI_PublishNote);
            this.pgr_Notifications.ItemLinks.Add(this.btnI_ReadTermsNote);
            this.pgr_Notifications.ItemLinks.Add(this.btnI_DisableTermsNote);
            this.pgr_Notifications.Name = "pgr_Notifications";
            // 
            // btnI_PublishNote
            // 
            resources.ApplyResources(this.btnI_PublishNote, "btnI_PublishNote");
            this.btnI_PublishNote.Id = 9;
            this.btnI_PublishNote.Name = "btnI_PublishNote";
            // 
            // btnI_ReadTermsNote
            // 
            resources.ApplyResources(this.btnI_ReadTermsNote, "btnI_ReadTermsNote");
            this.btnI_ReadTermsNote.Id = 25;
            this.btnI_ReadTermsNote.LargeImage = Resources.GetDuplicateImage();
            this.btnI_ReadTermsNote.Name = "btnI_ReadTermsNote";
            // 
            // btnI_DisableTermsNote
            // 
            resources.ApplyResources(this.btnI_DisableTermsNote, "btnI_DisableTermsNote");
            this.btnI_DisableTermsNote.Id = 20;
            this.btnI_DisableTermsNote.LargeImage = Resources.GetViewNoteImage();
            this.btnI_DisableTermsNote.Name = "btnI_DisableTermsNote";
            // 
            // gridC_Notes
            // 
            resources.ApplyResources(this.gridC_Notes, "gridC_Notes");
            this.gridC_Notes.MainView = this.gridV_Notes;
            this.gridC_Notes.MenuManager = this.ribbonControl1;
            this.gridC_Notes.Name = "gridC_Notes";
            this.gridC_Notes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repIC_Expire,
            this.repT_Ident,
            this.repM_Content});
            this.gridC_Notes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridV_Notes});
            // 
            // gridV_Notes
            // 
            this.gridV_Notes.Appearance.Empty.BackColor = Color.Transparent;
            this.gridV_Notes.Appearance.Empty.Options.UseBackColor = true;
            this.gridV_Notes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colN_Ident,
            this.colB_Humans,
            this.colB_Systems,
            this.colT_ValidFrom});
            this.gridV_Notes.GridControl = this.gridC_Notes;
            this.gridV_Notes.Name = "gridV_Notes";
            this.gridV_Notes.OptionsSelection.EnableAppearanceHotTrackedRow = DefaultBoolean.False;
            this.gridV_Notes.OptionsSelection.MultiSelect = true;
            this.gridV_Notes.OptionsView.ShowGroupPanel = false;
            this.gridV_Notes.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            this.gridV_Notes.OptionsView.ShowIndicator = false;
            this.gridV_Notes.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            this.gridV_Notes.RowSeparatorHeight = 2;
            this.gridV_Notes.ShowingEditor += new CancelEventHandler(this.gridV_Notes_ShowingEditor);
            // 
            // colN_Ident
            // 
            resources.ApplyResources(this.colN_Ident, "colN_Ident");
            this.colN_Ident.ColumnEdit = this.repT_Ident;
            this.colN_Ident.FieldName = "N_Ident";
            this.colN_Ident.Name = "colN_Ident";
            this.colN_Ident.VisibleIndex = 0;
            // 
            // repT_Ident
            // 
            resources.ApplyResources(this.repT_Ident, "repT_Ident");
            this.repT_Ident.Name = "repT_Ident";
            // 
            // colB_Humans
            // 
            resources.ApplyResources(this.colB_Humans, "colB_Humans");
            this.colB_Humans.FieldName = "B_Humans";
            this.colB_Humans.Name = "colB_Humans";
            this.colB_Humans.VisibleIndex = 2;
            // 
            // colB_Systems
            // 
            resources.ApplyResources(this.colB_Systems, "colB_Systems");
            this.colB_Systems.FieldName = "B_Systems";
            this.colB_Systems.Name = "colB_Systems";
            this.colB_Systems.VisibleIndex = 3;
            // 
            // colT_ValidFrom
            // 
            resources.ApplyResources(this.colT_ValidFrom, "colT_ValidFrom");
            this.colT_ValidFrom.ColumnEdit = this.repIC_Expire;
            this.colT_ValidFrom.FieldName = "T_ValidFrom";
            this.colT_ValidFrom.Name = "colT_ValidFrom";
            this.colT_ValidFrom.VisibleIndex = 1;
            // 
            // repIC_Expire
            // 
            resources.ApplyResources(this.repIC_Expire, "repIC_Expire");
            this.repIC_Expire.Name = "repIC_Expire";
            // 
            // repM_Content
            // 
            resources.ApplyResources(this.repM_Content, "repM_Content");
            this.repM_Content.Name = "repM_Content";
            // 
            // panelC_RichText
            // 
            resources.ApplyResources(this.panelC_RichText, "panelC_RichText");
            this.panelC_RichText.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.panelC_RichText.Appearance.Options.UseBackColor = true;
            this.panelC_RichText.Appearance.Options.UseForeColor = true;
            this.panelC_RichText.DropDownControl = this.menu_RichText;
            this.panelC_RichText.ImageOptions.AllowGlyphSkinning = DefaultBoolean.False;
            this.panelC_RichText.Name = "panelC_RichText";
            this.panelC_RichText.MenuManager = this.ribbonControl1;
            this.panelC_RichText.MouseEnter += new EventHandler(this.panelC_BottomEnd_MouseEnter);
            this.panelC_RichText.MouseLeave += new EventHandler(this.panelC_BottomEnd_MouseLeave);
            // 
            // partC_UpSplitter
            // 
            resources.ApplyResources(this.partC_UpSplitter, "partC_UpSplitter");
            this.partC_UpSplitter.Cursor = Cursors.Default;
            this.partC_UpSplitter.Name = "partC_UpSplitter";
            // 
            // partC_BottomSplitter
            // 
            resources.ApplyResources(this.partC_BottomSplitter, "partC_BottomSplitter");
            this.partC_BottomSplitter.Appearance.BackColor = Color.MediumBlue;
            this.partC_BottomSplitter.Appearance.Options.UseBackColor = true;
            this.partC_BottomSplitter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.partC_BottomSplitter.Cursor = Cursors.Default;
            this.partC_BottomSplitter.Name = "partC_BottomSplitter";
            // 
            // partC_Middle
            // 
            this.partC_Middle.Controls.Add(this.gridC_TBottomLinks);
            resources.ApplyResources(this.partC_Middle, "partC_Middle");
            this.partC_Middle.Name = "partC_Middle";
            // 
            // gridC_TBottomLinks
            // 
            resources.ApplyResources(this.gridC_TBottomLinks, "gridC_TBottomLinks");
            this.gridC_TBottomLinks.MainView = this.gridV_TBottomLinks;
            this.gridC_TBottomLinks.MenuManager = this.ribbonControl1;
            this.gridC_TBottomLinks.Name = "gridC_TBottomLinks";
            this.gridC_TBottomLinks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridV_TBottomLinks});
            // 
            // gridV_TBottomLinks
            // 
            this.gridV_TBottomLinks.Appearance.Empty.BackColor = Color.Transparent;
            this.gridV_TBottomLinks.Appearance.Empty.Options.UseBackColor = true;
            this.gridV_TBottomLinks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colL_NoteIdent,
            this.colL_LangCd,
            this.colL_Label,
            this.colL_BottomLink});
            this.gridV_TBottomLinks.GridControl = this.gridC_TBottomLinks;
            this.gridV_TBottomLinks.Name = "gridV_TBottomLinks";
            this.gridV_TBottomLinks.OptionsSelection.EnableAppearanceHotTrackedRow = DefaultBoolean.False;
            this.gridV_TBottomLinks.OptionsSelection.MultiSelect = true;
            this.gridV_TBottomLinks.OptionsView.ShowGroupPanel = false;
            this.gridV_TBottomLinks.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            this.gridV_TBottomLinks.OptionsView.ShowIndicator = false;
            this.gridV_TBottomLinks.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            this.gridV_TBottomLinks.RowSeparatorHeight = 2;
            // 
            // colL_NoteIdent
            // 
            resources.ApplyResources(this.colL_NoteIdent, "colL_NoteIdent");
            this.colL_NoteIdent.FieldName = "N_NoteIdent";
            this.colL_NoteIdent.Name = "colL_NoteIdent";
            this.colL_NoteIdent.VisibleIndex = 0;
            // 
            // colL_LangCd
            // 
            resources.ApplyResources(this.colL_LangCd, "colL_LangCd");
            this.colL_LangCd.FieldName = "L_LangCd";
            this.colL_LangCd.Name = "colL_LangCd";
            this.colL_LangCd.VisibleIndex = 1;
            // 
            // colL_Label
            // 
            resources.ApplyResources(this.colL_Label, "colL_Label");
            this.colL_Label.FieldName = "L_Label";
            this.colL_Label.Name = "colL_Label";
            this.colL_Label.VisibleIndex = 2;
            // 
            // colL_BottomLink
            // 
            resources.ApplyResources(this.colL_BottomLink, "colL_BottomLink");
            this.colL_BottomLink.ColumnEdit = this.repL_BottomLink;
            this.colL_BottomLink.FieldName = "L_BottomLink";
            this.colL_BottomLink.Name = "colL_BottomLink";
            this.colL_BottomLink.VisibleIndex = 3;
            // 
            // menV_TBottomLinks
            // 
            this.menV_TBottomLinks.ItemLinks.Add(this.bbiL_Edit);
            this.menV_TBottomLinks.ItemLinks.Add(this.bbiL_Remove);
            this.menV_TBottomLinks.ItemLinks.Add(this.bbiL_Add);
            this.menV_TBottomLinks.Name = "menV_TBottomLinks";
            this.menV_TBottomLinks.Ribbon = this.ribbonControl1;
            // 
            // bbiL_Edit
            // 
            resources.ApplyResources(this.bbiL_Edit, "bbiL_Edit");
            this.bbiL_Edit.CategoryGuid = new System.Guid("3168b2ef-ef5f-4698-94f3-42597028dd8b");
            this.bbiL_Edit.Id = 0;
            this.bbiL_Edit.Name = "bbiL_Edit";
            // 
            // bbiL_Remove
            // 
            resources.ApplyResources(this.bbiL_Remove, "bbiL_Remove");
            this.bbiL_Remove.CategoryGuid = new System.Guid("3168b2ef-ef5f-4698-94f3-42597028dd8b");
            this.bbiL_Remove.Id = 1;
            this.bbiL_Remove.LargeImage = Resources.GetRemoveImage();
            this.bbiL_Remove.Name = "bbiL_Remove";
            // 
            // bbiL_Add
            // 
            resources.ApplyResources(this.bbiL_Add, "bbiL_Add");
            this.bbiL_Add.CategoryGuid = new System.Guid("3168b2ef-ef5f-4698-94f3-42597028dd8b");
            this.bbiL_Add.Id = 2;
            this.bbiL_Add.LargeImage = Resources.GetAddImage();
            this.bbiL_Add.Name = "bbiL_Add";
            // 
            // repL_BottomLink
            // 
            resources.ApplyResources(this.repL_BottomLink, "repL_BottomLink");
            this.repL_BottomLink.Name = "repL_BottomLink";
            this.repL_BottomLink.MouseEnter += new EventHandler(this.repL_BottomLink_MouseEnter);
            this.repL_BottomLink.MouseLeave += new EventHandler(this.repL_BottomLink_MouseLeave);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.FontSizeDelta = -1;
            this.Appearance.ForeColor = Color.MidnightBlue;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(897, 614);
            this.Controls.Add(this.panelC_RichText);
            this.Controls.Add(this.partC_UpSplitter);
            this.Controls.Add(this.partC_Middle);
            this.Controls.Add(this.partC_BottomSplitter);
            this.Controls.Add(this.gridC_Notes);
            this.Controls.Add(this.ribbonControl1);
            this.IconOptions.Icon = Resources.GetFormIcon();
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.MainForm_Load);
            this.Shown += new EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridC_Notes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridV_Notes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repT_Ident)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIC_Expire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repM_Content)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partC_UpSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partC_BottomSplitter)).EndInit();
            this.partC_Middle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridC_TBottomLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridV_TBottomLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menV_TBottomLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repL_BottomLink)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
