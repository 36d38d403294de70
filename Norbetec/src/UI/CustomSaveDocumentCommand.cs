/*
 * Saves the document in Doc format. When its current file name points to a file that exists on
 * disk, it writes straight to that file. Otherwise it asks for a path through the same kind of
 * save dialog that CustomSaveAsDocumentAsCommand uses. That file name is the one
 * CustomOpenDocumentCommand records after loading.
 */
namespace Norbetec.UI
{
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Commands;

    public partial class CustomSaveDocumentCommand : SaveDocumentCommand
    {
        public CustomSaveDocumentCommand(IRichEditControl control, string initialDirectory) : base(control)
        {
            InitialDirectory = initialDirectory;
        }

        /// <summary>
        /// The folder the file dialog starts in.
        /// </summary>
        public string InitialDirectory { get; set; }

        protected override void ExecuteCore()
        {
            RichEditControl control = (RichEditControl)Control;
            string currentFileName = control.Options.DocumentSaveOptions.CurrentFileName;

            // File.Exists returns false for a null or empty name. So a new, never-saved document,
            // or a file deleted since it was opened, falls through to the dialog.
            if (System.IO.File.Exists(currentFileName))
            {
                control.SaveDocument(currentFileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
                // Writing to the known file leaves the document matching disk, so it is marked
                // unchanged.
                control.Modified = false;
                return;
            }

            using SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "Word Document|*.doc|Todos os arquivos (*.*)|*.*",
                FileName = "NovoArquivo.doc",
                CheckFileExists = false,
                CheckPathExists = true,
                OverwritePrompt = true,
                DereferenceLinks = true,
                ValidateNames = true,
                AddExtension = true
            };

            saveFileDialog.InitialDirectory = this.InitialDirectory;

            // Cancelling leaves the Modified flag as it was.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ((RichEditControl)Control).SaveDocument(saveFileDialog.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
            control.Modified = false;
        }
    }
}
