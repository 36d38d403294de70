namespace Norbetec.UI
{
    partial class MailMergeForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.fileOpenItem = new DevExpress.XtraRichEdit.UI.FileOpenItem();
            this.fileSaveItem = new DevExpress.XtraRichEdit.UI.FileSaveItem();
            this.saveAsItem = new DevExpress.XtraRichEdit.UI.FileSaveAsItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.checkSpellingItem = new DevExpress.XtraRichEdit.UI.CheckSpellingItem();
            this.fileRibbonPage = new DevExpress.XtraRichEdit.UI.FileRibbonPage();
            this.commonRibbonPageGroup = new DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.richEditBarController = new DevExpress.XtraRichEdit.UI.RichEditBarController(this.components);
            this.spellChecker = new DevExpress.XtraSpellChecker.SpellChecker(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fileOpenItem,
            this.fileSaveItem,
            this.saveAsItem,
            this.barButtonItem1,
            this.checkSpellingItem});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.fileRibbonPage});
            this.ribbonControl.Size = new System.Drawing.Size(800, 64);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Merge Fields";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mergeFieldsListBarButtonItem1_ItemClick);
            // 
            // checkSpellingItem
            // 
            this.checkSpellingItem.Name = "checkSpellingItem";
            this.checkSpellingItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.checkSpellingItem_ItemClick);
            // 
            // fileRibbonPage
            // 
            this.fileRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.commonRibbonPageGroup,
            this.ribbonPageGroup1,
            this.ribbonPageGroup2});
            this.fileRibbonPage.Name = "fileRibbonPage";
            // 
            // commonRibbonPageGroup
            // 
            this.commonRibbonPageGroup.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fileOpenItem,
            this.fileSaveItem,
            this.saveAsItem});
            this.commonRibbonPageGroup.Name = "commonRibbonPageGroup";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Mail Merge";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.checkSpellingItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Proofing";
            // 
            // richEditControl
            // 
            this.richEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControl.Location = new System.Drawing.Point(0, 64);
            this.richEditControl.Name = "richEditControl";
            this.richEditControl.Size = new System.Drawing.Size(800, 486);
            this.richEditControl.TabIndex = 1;
            // 
            // richEditBarController
            // 
            this.richEditBarController.BarItems.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fileOpenItem,
            this.fileSaveItem,
            this.saveAsItem});
            this.richEditBarController.Control = this.richEditControl;
            // 
            // spellChecker
            // 
            this.spellChecker.Culture = new System.Globalization.CultureInfo("en-US");
            this.spellChecker.ParentContainer = this.richEditControl;
            this.spellChecker.SpellCheckMode = DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType;
            // 
            // MailMergeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.Controls.Add(this.richEditControl);
            this.Controls.Add(this.ribbonControl);
            this.Name = "MailMergeForm";
            this.Ribbon = this.ribbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mail Merge Template";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MailMergeForm_FormClosing);
            this.Load += new System.EventHandler(this.MailMergeForm_Load);
            this.Shown += new System.EventHandler(this.MailMergeForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
