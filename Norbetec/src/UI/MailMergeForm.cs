/*
 * Holds the state of a ribbon form and its designer-made controls; the shown code declares fields
 * only and runs no logic. The state covers a data table with a query string, a text-to-list map,
 * file name and open flags, and a start folder for the file dialogs. The controls are a rich text
 * editor, a ribbon with open, save, save-as and spell-check items, and a spell checker.
 */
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
        private DataTable globalQueryTable;
        private string DbQuery;
        /// <summary>
        /// Starts true with each new form, unlike the other flags here, which start false.
        /// </summary>
        private bool needsEmailRefresh = true;
        /// <summary>
        /// Created empty with the form, so it is non-null before anything adds entries.
        /// </summary>
        private Dictionary<string, List<string>> tables = new Dictionary<string, List<string>>();
        private string Recipient_col_name;


        private InsertMergeFieldForm insertMergeFieldForm;
        private string LanguageItem_str;
        private string fileName;
        private bool open;
        private string fileToOpen;
        /// <summary>
        /// The folder given to the constructor: the Open, Save and Save As dialogs start in it.
        /// </summary>
        private string initialDirectory;

        #region Designer
private System.ComponentModel.IContainer components;
private DevExpress.XtraRichEdit.RichEditControl richEditControl;
private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
private DevExpress.XtraRichEdit.UI.FileOpenItem fileOpenItem;
private DevExpress.XtraRichEdit.UI.FileSaveItem fileSaveItem;
private DevExpress.XtraRichEdit.UI.CheckSpellingItem checkSpellingItem;
/// <summary>
/// Binds the ribbon's bar items to the rich edit control's commands, so the buttons act on that
/// editor.
/// </summary>
private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController;
private DevExpress.XtraRichEdit.UI.FileSaveAsItem saveAsItem;
private DevExpress.XtraRichEdit.UI.FileRibbonPage fileRibbonPage;
private DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup commonRibbonPageGroup;
private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
private DevExpress.XtraBars.BarButtonItem barButtonItem1;
private DevExpress.XtraSpellChecker.SpellChecker spellChecker;
        #endregion
    }
}
