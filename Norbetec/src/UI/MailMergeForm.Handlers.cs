/*
 * Hosts a rich-text mail merge editor whose fields come from a caller-supplied DataTable and a map
 * of table names to field names. The constructor swaps in a custom command factory and records the
 * start path. Load then adds Turkish and English spell-check dictionaries, opens a companion
 * window listing merge fields for insertion, and may load a .doc file. Shown binds the table to
 * the merge options and may run a custom open command. Because Load and Shown read the properties,
 * callers must set them before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows.Forms;



using DevExpress.XtraEditors;

using DevExpress.XtraRichEdit.Model;
using System.Data.SqlClient;
using DevExpress.XtraBars;
using Norbetec.Config;
using System.Data.OleDb;
using DevExpress.XtraRichEdit;
using Norbetec.Db;
using Norbetec.License;
using Norbetec.Localization;
using Norbetec.Common;
using EVLEVAN.Logging;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraSpellChecker;
using Norbetec.Mail;
using DevExpress.XtraRichEdit.Services;

namespace Norbetec.UI
{
    public partial class MailMergeForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Properties

        /// <summary>
        /// Read once in MailMergeForm_Shown, so assigning it after the form appears does not rebind
        /// the merge data.
        /// </summary>
        public DataTable DataSource
        {
            get { return globalQueryTable; }
            set { globalQueryTable = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public bool Open
        {
            get { return open; }
            internal set { open = value; }
        }

        /// <summary>
        /// Read when the field list window is built, in Load and on each click of the merge field
        /// list button.
        /// </summary>
        public Dictionary<string, List<string>> TablesAndFields
        {
            get { return tables; }
            set { tables = value; }
        }

        /// <summary>
        /// Separate from the constructor argument; only this value decides whether Load opens a
        /// file.
        /// </summary>
        public string FileToOpen
        {
            get { return fileToOpen; }
            set { fileToOpen = value; }
        }

        #endregion


        #region Constructors
        public MailMergeForm(string fileToOpen)
        {
            InitializeComponent();
            // Wraps the control's existing command factory rather than discarding it, passing the
            // constructor path on to the custom service.
            richEditControl.ReplaceService<IRichEditCommandFactoryService>(new CustomRichEditCommandFactoryService(richEditControl, richEditControl.GetService<IRichEditCommandFactoryService>(), fileToOpen));
            insertMergeFieldForm = new InsertMergeFieldForm();
            initialDirectory = fileToOpen;
        }
        #endregion

        #region Event Handlers
        private void MailMergeForm_Load(object sender, EventArgs e)
        {
            SetSpellChecker(AppDomain.CurrentDomain.BaseDirectory);

            InsertMergeFieldForm insertMergeFieldForm = new InsertMergeFieldForm() { TablesAndFields = this.TablesAndFields };
            insertMergeFieldForm.SetModifier(richEditControl.Document);
            this.insertMergeFieldForm = insertMergeFieldForm;
            insertMergeFieldForm.Show();

            // Loads the file in Doc format and makes it the save target, so Save writes back to
            // it. Clearing Modified keeps the freshly loaded text from triggering the save prompt
            // on close.
            if (FileToOpen != null)
            {
                richEditControl.LoadDocument(FileToOpen, DocumentFormat.Doc);
                richEditControl.Options.DocumentSaveOptions.CurrentFileName = FileToOpen;
                richEditControl.Modified = false;
            }
        }

        /// <summary>
        /// The parameter is used as a folder path. The Turkish pair (index.aff/index.dic) and the
        /// English pair (en.aff/en.dic) are read from it. Each call adds two more dictionaries to
        /// the checker.
        /// </summary>
        private void SetSpellChecker(string lang)
        {
			DevExpress.XtraSpellChecker.SpellCheckerOpenOfficeDictionary spellCheckerOpenOfficeDictionary;

			spellCheckerOpenOfficeDictionary = new DevExpress.XtraSpellChecker.SpellCheckerOpenOfficeDictionary();
            spellCheckerOpenOfficeDictionary.GrammarPath = Path.Combine(lang, "index.aff");
            spellCheckerOpenOfficeDictionary.DictionaryPath = Path.Combine(lang, "index.dic");
            spellCheckerOpenOfficeDictionary.Culture = new System.Globalization.CultureInfo("tr-TR");
            spellChecker.Dictionaries.Add(spellCheckerOpenOfficeDictionary);

			DevExpress.XtraSpellChecker.SpellCheckerOpenOfficeDictionary secondOpenOfficeDictionary;

			secondOpenOfficeDictionary = new DevExpress.XtraSpellChecker.SpellCheckerOpenOfficeDictionary();
            secondOpenOfficeDictionary.GrammarPath = Path.Combine(lang, "en.aff");
            secondOpenOfficeDictionary.DictionaryPath = Path.Combine(lang, "en.dic");
            secondOpenOfficeDictionary.Culture = new System.Globalization.CultureInfo("en-US");
            spellChecker.Dictionaries.Add(secondOpenOfficeDictionary);
        }

      

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
   
        }

        /// <summary>
        /// Answering Yes saves the document as the Save command does; a save that did not happen
        /// (its dialog cancelled) keeps the window open. "No" closes it without saving. FileName is
        /// captured first so callers can read the current file even after a cancelled close.
        /// </summary>
        private void MailMergeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reads the current file name before the prompt, so a Save As during the prompt is not
            // reflected here.
            FileName = richEditControl.Options.DocumentSaveOptions.CurrentFileName;
            if (richEditControl.Modified)
            {
                if (MessageBox.Show("Görünüm dosyasında değişiklik yapılmış. Dosyayı kaydetmek ister misiniz?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    richEditControl.CreateCommand(RichEditCommandId.FileSave).Execute();
                    e.Cancel = richEditControl.Modified;
                }
            }
            if (insertMergeFieldForm != null)
            {
                insertMergeFieldForm.Close();
            }
        }

        private void MailMergeForm_Shown(object sender, EventArgs e)
        {
            // Runs after Load, so any document loaded there is bound to the merge data only at
            // this point.
            richEditControl.Options.MailMerge.DataSource = this.DataSource;

            if (Open)
            {
                // Uses the path given to the constructor, not FileToOpen, as the open dialog's
                // starting location.
                CustomOpenDocumentCommand open = new CustomOpenDocumentCommand(richEditControl, initialDirectory);
                open.Execute();
            }
        }

        private void mergeFieldsListBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closes any earlier list window before building a new one, so only the latest window
            // is tracked. The new window picks up the current TablesAndFields.
            if (insertMergeFieldForm != null)
            {
                insertMergeFieldForm.Close();
            }
            insertMergeFieldForm = new InsertMergeFieldForm();
            insertMergeFieldForm.TablesAndFields = this.TablesAndFields;
            insertMergeFieldForm.SetModifier(richEditControl.Document);
            insertMergeFieldForm.Show();
        }

        private void checkSpellingItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Checks the whole editor against both dictionaries added in SetSpellChecker.
            spellChecker.Check(richEditControl);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts and is disposed only on an explicit dispose,
            // not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
