using System.Windows.Forms;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Norbetec.Common;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Model;
using Norbetec.Localization;
using EVLEVAN.Logging;
using Norbetec.Components;
using System.Collections.Generic;
using System.Data;
using System.Net.Mail;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors;
using Norbetec.Db;

namespace Norbetec.UI
{
    public partial class MailMergeForm : RibbonForm
    {
        /// <summary>
        /// Starts null, since it has no initializer. A DataTable is mutable and passed by
        /// reference, so anything holding this reference sees later row changes.
        /// </summary>
        private DataTable globalQueryTable;
        /// <summary>
        /// Has no initializer, so it is null until assigned. Code reading it must handle null as
        /// well as an empty string.
        /// </summary>
        private string DbQuery;
        /// <summary>
        /// Starts true, so the first check of this flag always reports a refresh as pending.
        /// Clearing it at construction would skip that first refresh.
        /// </summary>
        private bool needsEmailRefresh = true;
        /// <summary>
        /// Created empty with the form, so it is non-null until replaced. The default string
        /// comparer is ordinal and case-sensitive, so keys that differ only in case become separate
        /// entries. Add throws on a repeated key, while the indexer overwrites silently. Each value
        /// list may itself be empty or hold duplicates.
        /// </summary>
        private Dictionary<string, List<string>> tables = new Dictionary<string, List<string>>();
        /// <summary>
        /// Has no initializer, so it is null until assigned. A null name cannot be used as a column
        /// or dictionary key lookup without throwing.
        /// </summary>
        private string Recipient_col_name;


        /// <summary>
        /// Null until assigned. Holding it in a field keeps one instance tied to this form. It is a
        /// Form, so once disposed it cannot be shown again and must be recreated.
        /// </summary>
        private InsertMergeFieldForm insertMergeFieldForm;
        /// <summary>
        /// Null until assigned, like the other string fields above.
        /// </summary>
        private string LanguageItem_str;

