/*
 * Replaces the rich edit control's open command with a dialog that offers Word .doc files. It
 * loads the chosen file, records its path as the current file name and clears the Modified flag.
 * It then runs the command that shows field codes.
 */
namespace Norbetec.UI
{
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Commands;

    public partial class CustomOpenDocumentCommand : LoadDocumentCommand
    {
        public CustomOpenDocumentCommand(IRichEditControl control, string initialDirectory) : base(control)
        {
            InitialDirectory = initialDirectory;
        }

        /// <summary>
        /// The folder the file dialog starts in.
        /// </summary>
        public string InitialDirectory { get; set; }

        protected override void ExecuteCore()
        {
            using OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Word Document|*.doc|Todos os arquivos (*.*)|*.*",
                CheckFileExists = true,
                CheckPathExists = true,
                DereferenceLinks = true,
                ValidateNames = true,
                AddExtension = true
            };

            openFileDialog.InitialDirectory = this.InitialDirectory;

            // Cancelling or closing the dialog returns before anything is loaded, so the open
            // document and its file name stay as they were.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ((RichEditControl)Control).LoadDocumentTemplate(openFileDialog.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);

            // Storing the chosen path here is what lets CustomSaveDocumentCommand write back to
            // the same file later without showing a dialog.
            RichEditControl control = (RichEditControl)Control;
            control.Options.DocumentSaveOptions.CurrentFileName = openFileDialog.FileName;
            // The document was just read from disk, so it starts out as unchanged.
            control.Modified = false;

            // Field codes are switched to show as codes once loading is finished.
            new ShowAllFieldCodesCommand(Control).Execute();
        }
    }
}