        #region Designer
/// <summary>
/// Container for the form's non-visual components, such as the bar controller and spell checker. It
/// is null when no component has been added to it.
/// </summary>
private System.ComponentModel.IContainer components;
/// <summary>
/// The document surface that every rich-edit ribbon item below acts on. Replacing or renaming this
/// control means rebinding the bar controller to the new control.
/// </summary>
private DevExpress.XtraRichEdit.RichEditControl richEditControl;
/// <summary>
/// Hosts every ribbon page, group and bar item declared in this region. Items only appear once they
/// are registered with this control.
/// </summary>
private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
private DevExpress.XtraRichEdit.UI.UndoItem undoItem;
private DevExpress.XtraRichEdit.UI.RedoItem redoItem;
private DevExpress.XtraRichEdit.UI.FileNewItem fileNewItem;
private DevExpress.XtraRichEdit.UI.FileOpenItem fileOpenItem;
private DevExpress.XtraRichEdit.UI.FileSaveItem fileSaveItem;
private DevExpress.XtraRichEdit.UI.QuickPrintItem quickPrintItem;
private DevExpress.XtraRichEdit.UI.PrintItem printItem;
private DevExpress.XtraRichEdit.UI.PrintPreviewItem printPreviewItem;
private DevExpress.XtraRichEdit.UI.PasteItem pasteItem;
private DevExpress.XtraRichEdit.UI.CutItem cutItem;
private DevExpress.XtraRichEdit.UI.CopyItem copyItem;
private DevExpress.XtraRichEdit.UI.PasteSpecialItem pasteSpecialItem;
private DevExpress.XtraBars.BarButtonGroup fontStyleGroup;
private DevExpress.XtraRichEdit.UI.ChangeFontNameItem changeFontNameItem;
private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit;
private DevExpress.XtraRichEdit.UI.ChangeFontSizeItem changeFontSizeItem;
private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit repositoryItemFontSizeEdit;
private DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem fontSizeIncreaseItem;
private DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem fontSizeDecreaseItem;
private DevExpress.XtraBars.BarButtonGroup boldParagraphGroup;
private DevExpress.XtraRichEdit.UI.ToggleFontBoldItem toggleFontBoldItem;
private DevExpress.XtraRichEdit.UI.ToggleFontItalicItem toggleFontItalicItem;
private DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem toggleFontUnderlineItem;
private DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem toggleFontDoubleUnderlineItem;
private DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem toggleFontStrikeoutItem;
private DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem toggleFontDoubleStrikeoutItem;
private DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem toggleFontSuperscriptItem;
private DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem toggleFontSubscriptItem;
private DevExpress.XtraBars.BarButtonGroup textHighlightGroup;
private DevExpress.XtraRichEdit.UI.ChangeFontColorItem changeFontColorItem;
private DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem changeFontBackColorItem;
private DevExpress.XtraRichEdit.UI.ChangeTextCaseItem changeTextCaseItem;
private DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem makeTextUpperCaseItem;
private DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem makeTextLowerCaseItem;
private DevExpress.XtraRichEdit.UI.CapitalizeEachWordCaseItem capitalizeEachWordCaseItem;
private DevExpress.XtraRichEdit.UI.ToggleTextCaseItem toggleTextCaseItem;
private DevExpress.XtraRichEdit.UI.ClearFormattingItem clearFormattingItem;
private DevExpress.XtraBars.BarButtonGroup listGroup;
private DevExpress.XtraRichEdit.UI.ToggleBulletedListItem toggleBulletedListItem;
private DevExpress.XtraRichEdit.UI.ToggleNumberingListItem toggleNumberingListItem;
private DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem toggleMultiLevelListItem;
private DevExpress.XtraBars.BarButtonGroup indentGroup;
private DevExpress.XtraRichEdit.UI.DecreaseIndentItem decreaseIndentItem;
private DevExpress.XtraRichEdit.UI.IncreaseIndentItem increaseIndentItem;
private DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem toggleShowWhitespaceItem;
private DevExpress.XtraBars.BarButtonGroup paragraphAlignmentGroup;
private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem;
private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem;
private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem;
private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem toggleParagraphAlignmentJustifyItem;
private DevExpress.XtraBars.BarButtonGroup paragraphGroup;
private DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem changeParagraphLineSpacingItem;
private DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem setSingleParagraphSpacingItem;
private DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem setSesquialteralParagraphSpacingItem;
private DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem setDoubleParagraphSpacingItem;
private DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem showLineSpacingFormItem;
private DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem addSpacingBeforeParagraphItem;
private DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem removeSpacingBeforeParagraphItem;
private DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem addSpacingAfterParagraphItem;
private DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem removeSpacingAfterParagraphItem;
private DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem changeParagraphBackColorItem;
/// <summary>
/// The trailing digit belongs to the name only. It is the sole style gallery item declared here.
/// </summary>
private DevExpress.XtraRichEdit.UI.GalleryChangeStyleItem galleryChangeStyleItem1;
private DevExpress.XtraRichEdit.UI.FindItem findItem;
private DevExpress.XtraRichEdit.UI.ReplaceItem replaceItem;
/// <summary>
/// The unsuffixed name holds the InsertPageBreakItem2 type, while insertPageBreakItem1 holds the
/// plain InsertPageBreakItem type. The suffixes do not follow the type names, so use the field
/// type, not the name, to tell them apart.
/// </summary>
private DevExpress.XtraRichEdit.UI.InsertPageBreakItem2 insertPageBreakItem;
private DevExpress.XtraRichEdit.UI.InsertTableItem insertTableItem;
private DevExpress.XtraRichEdit.UI.InsertPictureItem insertPictureItem;
private DevExpress.XtraRichEdit.UI.InsertFloatingPictureItem insertFloatingPictureItem;
private DevExpress.XtraRichEdit.UI.InsertBookmarkItem insertBookmarkItem;
private DevExpress.XtraRichEdit.UI.InsertHyperlinkItem insertHyperlinkItem;
private DevExpress.XtraRichEdit.UI.EditPageHeaderItem editPageHeaderItem;
private DevExpress.XtraRichEdit.UI.EditPageFooterItem editPageFooterItem;
private DevExpress.XtraRichEdit.UI.InsertPageNumberItem insertPageNumberItem;
private DevExpress.XtraRichEdit.UI.InsertPageCountItem insertPageCountItem;
private DevExpress.XtraRichEdit.UI.InsertTextBoxItem insertTextBoxItem;
private DevExpress.XtraRichEdit.UI.InsertSymbolItem insertSymbolItem;
private DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem changeSectionPageMarginsItem;
private DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem setNormalSectionPageMarginsItem;
private DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem setNarrowSectionPageMarginsItem;
private DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem setModerateSectionPageMarginsItem;
private DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem setWideSectionPageMarginsItem;
private DevExpress.XtraRichEdit.UI.ShowPageMarginsSetupFormItem showPageMarginsSetupFormItem;
private DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem changeSectionPageOrientationItem;
private DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem setPortraitPageOrientationItem;
private DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem setLandscapePageOrientationItem;
private DevExpress.XtraRichEdit.UI.ChangeSectionPaperKindItem changeSectionPaperKindItem;
private DevExpress.XtraRichEdit.UI.ChangeSectionColumnsItem changeSectionColumnsItem;
private DevExpress.XtraRichEdit.UI.SetSectionOneColumnItem setSectionOneColumnItem;
private DevExpress.XtraRichEdit.UI.SetSectionTwoColumnsItem setSectionTwoColumnsItem;
private DevExpress.XtraRichEdit.UI.SetSectionThreeColumnsItem setSectionThreeColumnsItem;
private DevExpress.XtraRichEdit.UI.ShowColumnsSetupFormItem showColumnsSetupFormItem;
private DevExpress.XtraRichEdit.UI.InsertBreakItem insertBreakItem;
/// <summary>
/// Holds the plain InsertPageBreakItem type, unlike insertPageBreakItem above.
/// </summary>
private DevExpress.XtraRichEdit.UI.InsertPageBreakItem insertPageBreakItem1;
private DevExpress.XtraRichEdit.UI.InsertColumnBreakItem insertColumnBreakItem;
private DevExpress.XtraRichEdit.UI.InsertSectionBreakNextPageItem insertSectionBreakNextPageItem;
private DevExpress.XtraRichEdit.UI.InsertSectionBreakEvenPageItem insertSectionBreakEvenPageItem;
private DevExpress.XtraRichEdit.UI.InsertSectionBreakOddPageItem insertSectionBreakOddPageItem;
private DevExpress.XtraRichEdit.UI.ChangeSectionLineNumberingItem changeSectionLineNumberingItem;
private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingNoneItem setSectionLineNumberingNoneItem;
private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingContinuousItem setSectionLineNumberingContinuousItem;
private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewPageItem setSectionLineNumberingRestartNewPageItem;
private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewSectionItem setSectionLineNumberingRestartNewSectionItem;
private DevExpress.XtraRichEdit.UI.ToggleParagraphSuppressLineNumbersItem toggleParagraphSuppressLineNumbersItem;
private DevExpress.XtraRichEdit.UI.ShowLineNumberingFormItem showLineNumberingFormItem;
private DevExpress.XtraRichEdit.UI.ChangePageColorItem changePageColorItem;
private DevExpress.XtraRichEdit.UI.InsertTableOfContentsItem insertTableOfContentsItem;
private DevExpress.XtraRichEdit.UI.UpdateTableOfContentsItem updateTableOfContentsItem;
private DevExpress.XtraRichEdit.UI.AddParagraphsToTableOfContentItem addParagraphsToTableOfContentItem;
/// <summary>
/// These ten fields share one type. The numeric suffix is the only difference between them in this
/// declaration, and each instance's own settings decide which heading level it applies.
/// </summary>
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem1;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem2;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem3;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem4;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem5;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem6;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem7;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem8;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem9;
private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem setParagraphHeadingLevelItem10;
private DevExpress.XtraRichEdit.UI.InsertCaptionPlaceholderItem insertCaptionPlaceholderItem;
private DevExpress.XtraRichEdit.UI.InsertFiguresCaptionItems insertFiguresCaptionItems;
private DevExpress.XtraRichEdit.UI.InsertTablesCaptionItems insertTablesCaptionItems;
private DevExpress.XtraRichEdit.UI.InsertEquationsCaptionItems insertEquationsCaptionItems;
private DevExpress.XtraRichEdit.UI.InsertTableOfFiguresPlaceholderItem insertTableOfFiguresPlaceholderItem;
private DevExpress.XtraRichEdit.UI.InsertTableOfFiguresItems insertTableOfFiguresItems;
private DevExpress.XtraRichEdit.UI.InsertTableOfTablesItems insertTableOfTablesItems;
private DevExpress.XtraRichEdit.UI.InsertTableOfEquationsItems insertTableOfEquationsItems;
private DevExpress.XtraRichEdit.UI.UpdateTableOfFiguresItem updateTableOfFiguresItem;
/// <summary>
/// The merge-field items in this group act on the rich-edit control's mail-merge fields. They are
/// what tie this ribbon to merge-template editing rather than plain document editing.
/// </summary>
private DevExpress.XtraRichEdit.UI.InsertMergeFieldItem insertMergeFieldItem;
private DevExpress.XtraRichEdit.UI.ShowAllFieldCodesItem showAllFieldCodesItem;
private DevExpress.XtraRichEdit.UI.ShowAllFieldResultsItem showAllFieldResultsItem;
/// <summary>
/// Switches the editor between showing merge fields and showing values drawn from the bound data.
/// Preview only has rows to show when the control has a data source.
/// </summary>
private DevExpress.XtraRichEdit.UI.ToggleViewMergedDataItem toggleViewMergedDataItem;
/// <summary>
/// Checking spelling from the ribbon needs a spell checker attached to the rich-edit control.
/// Without one, the command has nothing to run.
/// </summary>
private DevExpress.XtraRichEdit.UI.CheckSpellingItem checkSpellingItem;
private DevExpress.XtraRichEdit.UI.ChangeLanguageItem changeLanguageItem1;
private DevExpress.XtraRichEdit.UI.ProtectDocumentItem protectDocumentItem;
private DevExpress.XtraRichEdit.UI.ChangeRangeEditingPermissionsItem changeRangeEditingPermissionsItem;
private DevExpress.XtraRichEdit.UI.UnprotectDocumentItem unprotectDocumentItem;
private DevExpress.XtraRichEdit.UI.NewCommentItem newCommentItem;
private DevExpress.XtraRichEdit.UI.DeleteCommentsItem deleteCommentsItem;
private DevExpress.XtraRichEdit.UI.DeleteOneCommentItem deleteOneCommentItem;
private DevExpress.XtraRichEdit.UI.DeleteAllCommentsShownItem deleteAllCommentsShownItem;
private DevExpress.XtraRichEdit.UI.DeleteAllCommentsItem deleteAllCommentsItem;
private DevExpress.XtraRichEdit.UI.PreviousCommentItem previousCommentItem;
private DevExpress.XtraRichEdit.UI.NextCommentItem nextCommentItem;
private DevExpress.XtraRichEdit.UI.ChangeCommentItem changeCommentItem;
private DevExpress.XtraRichEdit.UI.ReviewersItem reviewersItem1;
private DevExpress.XtraRichEdit.UI.ReviewingPaneItem reviewingPaneItem;
private DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem switchToSimpleViewItem;
private DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem switchToDraftViewItem;
private DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem switchToPrintLayoutViewItem;
private DevExpress.XtraRichEdit.UI.ToggleShowHorizontalRulerItem toggleShowHorizontalRulerItem;
private DevExpress.XtraRichEdit.UI.ToggleShowVerticalRulerItem toggleShowVerticalRulerItem;
private DevExpress.XtraRichEdit.UI.ZoomOutItem zoomOutItem;
private DevExpress.XtraRichEdit.UI.ZoomInItem zoomInItem;
private DevExpress.XtraRichEdit.UI.GoToPageHeaderItem goToPageHeaderItem;
private DevExpress.XtraRichEdit.UI.GoToPageFooterItem goToPageFooterItem;
private DevExpress.XtraRichEdit.UI.GoToNextHeaderFooterItem goToNextHeaderFooterItem;
private DevExpress.XtraRichEdit.UI.GoToPreviousHeaderFooterItem goToPreviousHeaderFooterItem;
private DevExpress.XtraRichEdit.UI.ToggleLinkToPreviousItem toggleLinkToPreviousItem;
private DevExpress.XtraRichEdit.UI.ToggleDifferentFirstPageItem toggleDifferentFirstPageItem;
private DevExpress.XtraRichEdit.UI.ToggleDifferentOddAndEvenPagesItem toggleDifferentOddAndEvenPagesItem;
private DevExpress.XtraRichEdit.UI.ClosePageHeaderFooterItem closePageHeaderFooterItem;
private DevExpress.XtraRichEdit.UI.ToggleFirstRowItem toggleFirstRowItem;
private DevExpress.XtraRichEdit.UI.ToggleLastRowItem toggleLastRowItem;
private DevExpress.XtraRichEdit.UI.ToggleBandedRowsItem toggleBandedRowsItem;
private DevExpress.XtraRichEdit.UI.ToggleFirstColumnItem toggleFirstColumnItem;
private DevExpress.XtraRichEdit.UI.ToggleLastColumnItem toggleLastColumnItem;
private DevExpress.XtraRichEdit.UI.ToggleBandedColumnsItem toggleBandedColumnsItem;
private DevExpress.XtraRichEdit.UI.GalleryChangeTableStyleItem galleryChangeTableStyleItem1;
private DevExpress.XtraRichEdit.UI.ChangeTableBorderLineStyleItem changeTableBorderLineStyleItem;
/// <summary>
/// The in-place editor behind a bar edit item is supplied by a repository item. This one has the
/// border-line-style editor type.
/// </summary>
private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineStyle repositoryItemBorderLineStyle1;
private DevExpress.XtraRichEdit.UI.ChangeTableBorderLineWeightItem changeTableBorderLineWeightItem;
/// <summary>
/// Repository item of the border-line-weight editor type. It supplies an in-place editor the same
/// way as the one above.
/// </summary>
private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineWeight repositoryItemBorderLineWeight1;
private DevExpress.XtraRichEdit.UI.ChangeTableBorderColorItem changeTableBorderColorItem;
private DevExpress.XtraRichEdit.UI.ChangeTableBordersItem changeTableBordersItem1;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomBorderItem toggleTableCellsBottomBorderItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopBorderItem toggleTableCellsTopBorderItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsLeftBorderItem toggleTableCellsLeftBorderItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsRightBorderItem toggleTableCellsRightBorderItem;
private DevExpress.XtraRichEdit.UI.ResetTableCellsAllBordersItem resetTableCellsAllBordersItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsAllBordersItem toggleTableCellsAllBordersItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsOutsideBorderItem toggleTableCellsOutsideBorderItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideBorderItem toggleTableCellsInsideBorderItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideHorizontalBorderItem toggleTableCellsInsideHorizontalBorderItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideVerticalBorderItem toggleTableCellsInsideVerticalBorderItem;
private DevExpress.XtraRichEdit.UI.ToggleShowTableGridLinesItem toggleShowTableGridLinesItem;
private DevExpress.XtraRichEdit.UI.ChangeTableCellsShadingItem changeTableCellsShadingItem;
private DevExpress.XtraRichEdit.UI.SelectTableElementsItem selectTableElementsItem;
private DevExpress.XtraRichEdit.UI.SelectTableCellItem selectTableCellItem;
private DevExpress.XtraRichEdit.UI.SelectTableColumnItem selectTableColumnItem;
private DevExpress.XtraRichEdit.UI.SelectTableRowItem selectTableRowItem;
private DevExpress.XtraRichEdit.UI.SelectTableItem selectTableItem;
private DevExpress.XtraRichEdit.UI.ShowTablePropertiesFormItem showTablePropertiesFormItem;
private DevExpress.XtraRichEdit.UI.DeleteTableElementsItem deleteTableElementsItem;
private DevExpress.XtraRichEdit.UI.ShowDeleteTableCellsFormItem showDeleteTableCellsFormItem;
private DevExpress.XtraRichEdit.UI.DeleteTableColumnsItem deleteTableColumnsItem;
private DevExpress.XtraRichEdit.UI.DeleteTableRowsItem deleteTableRowsItem;
private DevExpress.XtraRichEdit.UI.DeleteTableItem deleteTableItem;
private DevExpress.XtraRichEdit.UI.InsertTableRowAboveItem insertTableRowAboveItem;
private DevExpress.XtraRichEdit.UI.InsertTableRowBelowItem insertTableRowBelowItem;
private DevExpress.XtraRichEdit.UI.InsertTableColumnToLeftItem insertTableColumnToLeftItem;
private DevExpress.XtraRichEdit.UI.InsertTableColumnToRightItem insertTableColumnToRightItem;
private DevExpress.XtraRichEdit.UI.MergeTableCellsItem mergeTableCellsItem;
private DevExpress.XtraRichEdit.UI.ShowSplitTableCellsForm showSplitTableCellsForm1;
private DevExpress.XtraRichEdit.UI.SplitTableItem splitTableItem;
private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitItem toggleTableAutoFitItem;
private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitContentsItem toggleTableAutoFitContentsItem;
private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitWindowItem toggleTableAutoFitWindowItem;
private DevExpress.XtraRichEdit.UI.ToggleTableFixedColumnWidthItem toggleTableFixedColumnWidthItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopLeftAlignmentItem toggleTableCellsTopLeftAlignmentItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleLeftAlignmentItem toggleTableCellsMiddleLeftAlignmentItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomLeftAlignmentItem toggleTableCellsBottomLeftAlignmentItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopCenterAlignmentItem toggleTableCellsTopCenterAlignmentItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleCenterAlignmentItem toggleTableCellsMiddleCenterAlignmentItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomCenterAlignmentItem toggleTableCellsBottomCenterAlignmentItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopRightAlignmentItem toggleTableCellsTopRightAlignmentItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleRightAlignmentItem toggleTableCellsMiddleRightAlignmentItem;
private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomRightAlignmentItem toggleTableCellsBottomRightAlignmentItem;
private DevExpress.XtraRichEdit.UI.ShowTableOptionsFormItem showTableOptionsFormItem;
private DevExpress.XtraRichEdit.UI.ChangeFloatingObjectFillColorItem changeFloatingObjectFillColorItem;
private DevExpress.XtraRichEdit.UI.ChangeFloatingObjectOutlineColorItem changeFloatingObjectOutlineColorItem;
private DevExpress.XtraRichEdit.UI.ChangeFloatingObjectOutlineWeightItem changeFloatingObjectOutlineWeightItem;
/// <summary>
/// Repository item of the floating-object outline-weight editor type.
/// </summary>
private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemFloatingObjectOutlineWeight repositoryItemFloatingObjectOutlineWeight1;
private DevExpress.XtraRichEdit.UI.ChangeFloatingObjectTextWrapTypeItem changeFloatingObjectTextWrapTypeItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectSquareTextWrapTypeItem setFloatingObjectSquareTextWrapTypeItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectTightTextWrapTypeItem setFloatingObjectTightTextWrapTypeItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectThroughTextWrapTypeItem setFloatingObjectThroughTextWrapTypeItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectTopAndBottomTextWrapTypeItem setFloatingObjectTopAndBottomTextWrapTypeItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectBehindTextWrapTypeItem setFloatingObjectBehindTextWrapTypeItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectInFrontOfTextWrapTypeItem setFloatingObjectInFrontOfTextWrapTypeItem;
private DevExpress.XtraRichEdit.UI.ChangeFloatingObjectAlignmentItem changeFloatingObjectAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectTopLeftAlignmentItem setFloatingObjectTopLeftAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectTopCenterAlignmentItem setFloatingObjectTopCenterAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectTopRightAlignmentItem setFloatingObjectTopRightAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectMiddleLeftAlignmentItem setFloatingObjectMiddleLeftAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectMiddleCenterAlignmentItem setFloatingObjectMiddleCenterAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectMiddleRightAlignmentItem setFloatingObjectMiddleRightAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectBottomLeftAlignmentItem setFloatingObjectBottomLeftAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectBottomCenterAlignmentItem setFloatingObjectBottomCenterAlignmentItem;
private DevExpress.XtraRichEdit.UI.SetFloatingObjectBottomRightAlignmentItem setFloatingObjectBottomRightAlignmentItem;
private DevExpress.XtraRichEdit.UI.FloatingObjectBringForwardSubItem floatingObjectBringForwardSubItem;
private DevExpress.XtraRichEdit.UI.FloatingObjectBringForwardItem floatingObjectBringForwardItem1;
private DevExpress.XtraRichEdit.UI.FloatingObjectBringToFrontItem floatingObjectBringToFrontItem;
private DevExpress.XtraRichEdit.UI.FloatingObjectBringInFrontOfTextItem floatingObjectBringInFrontOfTextItem;
private DevExpress.XtraRichEdit.UI.FloatingObjectSendBackwardSubItem floatingObjectSendBackwardSubItem;
private DevExpress.XtraRichEdit.UI.FloatingObjectSendBackwardItem floatingObjectSendBackwardItem1;
private DevExpress.XtraRichEdit.UI.FloatingObjectSendToBackItem floatingObjectSendToBackItem;
private DevExpress.XtraRichEdit.UI.FloatingObjectSendBehindTextItem floatingObjectSendBehindTextItem;
private DevExpress.XtraRichEdit.UI.HeaderFooterToolsRibbonPageCategory headerFooterToolsRibbonPageCategory;
private DevExpress.XtraRichEdit.UI.HeaderFooterToolsDesignRibbonPage headerFooterToolsDesignRibbonPage;
private DevExpress.XtraRichEdit.UI.HeaderFooterToolsDesignNavigationRibbonPageGroup headerFooterToolsDesignNavigationRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.HeaderFooterToolsDesignOptionsRibbonPageGroup headerFooterToolsDesignOptionsRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.HeaderFooterToolsDesignCloseRibbonPageGroup headerFooterToolsDesignCloseRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TableToolsRibbonPageCategory tableToolsRibbonPageCategory;
private DevExpress.XtraRichEdit.UI.TableDesignRibbonPage tableDesignRibbonPage1;
private DevExpress.XtraRichEdit.UI.TableStyleOptionsRibbonPageGroup tableStyleOptionsRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TableStylesRibbonPageGroup tableStylesRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TableDrawBordersRibbonPageGroup tableDrawBordersRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TableLayoutRibbonPage tableLayoutRibbonPage1;
private DevExpress.XtraRichEdit.UI.TableTableRibbonPageGroup tableTableRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TableRowsAndColumnsRibbonPageGroup tableRowsAndColumnsRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TableMergeRibbonPageGroup tableMergeRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TableCellSizeRibbonPageGroup tableCellSizeRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TableAlignmentRibbonPageGroup tableAlignmentRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.FloatingPictureToolsRibbonPageCategory floatingPictureToolsRibbonPageCategory;
private DevExpress.XtraRichEdit.UI.FloatingPictureToolsFormatPage floatingPictureToolsFormatPage;
private DevExpress.XtraRichEdit.UI.FloatingPictureToolsShapeStylesPageGroup floatingPictureToolsShapeStylesPageGroup;
private DevExpress.XtraRichEdit.UI.FloatingPictureToolsArrangePageGroup floatingPictureToolsArrangePageGroup;
private DevExpress.XtraRichEdit.UI.HomeRibbonPage homeRibbonPage;
private DevExpress.XtraRichEdit.UI.ClipboardRibbonPageGroup clipboardRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.FontRibbonPageGroup fontRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.ParagraphRibbonPageGroup paragraphRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.StylesRibbonPageGroup stylesRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.EditingRibbonPageGroup editingRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.InsertRibbonPage insertRibbonPage;
private DevExpress.XtraRichEdit.UI.PagesRibbonPageGroup pagesRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TablesRibbonPageGroup tablesRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.IllustrationsRibbonPageGroup illustrationsRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.LinksRibbonPageGroup linksRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.HeaderFooterRibbonPageGroup headerFooterRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.TextRibbonPageGroup textRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.SymbolsRibbonPageGroup symbolsRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.PageLayoutRibbonPage pageLayoutRibbonPage;
private DevExpress.XtraRichEdit.UI.PageSetupRibbonPageGroup pageSetupRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.PageBackgroundRibbonPageGroup pageBackgroundRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.ReferencesRibbonPage referencesRibbonPage;
private DevExpress.XtraRichEdit.UI.TableOfContentsRibbonPageGroup tableOfContentsRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.CaptionsRibbonPageGroup captionsRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.ReviewRibbonPage reviewRibbonPage;
private DevExpress.XtraRichEdit.UI.DocumentProofingRibbonPageGroup documentProofingRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.DocumentProtectionRibbonPageGroup documentProtectionRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.DocumentCommentRibbonPageGroup documentCommentRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.DocumentTrackingRibbonPageGroup documentTrackingRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.ViewRibbonPage viewRibbonPage;
private DevExpress.XtraRichEdit.UI.DocumentViewsRibbonPageGroup documentViewsRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.ShowRibbonPageGroup showRibbonPageGroup;
private DevExpress.XtraRichEdit.UI.ZoomRibbonPageGroup zoomRibbonPageGroup;
/// <summary>
/// Binds the rich-edit ribbon items to a RichEditControl, so their enabled and checked states
/// follow the document. Items not registered with this controller are not driven by the editor.
/// </summary>
private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController;
/// <summary>
/// Two separate fields are declared with this same type. The names, not the types, distinguish
/// them.
/// </summary>
private DevExpress.XtraRichEdit.UI.FileSaveAsItem saveAsItem;
/// <summary>
/// Second FileSaveAsItem field. It is a distinct field from saveAsItem even though the type is the
/// same.
/// </summary>
private DevExpress.XtraRichEdit.UI.FileSaveAsItem saveAsItem1;
/// <summary>
/// The trailing digit belongs to the name only.
/// </summary>
private DevExpress.XtraRichEdit.UI.FileRibbonPage fileRibbonPage;
private DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup commonRibbonPageGroup;
/// <summary>
/// The two generic RibbonPageGroup fields are named by number only. Their purpose is set wherever
/// they are configured, not by anything in this declaration.
/// </summary>
private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
/// <summary>
/// Generic BarButtonItem with a numbered name. Its caption and click handling are defined where it
/// is configured, not here.
/// </summary>
private DevExpress.XtraBars.BarButtonItem barButtonItem1;
/// <summary>
/// The spell checker component that the spelling command relies on. It has to be assigned to the
/// rich-edit control for checkSpellingItem to find it.
/// </summary>
private DevExpress.XtraSpellChecker.SpellChecker spellChecker;
        #endregion
    }
}
